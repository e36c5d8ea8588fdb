using Braroren.Domovea.Business.Navigation;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.MainMenu
{
    /// <summary>
    ///     Event raised when a new menu item needs to be added in the main menu.
    /// </summary>
    /// <seealso cref="Microsoft.Practices.Prism.Events.CompositePresentationEvent{MainMenuItemType}" />
    public class AddMainMenuItemRequestEvent : CompositePresentationEvent<MainMenuItemType>
    {
    }
}
