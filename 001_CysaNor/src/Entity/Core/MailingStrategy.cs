/*
 * Defines the MailingStrategy entity and the string names for its members; the constant class
 * carries only constants, so it holds no state of its own.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class MailingStrategyConstant
    {
        public const string IdMailingStrategy = "IdMailingStrategy";
        public const string ID_MAILING_STRATEGY = "ID_MAILING_STRATEGY";

        public const string NmMailingStrategy = "NmMailingStrategy";
        public const string NM_MAILING_STRATEGY = "NM_MAILING_STRATEGY";

        public const string Menu = "Menu";
        public const string MenuIdMenu = "Menu.IdMenu";
        public const string ID_MENU = "ID_MENU";

        public const string DeBindListXmlPath = "DeBindListXmlPath";
        public const string DE_BIND_LIST_XML_PATH = "DE_BIND_LIST_XML_PATH";
    }

    [Serializable]
    public class MailingStrategy : EntityBase
    {
        public MailingStrategy()
        {
        }

        /// <summary>
        /// Sets only the id; NmMailingStrategy, Menu and DeBindListXmlPath stay null and IsActive
        /// stays false, so the instance carries nothing but the id.
        /// </summary>
        public MailingStrategy(int pIdMailingStrategy)
        {
            IdMailingStrategy = pIdMailingStrategy;
        }

        public virtual int IdMailingStrategy { get; set; }

        public virtual string NmMailingStrategy { get; set; }

        public virtual Menu Menu { get; set; }

        public virtual string DeBindListXmlPath { get; set; }

        /// <summary>
        /// IsActive and DeItemsVisionType have no matching entries in MailingStrategyConstant.
        /// </summary>
        public virtual bool IsActive { get; set; }

        public virtual string DeItemsVisionType { get; set; }
    }
}
