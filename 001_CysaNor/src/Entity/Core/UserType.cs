/*
 * Describes a user type by id, name and active flag, with fixed ids 1 to 4 for IdOutBound,
 * IdInBound, IdPredictive and IdHibrid, and string names for its fields.
 */
namespace CysaNor.Entity.Core {
    [System.Serializable]
    public class UserTypeConstant {
        public const int IdOutBound = 1;
        public const int IdInBound = 2;
        public const int IdPredictive = 3;
        public const int IdHibrid = 4;

        public const string IdUserType = "IdUserType";
        public const string ID_USER_TYPE = "ID_USER_TYPE";
        public const string NmUserType = "NmUserType";
        public const string NM_USER_TYPE = "NM_USER_TYPE";
        public const string IsActive = "IsActive";
        public const string IS_ACTIVE = "IS_ACTIVE";
    }

    [System.Serializable]
    public class UserType : EntityBase {
        public UserType() {
        }

        public virtual int IdUserType { get; set; }
        public virtual string NmUserType { get; set; }
        public virtual bool IsActive { get; set; }

        /// <summary>
        /// Joins name, id and flag with " - ": name "Inbound", id 2 and active true give "Inbound -
        /// 2 - True", and a null name gives " - 2 - True".
        /// </summary>
        public override string ToString() {
            return NmUserType + " - " + IdUserType + " - " + IsActive;
        }
    }
}
