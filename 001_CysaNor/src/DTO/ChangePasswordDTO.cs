/*
 * Holds a login, its current password and a new password entered twice, as plain serializable
 * properties.
 */
namespace CysaNor.DTO {
    [System.Serializable]
    public class ChangePasswordDTO {
        public virtual string DeLogin { get; set; }
        public virtual string DePassword { get; set; }
        public virtual string DeNewPassword { get; set; }
        public virtual string DeConfirmPassword { get; set; }
    }
}
