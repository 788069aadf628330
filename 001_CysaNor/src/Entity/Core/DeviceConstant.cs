/*
 * Fixed name strings for device data, including a view name and a dotted Device.IdDevice path.
 */
namespace CysaNor.Entity.Core
{
    [System.Serializable]
    public class DeviceConstant
    {
        public const string VW_DEVICE_ATTRIBUTE_VALUE = "VW_DEVICE_ATTRIBUTE_VALUE";
        public const string IdDevice = "IdDevice";
        public const string ID_DEVICE = "ID_DEVICE";
        /// <summary>
        /// Dotted form that names IdDevice as a member of Device.
        /// </summary>
        public const string DeviceIdDevice = "Device.IdDevice";
        public const string NmDevice = "NmDevice";
        public const string NM_DEVICE = "NM_DEVICE";
    }
}
