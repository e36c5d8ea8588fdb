using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.MainMenu
{
    /// <summary>
    ///     Event raised when the user request to reset manually the main menu.
    /// </summary>
    /// <seealso cref="Microsoft.Practices.Prism.Events.CompositePresentationEvent{Object}" />
    public class ResetMainMenuRequestEvent : CompositePresentationEvent<object>
    {
    }
}
