namespace Braroren.Domovea.Modules.Equipments.Events
{
    using Microsoft.Practices.Prism.Events;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Groups;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;

    /// <summary>
    /// Event sended when the group exclusion of a device changed.
    /// </summary>
    public class DeviceGroupExclusionChangedEvent : CompositePresentationEvent<DeviceViewModelBase>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceGroupExclusionChangedEvent"/> class.
        /// </summary>
        public DeviceGroupExclusionChangedEvent() : base()
        {
        }

        #endregion

    }
}
