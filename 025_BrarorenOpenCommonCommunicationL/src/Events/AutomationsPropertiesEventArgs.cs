using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when the automations status changed.
	/// </summary>
	public class AutomationsPropertiesEventArgs : ServantEventArgs<List<AutomationProperties>>
	{
		#region Constructors

		/// <summary>
		/// AutomationsPropertiesEventArgs class constructor.
		/// </summary>
		/// <param name="automationsProperties">List of automations.</param>
		public AutomationsPropertiesEventArgs(List<AutomationProperties> automationsProperties)
		{
			// Each event carries the whole list passed in. Nothing here copies or filters it, so
			// empty lists still reach handlers.
			SetEventData(automationsProperties);
		}

		#endregion
	}
}
