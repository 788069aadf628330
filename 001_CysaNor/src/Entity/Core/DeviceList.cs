/*
 * Same lookup as DeviceConfigList: the lowest VlPriority among case-insensitive name matches and
 * entries named exactly Default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace CysaNor.Entity.Core
{
    [Serializable]
    public class DeviceList: List<Device>
    {
        public Device GetDeviceByNmDevice(string pNmDevice)
        {
            IEnumerable<Device> tResult = from device in this.OrderBy(device => device.VlPriority)
                                    where device.NmDevice.ToLower() == pNmDevice.ToLower() ||
                                            device.NmDevice == "Default"
                                    select device;

            // ElementAt(0) throws when no device matched, for example on an empty list.
            return tResult.ElementAt(0);
        }
    }
}
