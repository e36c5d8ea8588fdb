using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Navigation
{
    /// <summary>
    ///     Event raised when the navigation title changes.
    /// </summary>
    public class NavigationTitleChangedEvent : CompositePresentationEvent<string>
    {
    }
}
