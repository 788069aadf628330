/*
 * Bundles the caller's context into one data contract: culture, project, sub-project, application,
 * menu, module, user, role, device, network user, version, session and client time. It also
 * carries flags and names that choose between remote and local business execution. Every public
 * property is a DataMember, so DataContractSerializer includes each one. The private culture field
 * is reached only through IdCulture.
 */
using System;
using System.Runtime.Serialization;

namespace CysaNor.DTO
{
    [DataContract]
    public class EnvironmentDTO
    {
        /// <summary>
        /// Empty by default, so IdCulture reports pt-BR until a culture is assigned.
        /// </summary>
        string idCulture = "";
        public EnvironmentDTO()
        {
            // New instances default to remote business execution, with the forced-mode flag off.
            MustUseRemoteBiz = true;
            WasForcedBizMode = false;
        }

        [DataMember]
        public string IdCulture
        {
            // Only the empty string falls back to pt-BR. Any other stored value, null included, is
            // returned as is: after setting "en-US" the getter returns "en-US".
            get { return idCulture == "" ? "pt-BR" : idCulture; }
            set { idCulture = value; }
        }

        [DataMember]
        public virtual int? IdCurrentFlowType { get; set; }

        [DataMember]
        public string NmCurrentMethod { get; set; }

        [DataMember]
        public int IdProject { get; set; }

        [DataMember]
        public int IdSubProject { get; set; }

        [DataMember]
        public int IdApplication { get; set; }

        [DataMember]
        public int IdMenu { get; set; }

        [DataMember]
        public int IdUser { get; set; }

        [DataMember]
        public int IdRole { get; set; }

        [DataMember]
        public string NmDevice { get; set; }

        [DataMember]
        public string NmNetworkUser { get; set; }

        [DataMember]
        public string NuVersion { get; set; }

        [DataMember]
        public int IdModule { get; set; }

        [DataMember]
        public bool MustUseRemoteBiz { get; set; }

        [DataMember]
        public bool WasForcedBizMode { get; set; }

        [DataMember]
        public string NmRemoteBizAppConfigKey { get; set; }

        [DataMember]
        public string NmLocalBizClass { get; set; }

        [DataMember]
        public bool IsSimpleView { get; set; }

        [DataMember]
        public string CodeIdentifier { get; set; }

        [DataMember]
        public virtual int? IdSession { get; set; }

        [DataMember]
        public virtual int IdObject1 { get; set; }

        [DataMember]
        public DateTime NowInClient { get; set; }
    }
}
