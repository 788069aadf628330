/*
 * Holds a link entity that ties one Device to one AttributeValue, along with its list type and
 * string names for its members. DeviceAttributeValueList adds no members, so it behaves exactly as
 * List does, duplicates and nulls included. Each constant group pairs a property name with an
 * upper-case identifier and a path prefixed by the entity name.
 */
using System;
using System.Collections.Generic;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Classe que representa uma lista de DeviceAttributeValue.
    /// </summary>
    [Serializable]
    public class DeviceAttributeValueList : List<DeviceAttributeValue>
    { }

    /// <summary>
    /// Classe da entidade DeviceAttributeValue.
    /// Mapeamento da tabela CORE_DEVICE_ATTRIBUTE_VALUE.
    /// </summary>
    [Serializable]
    public class DeviceAttributeValueConstant
    {
        public const string AttributeValue = "AttributeValue";
        public const string ID_ATTRIBUTE_VALUE = "ID_ATTRIBUTE_VALUE";
        public const string DeviceAttributeValueParameter = "DeviceAttributeValue.IdAttributeValue";

        public const string Device = "Device";
        public const string ID_DEVICE = "ID_DEVICE";
        public const string DeviceAttributeValueDevice = "DeviceAttributeValue.IdDevice";

        public const string IdDeviceAttributeValue = "IdDeviceAttributeValue";
        public const string ID_DEVICE_ATTRIBUTE_VALUE = "ID_DEVICE_ATTRIBUTE_VALUE";
        public const string DeviceAttributeValueIdDeviceAttributeValue = "DeviceAttributeValue.IdDeviceAttributeValue";
    }

    /// <summary>
    /// Classe da entidade DeviceAttributeValue.
    /// Mapeamento da tabela CORE_DEVICE_ATTRIBUTE_VALUE.
    /// </summary>
    [Serializable]
    public class DeviceAttributeValue : EntityBase
    {
        public DeviceAttributeValue()
        {
        }

        public virtual AttributeValue AttributeValue
        { get; set; }

        public virtual Device Device
        { get; set; }

        /// <summary>
        /// The entity's own integer id; a new instance holds 0 here until it is set, and the empty
        /// constructor leaves both references null.
        /// </summary>
        public virtual int IdDeviceAttributeValue
        { get; set; }
    }
}
