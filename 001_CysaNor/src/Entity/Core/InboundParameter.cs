using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Constants list for InboundParameter
    /// </summary>
    [Serializable()]
    public class InboundParameterConstant
    {
        /// <summary>
        /// Constant Entity attribute. Value: INBOUND_PARAMETER
        /// </summary>
        public const string INBOUND_PARAMETER = "INBOUND_PARAMETER";
        /// <summary>
        /// Constant Entity attribute. Value: ID_INBOUND_PARAMETER
        /// </summary>
        public const string ID_INBOUND_PARAMETER = "ID_INBOUND_PARAMETER";
        /// <summary>
        /// Constant Entity attribute. Value: NM_INBOUND_PARAMETER
        /// </summary>
        public const string NM_INBOUND_PARAMETER = "NM_INBOUND_PARAMETER";
        /// <summary>
        /// Constant Entity attribute. Value: DE_INBOUND_PARAMETER
        /// </summary>
        public const string DE_INBOUND_PARAMETER = "DE_INBOUND_PARAMETER";
        /// <summary>
        /// Constant Entity attribute. Value: ID_PROJECT
        /// </summary>
        public const string ID_PROJECT = "ID_PROJECT";
        /// <summary>
        /// Constant Entity attribute. Value: IS_ACTIVE
        /// </summary>
        public const string IS_ACTIVE = "IS_ACTIVE";
        /// <summary>
        /// Constant Entity attribute. Value: NU_ORDER
        /// </summary>
        public const string NU_ORDER = "NU_ORDER";
        /// <summary>
        /// Constant Entity attribute. Value: DE_MASK
        /// </summary>
        public const string DE_MASK = "DE_MASK";
        /// <summary>
        /// Constant Entity attribute. Value: DE_AVAILABLE_CHARACTERS
        /// </summary>
        public const string DE_AVAILABLE_CHARACTERS = "DE_AVAILABLE_CHARACTERS";
        /// <summary>
        /// Constant Entity attribute. Value: ALLOW_EMPTY_VALUE
        /// </summary>
        public const string ALLOW_EMPTY_VALUE = "ALLOW_EMPTY_VALUE";
    }
    
    /// <summary>
    /// Entity InboundParameter
    /// </summary>
    [Serializable()]
    public class InboundParameter : EntityBase
    {
        #region Constructors

	    /// <summary>
	    /// InboundParameter base constructor.
	    /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public InboundParameter()
	    {
	    }
        
        #endregion
    }
}
