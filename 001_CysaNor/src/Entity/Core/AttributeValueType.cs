/*
 * Defines an entity with an integer id, a name and an integer priority, a list type for
 * collections of it, and string constants that spell the property names in upper snake case and in
 * class-qualified form, mostly also in camel case. Five further constants whose names start with
 * NmAttributeValueType hold plain words rather than property names.
 */
using System;
using System.Collections.Generic;

namespace CysaNor.Entity.Core
{
    [Serializable()]
    public class AttributeValueTypeList : List<AttributeValueType>
    {
        public AttributeValueTypeList()
        {
        }
    }

    [Serializable()]
    public class AttributeValueTypeConstant
    {
        public const string AttributeValueType = "AttributeValueType";
        
        public const string ID_ATTRIBUTE_VALUE_TYPE = "ID_ATTRIBUTE_VALUE_TYPE";
        /// <summary>
        /// The qualified form prefixes the property name with the entity class name and a dot, so
        /// AttributeValueType plus IdAttributeValueType gives
        /// AttributeValueType.IdAttributeValueType.
        /// </summary>
        public const string AttributeValueTypeIdAttributeValueType = "AttributeValueType.IdAttributeValueType";

        public const string NmAttributeValueType = "NmAttributeValueType";
        public const string NM_ATTRIBUTE_VALUE_TYPE = "NM_ATTRIBUTE_VALUE_TYPE";
        public const string AttributeValueTypeNmAttributeValueType = "AttributeValueType.NmAttributeValueType";

        public const string VlPriority = "VlPriority";
        public const string VL_PRIORITY = "VL_PRIORITY";
        public const string AttributeValueTypeVlPriority = "AttributeValueType.VlPriority";

        public const string NmAttributeValueTypeProject = "Project";
        public const string NmAttributeValueTypeUser = "User";
        public const string NmAttributeValueTypeSubProject = "SubProject";
        public const string NmAttributeValueTypeDevice = "Device";
        public const string NmAttributeValueTypeNetworkUser = "NetworkUser";
    }

    /// <summary>
    /// The properties are virtual, so subclasses can override them.
    /// </summary>
    [Serializable()]
    public class AttributeValueType: EntityBase
    {
        public  AttributeValueType ()
        {
        }

        public virtual int IdAttributeValueType
        {
            get;
            set;
        }

        public virtual string NmAttributeValueType
        {
            get;
            set;
        }

        /// <summary>
        /// As an int, VlPriority is 0 until it is assigned.
        /// </summary>
        public virtual int VlPriority
        {
            get;
            set;
        }
    }
}
