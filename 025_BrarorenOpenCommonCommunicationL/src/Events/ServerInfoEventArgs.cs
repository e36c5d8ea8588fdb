using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Server information.
	/// </summary>
	public class ServerInfoEventArgs : ServantEventArgs<ServerInfoData>
	{
		/// <summary>
		/// ServerInfoEventArgs class constructor.
		/// </summary>
		/// <param name="serverInfo">Server informations.</param>
		public ServerInfoEventArgs(ServerInfoDataV5 serverInfo)
		{
			// Only ServerInfoDataV5 is accepted here, yet Data is exposed as ServerInfoData.
			SetEventData(serverInfo);
		}
	}
}
