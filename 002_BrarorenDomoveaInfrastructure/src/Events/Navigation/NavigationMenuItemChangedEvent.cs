/*
 * Prism aggregator event whose payload is a MainMenuItemType value.
 */
using Braroren.Domovea.Business.Navigation;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Navigation
{
    public class NavigationMenuItemChangedEvent : CompositePresentationEvent<MainMenuItemType>
    {
    }
}
