using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Automation
{
    /// <summary>
    ///     This event is raised whenever a automation schedulation definition has changed.
    /// </summary>
    public class AutomationSchedulationDefinitionsChangedEvent
        : CompositePresentationEvent<List<SchedulationDefinitionOperation>>
    {
    }
}
