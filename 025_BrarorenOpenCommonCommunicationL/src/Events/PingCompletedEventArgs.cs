using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when a ping has completed.
	/// </summary>
	public class PingCompletedEventArgs : ServantEventArgs<SessionDetails>
	{
		/// <summary>
		/// PingCompletedEventArgs class constructor.
		/// </summary>
		/// <param name="details">Session details.</param>
		public PingCompletedEventArgs(SessionDetails details)
		{
			// Carries the SessionDetails from a completed ping. It is stored as given, without
			// validation.
			SetEventData(details);
		}
	}
}
