#region Imports

using CysaNor.DAL;
using System;
using System.Collections.Generic;
using CysaNor.Util;

#endregion Imports

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Summary description for Liberate.
    /// </summary>
    [Serializable]
    public class LiberateList : System.Collections.Generic.List<Liberate>
    {
        /// <summary>
        /// Empty constructor kept for serialization and for creating the list with no items.
        /// </summary>
        public LiberateList()
        {
        }
    }
    /// <summary>
    /// Summary description for Liberate.
    /// </summary>
    [Serializable]
    public class LiberateConstant
    {
        //Class : Liberate
        //Description : Represents permission to perform actions that exceed the user's role


        //Table : LIBERATE - Row Count = 51
        //Fields :

        //IdLiberate [ID_LIBERATE - NUMBER - Not Null ] PK
        //IdRole [ID_ROLE - NUMBER ] FK
        //IdUser [ID_USER - NUMBER ] FK
        //NmIdentity [NM_IDENTITY - VARCHAR2 100 ]
        //DtModified [DT_MODIFIED - DATE ]

        public const int IdApproachForOtherUser = 1;

        //ID_APPROACH_FOR_OTHER_USER


        public const int IdAllowSellProductWithoutGreaterVlIncomeRange = 2;

        //ID_ALLOW_SELL_PRODUCT_WITHOUT_GREATER_VL_INCOME_RANGE

        public const int IdAllowSellOtherProducts = 3;

        //ID_ALLOW_SELL_OTHER_PRODUCTS

        public const int IdAllowSellNotMainOffer = 4;

        //ID_ALLOW_SELL_NOT_MAIN_OFFER

        public const int IdAuditLiberate = 5;

        //ID_AUDIT_LIBERATE

        public const int IdAllowSellByPaymentType = 6;

        //ID_ALLOW_SELL_BY_PAYMENT_TYPE

        public const int IdAllowLiberateCustomerOnScreenByAuditOrPending = 9;

        //ID_ALLOW_LIBERATE_CUSTOMER_ON_SCREEN_BY_AUDIT_OR_PENDING

        public const int IdAllowSellProductWithoutGreaterQtMaxOrderItem = 7;

        //ID_ALLOW_SELL_PRODUCT_WITHOUT_GREATER_QT_MAX_ORDER_ITEM

        public const int IdAllowChangeProductValue = 8;

        //ID_ALLOW_CHANGE_PRODUCT_VALUE

        public const int IdAllowSpecialCost = 10;

        //ID_ALLOW_SPECIAL_COST

        public const int IdAllowFilterProductByExceptionLimitCredit = 11;

        //ID_ALLOW_FILTER_PRODUCT_BY_EXCEPTION_LIMIT_CREDIT

        public const int IdAllowAddressOrDDDDiffMailing = 12;

        //ID_ALLOW_ADDRESS_OR_DDD_DIFF_MAILING

        public const int IdAllowSellProductOtherFamily = 13;

        //ID_ALLOW_SELL_PRODUCT_OTHER_FAMILY

        public const int IdAllowSellProductByIncomeException = 15;

        //ID_ALLOW_SELL_PRODUCT_BY_INCOME_EXCEPTION

        public const int IdAllowSellProductNotPriority = 16;

        //ID_ALLOW_SELL_PRODUCT_NOT_PRIORITY

        public const int IdAllowVisuallyImpaired = 17;

        //ID_ALLOW_VISUALLY_IMPAIRED

        public const int IdAllowNewPhone = 18;

        //ID_ALLOW_NEW_PHONE

        public const int IdAllowViewLogs = 20;

        //ID_ALLOW_VIEW_LOGS

        public const int IdAllowSchedule = 14;

        //ID_ALLOW_SCHEDULE

        public const int IdAllowDiscard = 19;

        //ID_ALLOW_DISCARD

        public const int IdAllowPauseQtSecMax1 = 21;

        //ID_ALLOW_PAUSE_QT_SEC_MAX_1

        public const int IdAllowPauseQtSecMax2 = 22;

        //ID_ALLOW_PAUSE_QT_SEC_MAX_2

        #region IdLiberate
        public const string IdLiberate = "IdLiberate";
        //IdLiberate [ID_LIBERATE - NUMBER - Not Null ] PK

        //ID_LIBERATE

        public const string ID_LIBERATE = "ID_LIBERATE";
        #endregion

        #region NmIdentity
         /// <summary>
         /// Property name, paired with the NM_IDENTITY column constant below.
         /// </summary>
         public const string NmIdentity = "NmIdentity";
        //NmIdentity [NM_IDENTITY - VARCHAR2 100 ]

        //NM_IDENTITY

        public const string NM_IDENTITY = "NM_IDENTITY";
        #endregion


        /// <summary>
        /// The flag is stored as an S or N character.
        /// </summary>
        public const string IsApproachForOtherUser = "IsApproachForOtherUser";
        //IS_APPROACH_FOR_OTHER_USER S or N
    }
    /// <summary>
    /// Summary description for Liberate.
    /// </summary>
    [Serializable]
    public class Liberate : EntityBase
    {
        #region IdLiberate
        /// <summary>
        /// IdLiberate [ID_LIBERATE - NUMBER - Not Null ] PK
        /// </summary>
        public virtual int IdLiberate
        {
            // Mapped key; virtual like the other mapped members so NHibernate can proxy it.
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Public Default Constructor
        /// </summary>
        public Liberate()
        {
        }

        /// <summary>
        /// Builds a reference that carries only the key, for comparing or linking without loading
        /// the row.
        /// </summary>
        public Liberate(int pIdLiberate)
        {
            IdLiberate = pIdLiberate;
        }

        #region NmIdentity
        /// <summary>
        /// NmIdentity [NM_IDENTITY - VARCHAR2 100 ]
        /// </summary>
        public virtual string NmIdentity
        {
            // Maps to NM_IDENTITY, at most 100 characters.
            get;
            set;
        }
        #endregion

        /// <summary>
        /// Role
        /// </summary>
        public virtual Role Role
        {
            // Role and User are both optional foreign keys, so either may be null.
            get;
            set;
        }

        /// <summary>
        /// User
        /// </summary>
        public virtual User User
        {
            get;
            set;
        }
    }
}
