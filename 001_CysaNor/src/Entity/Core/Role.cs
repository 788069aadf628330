/*
 * Defines the Role entity and its constant names, including fixed integer ids for specific roles.
 * A role points to its parent through RoleParent, and IdRoleParent reads and writes that reference
 * rather than storing an id of its own. The string constants come in threes: property name,
 * upper-case identifier and a path prefixed with Role.
 */
using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Classe Constante da entidade Role
    /// </summary>
    public class RoleConstant
    {
        public const string IdRole = "IdRole";
        public const string ID_ROLE = "ID_ROLE";
        /// <summary>
        /// Unlike its siblings, this path constant is named RoleIdQuery rather than RoleIdRole; its
        /// value still follows the Role. prefix.
        /// </summary>
        public const string RoleIdQuery = "Role.IdRole";

        public const string NmRole = "NmRole";
        public const string NM_ROLE = "NM_ROLE";
        public const string RoleNmRole = "Role.NmRole";

        public const string IsActive = "IsActive";
        public const string IS_ACTIVE = "IS_ACTIVE";
        public const string RoleIsActive = "Role.IsActive";

        public const string IdRoleParent = "IdRoleParent";
        public const string ID_ROLE_PARENT = "ID_ROLE_PARENT";
        public const string RoleIdRoleParent = "Role.IdRoleParent";

        public const string IsParent = "IsParent";
        public const string IS_PARENT = "IS_PARENT";
        public const string RoleIsParent = "Role.IsParent";

        public const string MustBlockByRules = "MustBlockByRules";
        public const string MUST_BLOCK_BY_RULES = "MUST_BLOCK_BY_RULES";
        public const string RoleMustBlockByRules = "Role.MustBlockByRules";

        public const string MustExportPayRoll = "MustExportPayRoll";
        public const string MUST_EXPORT_PAY_ROLL = "MUST_EXPORT_PAY_ROLL";
        public const string RoleMustExportPayRoll = "Role.MustExportPayRoll";

        public const string MustValidateDevice = "MustValidateDevice";
        public const string MUST_VALIDATE_DEVICE = "MUST_VALIDATE_DEVICE";
        public const string RoleMustValidateDevice = "Role.MustValidateDevice";

        public const string AllowViewPayRoll = "AllowViewPayRoll";
        public const string ALLOW_VIEW_PAY_ROLL = "ALLOW_VIEW_PAY_ROLL";
        public const string RoleAllowViewPayRoll = "Role.AllowViewPayRoll";

        public const string IsTrainee = "IsTrainee";
        public const string IS_TRAINEE = "IS_TRAINEE";
        public const string RoleIsTrainee = "Role.IsTrainee";

        public const string QtDaysExpirePwd = "QtDaysExpirePwd";
        public const string QT_DAYS_EXPIRE_PWD = "QT_DAYS_EXPIRE_PWD";
        public const string RoleQtDaysExpirePwd = "Role.QtDaysExpirePwd";

        /// <summary>
        /// These integer constants are role ids, not names; they are listed out of numeric order,
        /// with 2 last, and gaps such as 4, 5 and 8 have no constant here.
        /// </summary>
        public const int IdRoleOperador = 1;
        public const int IdRoleAnalistaMailing = 3;
        public const int IdRoleAuditor = 6;
        public const int IdRoleDesenvolvimento = 7;
        public const int IdRoleGerente = 9;
        public const int IdRoleCoordenador = 10;
        public const int IdRoleGerenteTI = 16;
        public const int IdRoleSupervisor = 2;
    }

    /// <summary>
    /// Classe da entidade Role
    /// </summary>
    [Serializable]
    public class Role : EntityBase
    {
        public Role()
        { }

        /// <summary>
        /// Sets only IdRole; every other property keeps its default, so RoleParent stays null.
        /// </summary>
        public Role(int pIdRole)
        {
            IdRole = pIdRole;
        }

        public virtual int IdRole
        { get; set; }

        public virtual string NmRole
        { get; set; }

        public virtual bool IsActive
        { get; set; }

        public virtual int IdRoleParent
        {
            // Reads through RoleParent, so reading this while RoleParent is null, as after either
            // constructor, throws NullReferenceException.
            get { return RoleParent.IdRole; }
            // Replaces RoleParent with a new Role holding only the id: setting 9 gives a parent
            // whose IdRole is 9, NmRole null and IsActive false, discarding any parent set before.
            set { RoleParent = new Role(value); }
        }

        public virtual Role RoleParent
        { get; set; }

        public virtual bool IsParent
        { get; set; }

        public virtual bool MustBlockByRules
        { get; set; }

        public virtual bool MustExportPayRoll
        { get; set; }

        public virtual bool MustValidateDevice
        { get; set; }

        public virtual bool AllowViewPayRoll
        { get; set; }

        public virtual bool IsTrainee
        { get; set; }

        /// <summary>
        /// AllowRegisterTSWeb, QtMaxAttemptsInvalidPwd and AllowMoreThanOneProject have no matching
        /// constants in RoleConstant.
        /// </summary>
        public virtual bool AllowRegisterTSWeb
        { get; set; }

        public virtual int QtDaysExpirePwd
        { get; set; }

        public virtual int QtMaxAttemptsInvalidPwd
        { get; set; }

        public virtual bool AllowMoreThanOneProject
        { get; set; }
    }
}
