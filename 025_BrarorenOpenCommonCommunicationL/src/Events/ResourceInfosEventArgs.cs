using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Carries resource infos as a list. Data holds the same list reference passed to the
	/// constructor.
	/// </summary>
	public class ResourceInfosEventArgs : ServantEventArgs<List<AResourceInfo>>
	{
		/// <summary>
		/// ResourceInfosEventArgs class constructor.
		/// </summary>
		/// <param name="resourceInfos">List of resourceInfos.</param>
		public ResourceInfosEventArgs(List<AResourceInfo> resourceInfos)
		{
			SetEventData(resourceInfos);
		}
	}
}
