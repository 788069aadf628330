/*
 * Pairs a serializable network-user entity, holding an integer id and a name, with a class of
 * string constants. The constants give each property's name in PascalCase form, upper-case column
 * form and NetworkUser-qualified form, plus a view name.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class NetworkUserConstant
    {
        public const string VW_NETWORK_USER_ATTRIBUTE_VALUE = "VW_NETWORK_USER_ATTRIBUTE_VAL";

        public const string IdNetworkUser = "IdNetworkUser";
        public const string ID_NETWORK_USER = "ID_NETWORK_USER";
        public const string NetworkUserIdNetworkUser = "NetworkUser.IdNetworkUser";

        public const string NmNetworkUser = "NmNetworkUser";
        public const string NM_NETWORK_USER = "NM_NETWORK_USER";
        public const string NetworkUserNmNetworkUser = "NetworkUser.NmNetworkUser";
    }

    [Serializable]
    public class NetworkUser : EntityBase
    {
        public NetworkUser()
        {
        }

        /// <summary>
        /// Sets only the id, so NmNetworkUser stays null until it is assigned.
        /// </summary>
        public NetworkUser(int pIdNetworkUser)
        {
            this.IdNetworkUser = pIdNetworkUser;
        }

        public virtual int IdNetworkUser { get; set; }
        public virtual string NmNetworkUser { get; set; }
    }
}
