using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when history item data are available.
	/// </summary>
	public class HistoryItemsDataEventArgs : ServantEventArgs<List<HistoryItemData>>
	{
		/// <summary>
		/// HistoryItemsDataEventArgs class constructor.
		/// </summary>
		/// <param name="itemData">List of history item data.</param>
		public HistoryItemsDataEventArgs(List<HistoryItemData> itemData)
		{
			// Holds history item data. HistoryItemsEventArgs carries the HistoryItemOperation
			// entries instead.
			SetEventData(itemData);
		}
	}
}
