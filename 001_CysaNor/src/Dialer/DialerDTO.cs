/*
 * Holds the settings for one dialer connection: credentials and endpoints kept as strings, the
 * module, user-type, user and project ids, and boolean switches that turn dialer behaviours on or
 * off. Apart from the constructor, which turns MustLoginAtConnect on, the only logic is ToString,
 * which builds a single descriptive line with the password masked. DialerConstant supplies fixed
 * key strings for the user, domain, port, password and the remote and local host and port
 * settings.
 */
namespace CysaNor.Dialer {

    public class DialerDTO {

        /// <summary>
        /// Every other bool starts false, each int 0 and each string null; MustLoginAtConnect is
        /// the one member that defaults to true.
        /// </summary>
        public DialerDTO() {
            this.MustLoginAtConnect = true;
        }

        public string DisplayName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public string Port { get; set; }
        public bool ReturnDisconnectedCall { get; set; }
        public string LocalHost { get; set; }
        public string LocalPort { get; set; }
        public bool MustUseExternalPhone { get; set; }
        public bool MustUseVirtualSoundCard { get; set; }
        public string StunServer { get; set; }
        public string StunPort { get; set; }
        public string OutboundProxyServer { get; set; }
        public string OutboundPort { get; set; }
        public string UserDomain { get; set; }
        public string NuExtension { get; set; }
        public bool MustLoginAtConnect { get; set; }

        public int IdModule { get; set; }
        public int IdUserType { get; set; }
        public int IdUser { get; set; }
        public int IdProject { get; set; }

        public bool AllowSelectInbound { get; set; }
        public bool AllowCancel { get; set; }
        public bool AllowMultipleInbound { get; set; }
        public bool AllowMultipleOutbound { get; set; }
        public bool HasLoginOnline { get; set; }
        public bool IsLoginByEx { get; set; }
        public bool IsInboundRequired { get; set; }
        public bool IsOutboundRequired { get; set; }
        public bool MustUseLoginExternal { get; set; }
        public bool MustSendHeaderMakeCall { get; set; }
        public int QtMsecIntervalLoginOnLine { get; set; }
        public bool HasLoginWithoutUserSelect { get; set; }
        public bool MustShowMessageLogin { get; set; }
        public bool HasPersScheInClassDialer { get; set; }
        public bool HasTmrVerifyAgentState { get; set; }
        public bool HasBindListGenClassDialer { get; set; }
        /// <summary>
        /// This member alone is virtual, so a derived class can override how it is read or stored.
        /// </summary>
        public virtual bool MustHideFrmDialer { get; set; }
        public bool MustUsePauseListCRM { get; set; }
        public bool MustHideAtteGroupContainer { get; set; }

        /// <summary>
        /// Writes a subset of the members joined by " - ". Among others, LocalHost, LocalPort, the
        /// STUN and outbound proxy settings, and the flags from MustSendHeaderMakeCall onward are
        /// left out. A non-empty password always appears as six asterisks whatever its length,
        /// while a null or empty one is passed through as is, so the output shows only whether a
        /// password was set.
        /// </summary>
        public override string ToString() {
            return "DisplayName: " + this.DisplayName +
                " - Username: " + this.Username +
                " - Password: " + (string.IsNullOrEmpty(this.Password) ? this.Password : "******") +
                " - Domain: " + this.Domain +
                " - Port: " + this.Port +
                " - MustUseExternalPhone: " + this.MustUseExternalPhone +
                " - NuExtension: " + this.NuExtension +
                " - IdModule: " + this.IdModule +
                " - IdUserType: " + this.IdUserType +
                " - IdUser: " + this.IdUser +
                " - IdProject : " + this.IdProject +
                " - AllowSelectInbound: " + this.AllowSelectInbound +
                " - AllowCancel: " + this.AllowCancel +
                " - AllowMultipleInbound: " + this.AllowMultipleInbound +
                " - AllowMultipleOutbound: " + this.AllowMultipleOutbound +
                " - HasLoginOnline: " + this.HasLoginOnline +
                " - IsLoginByEx: " + this.IsLoginByEx +
                " - IsInboundRequired: " + this.IsInboundRequired +
                " - IsOutboundRequired: " + this.IsOutboundRequired +
                " - MustUseLoginExternal: " + this.MustUseLoginExternal;
        }

    }

    /// <summary>
    /// Each value equals the constant's own name.
    /// </summary>
    public class DialerConstant {

        public const string DialerUser = "DialerUser";
        public const string DialerDomain = "DialerDomain";
        public const string DialerPort = "DialerPort";
        public const string DialerPassword = "DialerPassword";
        public const string DialerRemoteHost = "DialerRemoteHost";
        public const string DialerRemotePort = "DialerRemotePort";
        public const string DialerLocalHost = "DialerLocalHost";
        public const string DialerLocalPort = "DialerLocalPort";
    
    }

}
