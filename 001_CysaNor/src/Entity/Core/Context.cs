/*
 * Defines the Context entity, an id, a description and an active flag built on EntityBase, and
 * ContextConstant, which holds fixed context ids and string names for the entity's members. The
 * integer ids form a block from 2 to 62 with gaps, plus two values above 1000. The string
 * constants repeat each member's name in several spellings.
 */
using System;

namespace CysaNor.Entity.Core {

    [Serializable]
    public class ContextConstant {

        /// <summary>
        /// The ids skip values, so no id can be worked out from its position or a range. Compare
        /// IdContext against the named constant, and pick an unused number when adding one.
        /// </summary>
        public const int ID_CONTEXT_LOGIN = 2;        
        public const int ID_CONTEXT_VENDA = 3;        
        public const int ID_CONTEXT_CUSTOMER = 5;        
        public const int ID_CONTEXT_ORDER = 6;
        public const int ID_CONTEXT_CUSTOMER_ITEM = 9;
        public const int ID_CONTEXT_CUSTOMER_REFERENCE = 23;
        public const int ID_CONTEXT_ADDITIONAL = 24;
        public const int ID_CONTEXT_CUSTOMER_HOME_ADDRESS = 28;
        public const int ID_CONTEXT_CUSTOMER_COMERCIAL_ADDRESS = 29;
        public const int ID_CONTEXT_SPOUSE_COMERCIAL_ADDRESS = 30;
        public const int ID_CONTEXT_UNIVERSITY_ADDRESS = 31;
        public const int ID_CONTEXT_CUSTOMER_CREDIT_CARD = 32;
        public const int ID_CONTEXT_ORDER_ITEM = 33;
        public const int ID_CONTEXT_INDICATION = 36;
        public const int ID_CONTEXT_ORDER_ITEM_SERVICE = 39;
        public const int ID_CONTEXT_INSERT_TELEPHONE = 41;
        public const int ID_CONTEXT_MAILING_COMPLEMENT = 42;
        public const int ID_CONTEXT_MAILING = 43;
        public const int ID_CONTEXT_SERVICE_TYPE_REFUSE = 45;
        public const int ID_CONTEXT_PRODUCT_TYPE_GROUP_REFUSE = 46;
        public const int ID_CONTEXT_PRESENTED = 47;
        public const int ID_CONTEXT_PRESENTED_ADDRESS = 48;
        public const int ID_CONTEXT_MAILBOX_ADDRESS = 49;
        public const int ID_CONTEXT_MAILING_LIBERATE_PAYMENT = 50;
        public const int ID_CONTEXT_COLLECT_ADDRESS = 51;
        public const int ID_CONTEXT_DELIVERY_ADDRESS = 52;
        public const int ID_CONTEXT_VISIT_ADDRESS = 53;
        public const int ID_CONTEXT_ISSUE = 54;
        public const int ID_CONTEXT_ORDER_ITEM_DOMICILIATION = 55;
        public const int ID_CONTEXT_QUERY_CUSTOMER_ITEM_DYNAMIC = 56;
        public const int ID_CONTEXT_INSERT_MAILING_BY_INDICATION = 57;
        public const int ID_CONTEXT_CALL_COMPLEMENT_DATA_GET_STATUS = 58;
        public const int ID_CONTEXT_INSERT_MAILING_MANUAL = 59;
        public const int ID_CONTEXT_QUERY_MAILING_DYNAMIC_INBOUND = 60;
        public const int ID_CONTEXT_MAILING_DATA_DYNAMIC = 61;
        public const int ID_CONTEXT_CALL_COMPLEMENT_DATA_SCHEDULE = 62;

        public const int ID_CONTEXT_CUSTOMER_AND_CUSTOMER_ITEM = 1059;
        public const int ID_CONTEXT_EDITOR_SCAFFOLD = 1060;

        /// <summary>
        /// SessionContext and pIdContext stand apart from the groups below. Each group gives one
        /// Context property as its plain name, its upper-case underscore form and its
        /// "Context."-qualified path.
        /// </summary>
        public const string SessionContext = "SessionContext";
        public const string pIdContext = "pIdContext";
        public const string DeContext = "DeContext";
        public const string DE_CONTEXT = "DE_CONTEXT";
        public const string ContextDeContext = "Context.DeContext";

        public const string IdContext = "IdContext";        
        public const string ID_CONTEXT = "ID_CONTEXT";        
        public const string ContextIdContext = "Context.IdContext";        
        
        public const string IsActive = "IsActive";        
        public const string IS_ACTIVE = "IS_ACTIVE";        
        public const string ContextIsActive = "Context.IsActive";        

    }

    /// <summary>
    /// All members are virtual so a subclass can override them; the class adds no logic beyond what
    /// EntityBase supplies.
    /// </summary>
    [Serializable]
    public class Context : EntityBase {

        public Context() { }        

        public virtual string DeContext { get; set; }
        public virtual int IdContext { get; set; }
        public virtual bool IsActive { get; set; }        

    }

}
