using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when the ephemeride info status changed.
	/// </summary>
	public class EphemerideInfoEventArgs : ServantEventArgs<EphemerideInfoData>
	{
		/// <summary>
		/// EphemerideInfoEventArgs class constructor.
		/// </summary>
		/// <param name="ephemerideInfo">ephemerideInfo.</param>
		public EphemerideInfoEventArgs(EphemerideInfoData ephemerideInfo)
		{
			// EphemerideInfoData is stored unchanged and may be null. Nothing here validates it.
			SetEventData(ephemerideInfo);
		}
	}
}
