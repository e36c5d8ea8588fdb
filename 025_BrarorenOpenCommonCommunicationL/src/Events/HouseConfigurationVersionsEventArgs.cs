using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when the house configuration versions has changed.
	/// </summary>
	public class HouseConfigurationVersionsEventArgs :
		ServantEventArgs<HouseConfigurationVersionsV3>
	{
		/// <summary>
		/// HouseConfigurationVersionsEventArgs class constructor.
		/// </summary>
		/// <param name="houseConfigurationVersions">Arguments.</param>
		public HouseConfigurationVersionsEventArgs(HouseConfigurationVersionsV3 houseConfigurationVersions)
		{
			// Data is fixed to HouseConfigurationVersionsV3, so only that versioned contract can
			// be carried.
			SetEventData(houseConfigurationVersions);
		}
	}
}
