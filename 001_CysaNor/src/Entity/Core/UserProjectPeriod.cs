using System;
using System.Collections.Generic;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// A collection of UserProjectPeriod entities
    /// </summary>
    [Serializable()]
    public class UserProjectPeriodList : List<UserProjectPeriod>
    {
    }
    /// <summary>
    /// Constants list for UserProjectPeriod
    /// </summary>
    [Serializable()]
    public class UserProjectPeriodConstant
    {
        /// <summary>
        /// Constant Entity attribute. Value: USER_PROJECT_PERIOD
        /// </summary>
        public const string USER_PROJECT_PERIOD = "USER_PROJECT_PERIOD";
        /// <summary>
        /// Constant Entity attribute. Value: UserProjectPeriod
        /// </summary>
        public const string UserProjectPeriod = "UserProjectPeriod";
        /// <summary>
        /// Constant Entity attribute. Value: IdUserProjectPeriod
        /// </summary>
        public const string IdUserProjectPeriod = "IdUserProjectPeriod";
        /// <summary>
        /// Constant Entity attribute. Value: ID_USER_PROJECT_PERIOD
        /// </summary>
        public const string ID_USER_PROJECT_PERIOD = "ID_USER_PROJECT_PERIOD";
        /// <summary>
        /// Constant Entity attribute. Value: IdUser
        /// </summary>
        public const string IdUser = "IdUser";
        /// <summary>
        /// Constant Entity attribute. Value: ID_USER
        /// </summary>
        public const string ID_USER = "ID_USER";
        /// <summary>
        /// Constant Entity attribute. Value: IdProject
        /// </summary>
        public const string IdProject = "IdProject";
        /// <summary>
        /// Constant Entity attribute. Value: ID_PROJECT
        /// </summary>
        public const string ID_PROJECT = "ID_PROJECT";
        /// <summary>
        /// Constant Entity attribute. Value: NuPriority
        /// </summary>
        public const string NuPriority = "NuPriority";
        /// <summary>
        /// Constant Entity attribute. Value: NU_PRIORITY
        /// </summary>
        public const string NU_PRIORITY = "NU_PRIORITY";
        /// <summary>
        /// Constant Entity attribute. Value: DtStart
        /// </summary>
        public const string DtStart = "DtStart";
        /// <summary>
        /// Constant Entity attribute. Value: DT_START
        /// </summary>
        public const string DT_START = "DT_START";
        /// <summary>
        /// Constant Entity attribute. Value: DtFinish
        /// </summary>
        public const string DtFinish = "DtFinish";
        /// <summary>
        /// Constant Entity attribute. Value: DT_FINISH
        /// </summary>
        public const string DT_FINISH = "DT_FINISH";
        /// <summary>
        /// Constant Entity attribute. Value: NuDay
        /// </summary>
        public const string NuDay = "NuDay";
        /// <summary>
        /// Constant Entity attribute. Value: NU_DAY
        /// </summary>
        public const string NU_DAY = "NU_DAY";
        /// <summary>
        /// Constant Entity attribute. Value: IsActive
        /// </summary>
        public const string IsActive = "IsActive";
        /// <summary>
        /// Constant Entity attribute. Value: IS_ACTIVE
        /// </summary>
        public const string IS_ACTIVE = "IS_ACTIVE";
    }


    /// <summary>
    /// Entity UserProjectPeriod
    /// </summary>
    [Serializable()]
    public class UserProjectPeriod : EntityBase
    {
        #region Constructors
        /// <summary>
        /// UserProjectPeriod base constructor.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public UserProjectPeriod()
        {
        }
        #endregion
        #region Properties Members
        /// <summary>
        /// Returns or sets a int containing the value for System.Int32.
        /// </summary>
        public virtual int IdUserProjectPeriod
        { get; set; }
        /// <summary>
        /// Returns or sets a User containing the value for User.
        /// </summary>
        public virtual User User
        { get; set; }
        /// <summary>
        /// Returns or sets a Project containing the value for Project.
        /// </summary>
        public virtual Project Project
        { get; set; }
        /// <summary>
        /// Returns or sets a int containing the value for System.Int32.
        /// </summary>
        public virtual int NuPriority
        { get; set; }
        /// <summary>
        /// Returns or sets a DateTime containing the value for System.DateTime.
        /// </summary>
        public virtual DateTime DtStart
        { get; set; }
        /// <summary>
        /// Returns or sets a DateTime containing the value for System.DateTime.
        /// </summary>
        public virtual DateTime DtFinish
        { get; set; }

        /// <summary>
        /// List of days of week enabled for call
        /// </summary>
        public virtual string IdsDaysOfWeek
        {
            // A plain string with no parsing or checks in this class, so its format is whatever
            // the code that writes it uses.
            get;
            // Any value is accepted, including null or empty.
            set;
        }
        /// <summary>
        /// Returns or sets a bool containing the value for System.Boolean.
        /// </summary>
        public virtual Boolean IsActive
        { get; set; }
        #endregion
    }
}
