using System;
using System.Collections.Generic;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// A collection of NetworkUserAttributeValue entities
    /// </summary>
    [Serializable]
    public class NetworkUserAttributeValueList : List<NetworkUserAttributeValue>
    {
    }
    
    /// <summary>
    /// Constants list for NetworkUserAttributeValue
    /// </summary>
    [Serializable]
    public class NetworkUserAttributeValueConstant
    {
        /// <summary>
        /// Constant Entity attribute. Value: AttributeValue
        /// </summary>
        public const string AttributeValue = "AttributeValue";
        /// <summary>
        /// Constant Entity attribute. Value: ID_ATTRIBUTE_VALUE
        /// </summary>
        public const string ID_ATTRIBUTE_VALUE = "ID_ATTRIBUTE_VALUE";
        /// <summary>
        /// Constant Entity attribute. Value: NetworkUserAttributeValue.IdAttributeValue
        /// </summary>
        public const string NetworkUserAttributeValueParameter = "NetworkUserAttributeValue.IdAttributeValue";
        /// <summary>
        /// Constant Entity attribute. Value: NetworkUser
        /// </summary>
        public const string NetworkUser = "NetworkUser";
        /// <summary>
        /// Constant Entity attribute. Value: ID_NETWORK_USER
        /// </summary>
        public const string ID_NETWORK_USER = "ID_NETWORK_USER";
        /// <summary>
        /// Constant Entity attribute. Value: NetworkUserAttributeValue.IdNetworkUser
        /// </summary>
        public const string NetworkUserAttributeValueNetworkUser = "NetworkUserAttributeValue.IdNetworkUser";
        /// <summary>
        /// Constant Entity attribute. Value: IdNetworkUserAttributeValue
        /// </summary>
        public const string IdNetworkUserAttributeValue = "IdNetworkUserAttributeValue";
        /// <summary>
        /// Constant Entity attribute. Value: ID_NETWORK_USER_ATTRIBUTE_VAL
        /// </summary>
        public const string ID_NETWORK_USER_ATTRIBUTE_VAL = "ID_NETWORK_USER_ATTRIBUTE_VAL";
        /// <summary>
        /// Constant Entity attribute. Value: NetworkUserAttributeValue.IdNetworkUserAttributeValue
        /// </summary>
        public const string NetworkUserAttributeValueIdNetworkUserAttributeValue = "NetworkUserAttributeValue.IdNetworkUserAttributeValue";
    }
    
    /// <summary>
    /// Entity NetworkUserAttributeValue
    /// </summary>
    [Serializable]
    public class NetworkUserAttributeValue: EntityBase
    {
        #region Constructors

	    /// <summary>
	    /// NetworkUserAttributeValue base constructor.
	    /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public NetworkUserAttributeValue()
	    {
	    }
        
        #endregion
        #region Properties Members


	    /// <summary>
        /// Returns or sets a AttributeValue containing the value for AttributeValue.
	    /// </summary>
        public virtual AttributeValue AttributeValue
        { get; set;  }

	    /// <summary>
        /// Returns or sets a NetworkUser containing the value for NetworkUser.
	    /// </summary>
        public virtual NetworkUser NetworkUser
        { get; set;  }

	    /// <summary>
        /// Returns or sets a int containing the value for System.Int32.
	    /// </summary>
        public virtual int IdNetworkUserAttributeValue
        { get; set;  }

        #endregion

    }
}
