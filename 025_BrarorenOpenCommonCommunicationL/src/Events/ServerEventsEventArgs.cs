using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Wraps a list of ServerEvent values. Null or empty lists are stored without any check.
	/// </summary>
	public class ServerEventsEventArgs : ServantEventArgs<List<ServerEvent>>
	{
		/// <summary>
		/// ServerEventsEventArgs class constructor.
		/// </summary>
		/// <param name="serverEvents">List of server events.</param>
		public ServerEventsEventArgs(List<ServerEvent> serverEvents)
		{
			SetEventData(serverEvents);
		}
	}
}
