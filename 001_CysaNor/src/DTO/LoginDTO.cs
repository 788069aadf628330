/*
 * Carries login credentials (login and password) and a flag, fixed at construction, telling
 * whether the last-login date should be updated.
 */
using System;
using CysaNor.Entity.Core;

namespace CysaNor.DTO
{
    [Serializable]
    public class LoginDTO
    {
        private Boolean mustUpdateDtLastLogin;

        public LoginDTO(Boolean pMustUpdateDtLastLogin)
        {
            this.mustUpdateDtLastLogin = pMustUpdateDtLastLogin;
        }


        public virtual String DeLogin { get; set; }
        public virtual String DePassword { get; set; }

        /// <summary>
        /// Read-only: only the constructor can set this flag.
        /// </summary>
        public Boolean MustUpdateDtLastLogin
        {
            get { return this.mustUpdateDtLastLogin; }
        }
    }
}
