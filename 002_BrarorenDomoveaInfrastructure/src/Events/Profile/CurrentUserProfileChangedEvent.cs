using Braroren.Domovea.Business.Profiles.Model;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Profile
{
    /// <summary>
    ///     This event is raised when the current profile changes
    /// </summary>
    public class CurrentUserProfileChangedEvent : CompositePresentationEvent<ProfileExtended>
    {
    }
}
