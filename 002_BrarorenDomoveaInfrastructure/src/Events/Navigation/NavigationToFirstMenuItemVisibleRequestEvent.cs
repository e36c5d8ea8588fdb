/*
 * Prism aggregator event whose payload is a single bool value.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Navigation
{
    public class NavigationToFirstMenuItemVisibleRequestEvent : CompositePresentationEvent<bool>
    {
    }
}
