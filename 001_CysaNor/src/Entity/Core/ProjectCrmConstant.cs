/*
 * Gathers string names for project CRM settings, most as pairs of a property name and an
 * upper-case identifier, plus one integer id. The class holds only constants, so no instance state
 * exists and Serializable has nothing to carry. A few entries, such as HAS_PENDING, exist only in
 * upper-case form, so no property name is defined for them here.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class ProjectCrmConstant
    {
        /// <summary>
        /// The only integer constant in the class; every other entry is a string.
        /// </summary>
        public const int ID_CAMPAIGN_TYPE_UNIBANCO_IRMAOS = 3;

        public const string DeLogoProjectSmall = "DeLogoProjectSmall";
        public const string DE_LOGO_PROJECT_SMALL = "DE_LOGO_PROJECT_SMALL";

        public const string DeUcTransaction = "DeUcTransaction";
        public const string DE_UC_TRANSACTION = "DE_UC_TRANSACTION";

        public const string HasAudit = "HasAudit";
        public const string HAS_AUDIT = "HAS_AUDIT";

        public const string HasIndication = "HasIndication";
        public const string HAS_INDICATION = "HAS_INDICATION";

        public const string HasMaintain = "HasMaintain";
        public const string HAS_MAINTAIN = "HAS_MAINTAIN";

        public const string Project = "Project";
        public const string ID_PROJECT = "ID_PROJECT";
        
        public const string IdProjectCrm = "IdProjectCrm";
        public const string ID_PROJECT_CRM = "ID_PROJECT_CRM";

        /// <summary>
        /// The two names differ, Sec in the property form and MSEC in the upper-case form, so
        /// neither can be built from the other by changing case; use each exactly as written.
        /// </summary>
        public const string VlSecWaitGetQueue = "VlSecWaitGetQueue";
        public const string VL_MSEC_WAIT_GET_QUEUE = "VL_MSEC_WAIT_GET_QUEUE";

        /// <summary>
        /// In this pair and a few below, the upper-case form comes first; order within a pair has
        /// no effect, since constants are referenced by identifier.
        /// </summary>
        public const string MUST_SHOW_CONTACT_INFO = "MUST_SHOW_CONTACT_INFO";
        public const string MustShowContactInfo = "MustShowContactInfo";

        public const string QtMaxAdditional = "QtMaxAdditional";
        public const string QT_MAX_ADDITIONAL = "QT_MAX_ADDITIONAL";

        public const string QtMaxOrderItem = "QtMaxOrderItem";
        public const string QT_MAX_ORDER_ITEM = "QT_MAX_ORDER_ITEM";

        public const string QtMaxOrderItemService = "QtMaxOrderItemService";
        public const string QT_MAX_ORDER_ITEM_SERVICE = "QT_MAX_ORDER_ITEM_SERVICE";

        public const string HasExportationModule = "HasExportationModule";
        public const string HAS_EXPORTATION_MODULE = "HAS_EXPORTATION_MODULE";

        public const string MustFilterStatusByProject = "MustFilterStatusByProject";
        public const string MUST_FILTER_STATUS_BY_PROJECT = "MUST_FILTER_STATUS_BY_PROJECT";

        public const string HasMultiprojectModule = "HasMultiprojectModule";
        public const string HAS_MULTIPROJECT_MODULE = "HAS_MULTIPROJECT_MODULE";

        public const string MustExceptionInvalidProj = "MustExceptionInvalidProj";
        public const string MUST_EXCEPTION_INVALID_PROJ = "MUST_EXCEPTION_INVALID_PROJ";

        public const string HasAddressManualSearch = "HasAddressManualSearch";
        public const string HAS_ADDRESS_MANUAL_SEARCH = "HAS_ADDRESS_MANUAL_SEARCH";

        /// <summary>
        /// Exists only in upper-case form, with no property-name partner in this class.
        /// </summary>
        public const string VL_MSEC_CLOSE_MY_ENVIRONMENT = "VL_MSEC_CLOSE_MY_ENVIRONMENT";

        public const string VL_DIF_DT_SCHEDULE = "VL_DIF_DT_SCHEDULE";
        public const string VlDifDtSchedule = "VlDifDtSchedule";

        /// <summary>
        /// CTYPE here and CALLTYPE in MustFilterStatusByCallType are separate strings; code
        /// matching one will not match the other.
        /// </summary>
        public const string MustFilterStatusByCType = "MustFilterStatusByCType";
        public const string MUST_FILTER_STATUS_BY_CTYPE = "MUST_FILTER_STATUS_BY_CTYPE";

        
        public const string DeFrmConfirmMessage = "DeFrmConfirmMessage";
        public const string DE_FRM_CONFIRM_MESSAGE = "DE_FRM_CONFIRM_MESSAGE";

        public const string HasReminderMessages = "HasReminderMessages";
        public const string HAS_REMINDER_MESSAGES = "HAS_REMINDER_MESSAGES";

        /// <summary>
        /// Upper-case only, like HAS_PENDING and VL_MSEC_ONLY_HANGUP_CONTACT.
        /// </summary>
        public const string HAS_TRANSFER_CALL_OUTBOUND = "HAS_TRANSFER_CALL_OUTBOUND";

        public const string MustFilterStatusByCallType = "MustFilterStatusByCallType";
        public const string MUST_FILTER_STATUS_BY_CALLTYPE = "MUST_FILTER_STATUS_BY_CALLTYPE";

        public const string HAS_PENDING = "HAS_PENDING";

        public const string QT_MAX_SAVE_DATA_CLICK = "QT_MAX_SAVE_DATA_CLICK";
        public const string QtMaxSaveDataClick = "QtMaxSaveDataClick";

        public const string DE_CALL_PREFIX = "DE_CALL_PREFIX";
        public const string DeCallPrefix = "DeCallPrefix";

        public const string VL_MSEC_ONLY_HANGUP_CONTACT = "VL_MSEC_ONLY_HANGUP_CONTACT";

        public const string MustFilterStatusByParent = "MustFilterStatusByParent";
        public const string MUST_FILTER_STATUS_BY_PARENT = "MUST_FILTER_STATUS_BY_PARENT";

        /// <summary>
        /// The Inbound variant is a distinct string from HasIndication; matching on one does not
        /// cover the other.
        /// </summary>
        public const string HasIndicationInbound = "HasIndicationInbound";
        public const string HAS_INDICATION_INBOUND = "HAS_INDICATION_INBOUND";
    }
}
