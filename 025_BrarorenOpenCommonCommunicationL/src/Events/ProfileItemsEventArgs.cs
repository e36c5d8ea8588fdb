using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when profile items are available.
	/// </summary>
	public class ProfileItemsEventArgs : ServantEventArgs<List<ProfileItemOperation>>
	{
		/// <summary>
		/// ProfileItemsEventArgs class constructor.
		/// </summary>
		/// <param name="profileItems">List of profile items.</param>
		public ProfileItemsEventArgs(List<ProfileItemOperation> profileItems)
		{
			// Stores the operations list itself, so handlers and the raiser share one list
			// instance.
			SetEventData(profileItems);
		}
	}
}
