using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Automation
{
	/// <summary>
	///     Event raised when the scheduled automation instances change.
	/// </summary>
	/// <seealso cref="CompositePresentationEvent{T}" />
	public class AutomationScheduledInstancesChangedEvent : CompositePresentationEvent<List<Instance>>
	{
	}
}
