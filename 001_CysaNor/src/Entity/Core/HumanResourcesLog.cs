/*
 * Defines a log entity that ties a DateTime, a project, an attribute value, a user and a free-text
 * note to an integer id. It also defines a list type, and a constants class that names each of the
 * six fields in upper snake case and in camel case.
 */
using System;
using System.Collections.Generic;

namespace CysaNor.Entity.Core
{
    #region HumanResourcesLogList
    [Serializable()]
    public class HumanResourcesLogList : List<HumanResourcesLog>
    {
        public HumanResourcesLogList()
        {
        }
    }
    #endregion

    #region HumanResourcesLogConstants
    [Serializable()]
    public class HumanResourcesLogConstant
    {
        public const string ID_HUMAN_RESOURCES_LOG = "ID_HUMAN_RESOURCES_LOG";
        public const string IdHumanResourcesLog    = "IdHumanResourcesLog";
        public const string DT_CHANGE              = "DT_CHANGE";
        public const string DtChange               = "DtChange";
        /// <summary>
        /// The project, attribute value and user constants use Id names, while the entity holds
        /// those three as object references rather than integer ids.
        /// </summary>
        public const string ID_PROJECT             = "ID_PROJECT";
        public const string IdProject              = "IdProject";
        public const string ID_ATTRIBUTE_VALUE     = "ID_ATTRIBUTE_VALUE";
        public const string IdAttributeValue       = "IdAttributeValue"; 
        public const string ID_USER                = "ID_USER";
        public const string IdUser                 = "IdUser";
        public const string OBS                    = "OBS";
        public const string Obs                    = "Obs";
    }
    #endregion

    #region HumanResourcesLog
    [Serializable()]
    public class HumanResourcesLog : EntityBase
    {

        /// <summary>
        /// The id is 0 until it is assigned.
        /// </summary>
        public virtual int IdHumanResourcesLog { get; set; }
        /// <summary>
        /// Being a struct, DtChange holds DateTime.MinValue until it is assigned.
        /// </summary>
        public virtual DateTime DtChange { get; set; }
        public virtual Project Project { get; set; }
        public virtual AttributeValue AttributeValue{ get; set; }
        public virtual User User { get; set; }
        public virtual string Obs { get; set; }

    }
    #endregion
}
