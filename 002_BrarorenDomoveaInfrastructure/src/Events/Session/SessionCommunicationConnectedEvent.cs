using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Session
{
    /// <summary>
    ///     Event raised for session opened.
    /// </summary>
    /// <seealso cref="Microsoft.Practices.Prism.Events.CompositePresentationEvent{Object}" />
    public class SessionCommunicationConnectedEvent: CompositePresentationEvent<object>
    {
    }
}
