/*
 * Carries a list of scheduled Instance objects as event data, which handlers read through the
 * inherited Data property.
 */
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	public class ScheduledInstancesEventArgs : ServantEventArgs<List<Instance>>
	{
		/// <summary>
		/// ScheduledInstancesEventArgs class constructor.
		/// </summary>
		/// <param name="scheduledInstances">List of scheduledInstances.</param>
		public ScheduledInstancesEventArgs(List<Instance> scheduledInstances)
		{
			// Stores the list reference unchanged, so a null list yields null Data.
			SetEventData(scheduledInstances);
		}
	}
}
