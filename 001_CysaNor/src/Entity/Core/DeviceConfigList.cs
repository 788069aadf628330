/*
 * Device list with a name lookup that can fall back to an entry named Default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace CysaNor.Entity.Core
{
    [Serializable]
    public class DeviceConfigList : List<Device>
    {
        public Device GetDeviceByNmDevice(string pNmDevice)
        {
            // Ascending VlPriority order decides the result: Default at priority 1 beats a
            // case-insensitive name match at priority 2.
            IEnumerable<Device> tResult = from device in this.OrderBy(device => device.VlPriority)
                                                                                    where device.NmDevice.ToLower() == pNmDevice.ToLower() ||
                                                                                            device.NmDevice == "Default"
                                                                                      select device;
            // Throws when nothing matched.
            return tResult.ElementAt(0);
        }
    }
}
