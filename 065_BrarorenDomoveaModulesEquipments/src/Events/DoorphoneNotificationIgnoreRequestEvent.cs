using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Equipments.Events
{
    /// <summary>
    /// This event is used to close the doorphone dialog, if a request has been issued to ignore the doorphone request.
    /// </summary>
    public class DoorphoneNotificationIgnoreRequestEvent : CompositePresentationEvent<string>
    {
    }
}
