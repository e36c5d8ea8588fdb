using Braroren.Domovea.Business.Navigation;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.MainMenu
{
    /// <summary>
    ///     Event raised when a specific item must be removed in the main menu.
    /// </summary>
    /// <seealso cref="Microsoft.Practices.Prism.Events.CompositePresentationEvent{Braroren.Domovea.Business.Navigation.MainMenuItemType}" />
    public class RemoveMainMenuItemRequestEvent : CompositePresentationEvent<MainMenuItemType>
    {
    }
}
