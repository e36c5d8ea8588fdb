using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the event submitted after retrieving a list of TimeProgramItem instances.
	/// </summary>
	public class TimeProgramItemsEventArgs<T> : ServantEventArgs<List<T>> where T : TimeProgramItem
	{
		/// <summary>
		/// TimeProgramItemsEventArgs class constructor.
		/// </summary>
		/// <param name="timeProgramItems">List of timeProgramItems.</param>
		public TimeProgramItemsEventArgs(List<T> timeProgramItems)
		{
			// The type parameter lets handlers get a List of a TimeProgramItem subtype without
			// casting each item.
			SetEventData(timeProgramItems);
		}
	}
}
