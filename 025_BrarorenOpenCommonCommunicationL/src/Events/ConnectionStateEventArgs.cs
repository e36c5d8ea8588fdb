using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// ConnectionStateEventArgs class contains informations relative to Session's connection state event. 
	/// </summary>
	public class ConnectionStateEventArgs : ServantEventArgs<ConnectionState>
	{
		/// <summary>
		/// ConnectionStateEventArgs class constructor.
		/// </summary>
		/// <param name="sessionConnectionState">connection state.</param>
		public ConnectionStateEventArgs(ConnectionState sessionConnectionState)
		{
			// CommunicationManager reacts to this event only when Data equals
			// ConnectionState.Disconnected, and then closes the sending session.
			SetEventData(sessionConnectionState);
		}
	}
}
