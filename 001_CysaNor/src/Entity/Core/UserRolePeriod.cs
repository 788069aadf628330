/*
 * Links a user to a role for a time window, with a priority, an active flag and a string of
 * weekdays. UserRolePeriodList gathers these links. UserRolePeriodConstant gives each name in two
 * spellings, property-style and upper-case with underscores.
 */
namespace CysaNor.Entity.Core {
    [System.Serializable]
    public class UserRolePeriodList : System.Collections.Generic.List<UserRolePeriod> {
        public UserRolePeriodList() {
        }
    }

    [System.Serializable]
    public class UserRolePeriodConstant {
        public const string USER_ROLE_PERIOD = "USER_ROLE_PERIOD";

        public const string UserRolePeriod = "UserRolePeriod";
        public const string IdUserRolePeriod = "IdUserRolePeriod";
        public const string ID_USER_ROLE_PERIOD = "ID_USER_ROLE_PERIOD";
        public const string IdUser = "IdUser";
        public const string ID_USER = "ID_USER";
        public const string IdRole = "IdRole";
        public const string ID_ROLE = "ID_ROLE";
        public const string NuPriority = "NuPriority";
        public const string NU_PRIORITY = "NU_PRIORITY";
        public const string DtStart = "DtStart";
        public const string DT_START = "DT_START";
        public const string DtFinish = "DtFinish";
        public const string DT_FINISH = "DT_FINISH";
        public const string NuDay = "NuDay";
        public const string NU_DAY = "NU_DAY";
        public const string IsActive = "IsActive";
        public const string IS_ACTIVE = "IS_ACTIVE";
    }

    [System.Serializable]
    public class UserRolePeriod : EntityBase {
        public UserRolePeriod() {
        }

        public virtual int IdUserRolePeriod { get; set; }
        /// <summary>
        /// Held as whole User and Role objects, while the constants name them IdUser and IdRole.
        /// </summary>
        public virtual User User { get; set; }
        public virtual Role Role { get; set; }
        public virtual int NuPriority { get; set; }
        /// <summary>
        /// DtStart and DtFinish are non-nullable, so an unset start or finish reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public virtual System.DateTime DtStart { get; set; }
        public virtual System.DateTime DtFinish { get; set; }
        /// <summary>
        /// Kept as one string; nothing in this class splits it into separate days.
        /// </summary>
        public virtual string IdsDaysOfWeek { get; set; }
        public virtual bool IsActive { get; set; }
    }
}
