using Braroren.Domovea.Modules.Equipments.ViewModels.Groups;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Equipments.Events
{
    /// <summary>
    /// Default group changed
    /// </summary>
    public class DefaultGroupChangedEvent: CompositePresentationEvent<GroupViewModel>
    {
    }
}
