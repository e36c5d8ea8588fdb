using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Session
{
    /// <summary>
    ///     Event raised when the session communication is lost.
    /// </summary>
    /// <seealso cref="Microsoft.Practices.Prism.Events.CompositePresentationEvent{Object}" />
    public class SessionCommunicationLostEvent: CompositePresentationEvent<object>
    {
    }
}
