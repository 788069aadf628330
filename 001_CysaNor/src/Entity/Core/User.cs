/*
 * Defines the user record: a User entity with login, contact, blocking and hierarchy fields, a
 * list type, and a constant table that names the fields in several spellings. The only logic is
 * IdUserParent, which reads and writes the parent through the UserParent reference. Its setter
 * uses the id-only constructor to build the parent object.
 */
using System;
using System.Collections.Generic;
using NHibernate;
using System.Xml.Serialization;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Most members appear three times: the C# property name, an upper-case underscored name, and a
    /// name qualified with "User.". For references, the first form is the navigation property
    /// (Role, UserParent, UserType), while the qualified form carries the Id prefix, as in
    /// User.IdRole. Some entries exist only in the upper-case form: ID_PROJECT_USER, the phone and
    /// zip group from NU_DDD_HOME on, the two VW_ entries and ID_USER_LOGGED.
    /// </summary>
    [Serializable]
    public class UserConstant
    {
        public const string VW_USER_ATTRIBUTE_VALUE = "VW_USER_ATTRIBUTE_VALUE";
        public const string VW_USER_DATA_TRANSACTION = "VW_USER_DATA_TRANSACTION";
        public const string CodeUser = "CodeUser";
        public const string CODE_USER = "CODE_USER";
        public const string IsActive = "IsActive";
        public const string IS_ACTIVE = "IS_ACTIVE";
        public const string UserCodeUser = "User.CodeUser";
        public const string DeEmail = "DeEmail";
        public const string DE_EMAIL = "DE_EMAIL";
        public const string UserDeEmail = "User.DeEmail";
        public const string DeLogin = "DeLogin";
        public const string DE_LOGIN = "DE_LOGIN";
        public const string UserDeLogin = "User.DeLogin";
        public const string DePassword = "DePassword";
        public const string DE_PASSWORD = "DE_PASSWORD";
        public const string UserDePassword = "User.DePassword";
        public const string DtBirth = "DtBirth";
        public const string DT_BIRTH = "DT_BIRTH";
        public const string UserDtBirth = "User.DtBirth";
        public const string CostCenter = "CostCenter";
        public const string ID_COST_CENTER = "ID_COST_CENTER";
        public const string UserCostCenter = "User.IdCostCenter";
        public const string SubProject = "SubProject";
        public const string ID_SUB_PROJECT = "ID_SUB_PROJECT";
        public const string UserSubProject = "User.IdSubProject";
        public const string Role = "Role";
        public const string ID_ROLE = "ID_ROLE";
        public const string UserRole = "User.IdRole";
        public const string IdUser = "IdUser";
        public const string ID_USER = "ID_USER";
        public const string UserIdUser = "User.IdUser";
        public const string UserParent = "UserParent";
        public const string ID_USER_PARENT = "ID_USER_PARENT";
        public const string UserUserParent = "User.IdUserParent";
        public const string UserType = "UserType";
        public const string ID_USER_TYPE = "ID_USER_TYPE";
        public const string UserUserType = "User.IdUserType";
        public const string NmNickname = "NmNickname";
        public const string NM_NICKNAME = "NM_NICKNAME";
        public const string UserNmNickname = "User.NmNickname";
        public const string NmUser = "NmUser";
        public const string NM_USER = "NM_USER";
        public const string UserNmUser = "User.NmUser";
        public const string NuRegistration = "NuRegistration";
        public const string NU_REGISTRATION = "NU_REGISTRATION";
        public const string UserNuRegistration = "User.NuRegistration";
        public const string Project = "Project";
        public const string ID_PROJECT = "ID_PROJECT";
        public const string UserProject = "User.IdProject";
        public const string ID_PROJECT_USER = "ID_PROJECT_USER";
        public const string NM_LOGIN_TELEPHONY = "NM_LOGIN_TELEPHONY";
        public const string NmLoginTelephony = "NmLoginTelephony";
        public const string UserNmLoginTelephony = "User.NmLoginTelephony";
        public const string DE_PASSWORD_TELEPHONY = "DE_PASSWORD_TELEPHONY";
        public const string DePasswordTelephony = "DePasswordTelephony";
        public const string UserDePasswordTelephony = "User.DePasswordTelephony";
        public const string DT_PWD_CHANGED = "DT_PWD_CHANGED";
        public const string DtPwdChanged = "DtPwdChanged";
        public const string UserDtPwdChanged = "User.DtPwdChanged";
        public const string NU_DDD_HOME = "NU_DDD_HOME";
        public const string NU_PHONE_HOME = "NU_PHONE_HOME";
        public const string NU_DDD_BUSINESS = "NU_DDD_BUSINESS";
        public const string NU_PHONE_BUSINESS = "NU_PHONE_BUSINESS";
        public const string NU_DDD = "NU_DDD";
        public const string NU_PHONE = "NU_PHONE";
        public const string NU_DDD_MOBILE = "NU_DDD_MOBILE";
        public const string NU_PHONE_MOBILE = "NU_PHONE_MOBILE";
        public const string NU_DDD_CONTACT = "NU_DDD_CONTACT";
        public const string NU_PHONE_CONTACT = "NU_PHONE_CONTACT";
        public const string NU_ADDRESS_NUMBER = "NU_ADDRESS_NUMBER";
        public const string CODE_ZIP = "CODE_ZIP";
        public const string CODE_ZIP_INITIAL = "CODE_ZIP_INITIAL";
        public const string NU_ADDRESS_NUMBER_HOME = "NU_ADDRESS_NUMBER_HOME";
        public const string NU_ADDRESS_NUMBER_BUSINESS = "NU_ADDRESS_NUMBER_BUSINESS";
        public const string CODE_ZIP_HOME = "CODE_ZIP_HOME";
        public const string CODE_ZIP_BUSINESS = "CODE_ZIP_BUSINESS";
        public const string ID_USER_LOGGED = "ID_USER_LOGGED";
    }

    /// <summary>
    /// A named list type gives a collection of users a concrete, serializable class of its own.
    /// </summary>
    [Serializable]
    public class UserList : List<User> { }

    [Serializable]
    public class User : EntityBase
    {
        #region Constructor


        public User() { }
        /// <summary>
        /// Builds a User that carries only its id; all other members keep their defaults. The
        /// IdUserParent setter uses this constructor to represent the parent by id alone.
        /// </summary>
        public User(int pIdUser) 
        { 
            IdUser = pIdUser; 
        }


        #endregion

        #region Atributos

        public virtual string CodeUser
        {
            get;
            set;
        }

        public virtual string DeEmail
        {
            get;
            set;
        }

        public virtual string DeLogin
        {
            get;
            set;
        }
        public virtual string DePassword
        {
            get;
            set;
        }

        public virtual DateTime? DtBirth
        {
            get;
            set;
        }

        public virtual int? IdSubProject
        {
            get;
            set;
        }

        /// <summary>
        /// IdProject is non-nullable while IdSubProject is nullable. A user therefore always
        /// reports a project id, which is 0 if never set, but may have no sub-project.
        /// </summary>
        public virtual int IdProject
        {
            get;
            set;
        }

        public virtual int IdUser
        {
            get;
            set;
        }

        public Session Session { get; set; }

        public virtual int IdUserParent
        {
            get
            {
                // Reads 0 when UserParent is null.
                return UserParent != null ? UserParent.IdUser : 0;
            }
            // Setting this replaces UserParent with a new id-only User, discarding any parent
            // object held before and its data. Setting 0 leaves a non-null parent with IdUser 0,
            // and the getter reports that as 0 too.
            set
            {
                UserParent = new User(value);
            }
        }

        /// <summary>
        /// IdUserParent reads from this reference. Assigning a full User here makes IdUserParent
        /// report that user's IdUser.
        /// </summary>
        public virtual User UserParent
        {
            get;
            set;
        }

        public virtual string NmNickname
        {
            get;
            set;
        }

        public virtual string NmUser
        {
            get;
            set;
        }
        public virtual string NuRegistration
        {
            get;
            set;
        }

        /// <summary>
        /// Like every bool property here, IsActive and IsMonitorable are false on a newly
        /// constructed user.
        /// </summary>
        public virtual bool IsActive
        {
            get;
            set;
        }

        public virtual bool IsMonitorable
        {
            get;
            set;
        }

        public virtual Context Context
        {
            get;
            set;
        }

        /// <summary>
        /// Context and MenuList start null and have no entry in UserConstant.
        /// </summary>
        public virtual MenuList MenuList { get; set; }

        public virtual Role Role
        {
            get;
            set;
        }

        public virtual string NmLoginTelephony
        {
            get;
            set;
        }

        public virtual string DePasswordTelephony
        {
            get;
            set;
        }

        /// <summary>
        /// DtPwdChanged, DtLastLogin, DtBlocked and DtBirth are nullable, so null means no time is
        /// recorded.
        /// </summary>
        public virtual DateTime? DtPwdChanged
        {
            get;
            set;
        }

        public virtual UserType UserType { get; set; }

        public virtual string CodeUserClient { get; set; }

        public virtual DateTime? DtLastLogin { get; set; }

        /// <summary>
        /// QtAttemptsInvalidPwd, IsBlocked, NmDeviceBlocked and DtBlocked are plain storage.
        /// Nothing in this class updates them together, so keeping them consistent is up to the
        /// code that sets them.
        /// </summary>
        public virtual int QtAttemptsInvalidPwd { get; set; }

        public virtual bool IsBlocked { get; set; }

        public virtual string NmDeviceBlocked { get; set; }

        public virtual bool AllowRegisterTSWeb { get; set; }

        public virtual string UrlDashboard { get; set; }

        public virtual DateTime? DtBlocked { get; set; }

        #endregion
    }
}
