using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when history items are available.
	/// </summary>
	public class HistoryItemsEventArgs : ServantEventArgs<List<HistoryItemOperation>>
	{
		/// <summary>
		/// HistoryItemsEventArgs class constructor.
		/// </summary>
		/// <param name="historyItems">List of history items.</param>
		public HistoryItemsEventArgs(List<HistoryItemOperation> historyItems)
		{
			// Carries HistoryItemOperation entries. The item data values travel separately in
			// HistoryItemsDataEventArgs.
			SetEventData(historyItems);
		}
	}
}
