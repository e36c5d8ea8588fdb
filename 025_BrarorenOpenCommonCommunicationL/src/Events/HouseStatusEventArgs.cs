using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Contains updated status of the current house configured in the server.
	/// </summary>
	public class HouseStatusEventArgs : ServantEventArgs<HouseStatus>
	{
		/// <summary>
		/// HouseStatusEventArgs class constructor.
		/// </summary>
		/// <param name="houseStatus">status of the current house.</param>
		public HouseStatusEventArgs(HouseStatus houseStatus)
		{
			// Data has a private setter in the base class, so SetEventData is the only way to fill
			// it.
			SetEventData(houseStatus);
		}
	}
}
