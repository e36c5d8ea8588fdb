using Microsoft.Practices.Prism.Events;
using Braroren.Domovea.Modules.Equipments.ViewModels.Groups;

namespace Braroren.Domovea.Modules.Equipments.Events
{
    /// <summary>
    /// Event sended when groups commands changed.
    /// </summary>
    public class GroupCommandsChangedEvent : CompositePresentationEvent<GroupViewModel>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupCommandsChangedEvent"/> class.
        /// </summary>
        public GroupCommandsChangedEvent() : base()
        {
        }

        #endregion
    }
}
