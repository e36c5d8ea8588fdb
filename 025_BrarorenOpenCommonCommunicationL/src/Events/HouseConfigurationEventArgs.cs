using System.Xml.Linq;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Configuration of the current house configured in the server.
	/// </summary>
	public class HouseConfigurationEventArgs : ServantEventArgs<XElement>
	{
		/// <summary>
		/// HouseConfigurationEventArgs class constructor.
		/// </summary>
		/// <param name="houseConfiguration">configuration of the current house.</param>
		public HouseConfigurationEventArgs(XElement houseConfiguration)
		{
			// The XElement is stored by reference, so changing it through Data also changes the
			// caller's element.
			SetEventData(houseConfiguration);
		}
	}
}
