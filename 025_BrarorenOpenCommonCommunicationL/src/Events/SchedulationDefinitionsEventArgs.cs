using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when schedulation definitions are available.
	/// </summary>
	public class SchedulationDefinitionsEventArgs :
		ServantEventArgs<List<SchedulationDefinitionOperation>>
	{
		/// <summary>
		/// SchedulationDefinitionsEventArgs class constructor.
		/// </summary>
		/// <param name="schedulationDefinitionOperations">List of schedulationDefinitionOperations.</param>
		public SchedulationDefinitionsEventArgs(
			List<SchedulationDefinitionOperation> schedulationDefinitionOperations)
		{
			// Stores the operations list by reference. A null list is accepted, so handlers
			// receive whatever the raiser passed, including null.
			SetEventData(schedulationDefinitionOperations);
		}
	}
}
