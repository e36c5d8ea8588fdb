using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when device properties available.
	/// </summary>
	public class DevicesPropertiesEventArgs : ServantEventArgs<List<DeviceProperties>>
	{
		/// <summary>
		/// DevicesPropertiesEventArgs class constructor.
		/// </summary>
		/// <param name="devicesProperties">List of devices.</param>
		public DevicesPropertiesEventArgs(List<DeviceProperties> devicesProperties)
		{
			// The device properties list is kept as given. Handlers share the same instance as the
			// code raising the event.
			SetEventData(devicesProperties);
		}
	}
}
