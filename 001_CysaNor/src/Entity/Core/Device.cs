/*
 * Describes one device by id, name, extension, path and priority, together with a list of further
 * devices.
 */
using System;

namespace CysaNor.Entity.Core
{
	[Serializable]
	public class Device : EntityBase
	{
		public Device()
		{
			DeviceConfigList = new DeviceConfigList();
		}

		/// <summary>
		/// Sets only the id; unlike the parameterless constructor, this one leaves DeviceConfigList
		/// null.
		/// </summary>
		public Device(int pIdDevice)
		{
			IdDevice = pIdDevice;
		}

		public virtual DeviceConfigList DeviceConfigList { get; set; }

		public virtual int IdDevice { get; set; }
		public virtual string NmDevice { get; set; }
		public virtual string NuExtension { get; set; }
        public virtual string DeDevicePath { get; set; }
        public virtual int VlPriority { get; set; }
	}
}
