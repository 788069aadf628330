using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Each attribute appears in three forms: property name, column name, and the
    /// "PwdHistory."-qualified path. Keep the three in step when renaming.
    /// </summary>
    [Serializable()]
    public class PwdHistoryConstant
    {
        public const string IdPwdHistory = "IdPwdHistory";
        public const string ID_PWD_HISTORY = "ID_PWD_HISTORY";
        public const string PwdHistoryIdPwdHistory = "PwdHistory.IdPwdHistory";
        public const string IdUser = "IdUser";
        public const string ID_USER = "ID_USER";
        public const string PwdHistoryIdUser = "PwdHistory.IdUser";
        public const string DePassword = "DePassword";
        public const string DE_PASSWORD = "DE_PASSWORD";
        public const string PwdHistoryDePassword = "PwdHistory.DePassword";
        public const string DtCreated = "DtCreated";
        public const string DT_CREATED = "DT_CREATED";
        public const string PwdHistoryDtCreated = "PwdHistory.DtCreated";
    }
            
    /// <summary>
    /// Entity PwdHistory
    /// </summary>
    [Serializable()]
    public class PwdHistory: EntityBase
    {
        #region Constructors

	    /// <summary>
	    /// PwdHistory base constructor.
	    /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PwdHistory()
	    {
	    }

        /// <summary>
        /// PwdHistory complete constructor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public PwdHistory( int pIdPwdHistory )
        {
            // Only the id is set; IdUser stays 0, DePassword null and DtCreated DateTime.MinValue
            // until assigned.
            IdPwdHistory = pIdPwdHistory;
        }
        
        #endregion

        #region Properties Members



	    /// <summary>
        /// Returns or sets a int containing the value for System.Int32.
	    /// </summary>
        public virtual int IdPwdHistory
        { get; set;  }

	    /// <summary>
        /// Returns or sets a int containing the value for System.Int32.
	    /// </summary>
        public virtual int IdUser
        { get; set;  }

	    /// <summary>
        /// Returns or sets a string containing the value for System.String.
	    /// </summary>
        public virtual string DePassword
        { get; set;  }

	    /// <summary>
        /// Returns or sets a DateTime containing the value for System.DateTime.
	    /// </summary>
        public virtual System.DateTime DtCreated
        { get; set;  }
        #endregion

    }
}
