using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when the field bus connection has changed.
	/// </summary>
	public class FieldBusConnectionEventArgs : ServantEventArgs<FieldBusConnectionState>
	{
		/// <summary>
		/// FieldBusConnectionEventArgs Class constructor.
		/// </summary>
		/// <param name="fieldBusConnectionState">status of the field bus.</param>
		public FieldBusConnectionEventArgs(FieldBusConnectionState fieldBusConnectionState)
		{
			// FieldBusConnectionState comes from the client Enumerations namespace, not from the
			// ContractsV2 types used by most other event args.
			SetEventData(fieldBusConnectionState);
		}
	}
}
