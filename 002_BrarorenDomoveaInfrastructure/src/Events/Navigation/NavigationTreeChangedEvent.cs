/*
 * Prism aggregator event class whose payload is a list of CommandViewModel instances.
 */
using System.Collections.Generic;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Navigation
{
    public class NavigationTreeChangedEvent : CompositePresentationEvent<List<CommandViewModel>>
    {
    }
}
