using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Automation
{
    /// <summary>
    ///     Event raised when automation propertie(s) has changed .
    /// </summary>
    /// <seealso cref="CompositePresentationEvent{T}" />
    public class AutomationPropertiesChangedEvent : CompositePresentationEvent<List<AutomationProperties>>
    {
    }
}
