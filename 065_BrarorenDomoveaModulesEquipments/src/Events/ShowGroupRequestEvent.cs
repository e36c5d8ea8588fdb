using Microsoft.Practices.Prism.Events;
using Braroren.Domovea.Modules.Equipments.ViewModels.Groups;

namespace Braroren.Domovea.Modules.Equipments.Events
{
    /// <summary>
    /// Event sended when we want to show a specific group.
    /// </summary>
    public class ShowGroupRequestEvent : CompositePresentationEvent<GroupViewModel>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowGroupRequestEvent"/> class.
        /// </summary>
        public ShowGroupRequestEvent() : base()
        {
        }

        #endregion
    }
}
