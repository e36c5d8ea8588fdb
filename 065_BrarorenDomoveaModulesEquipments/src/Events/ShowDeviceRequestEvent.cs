namespace Braroren.Domovea.Modules.Equipments.Events
{
    using Microsoft.Practices.Prism.Events;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;

    /// <summary>
    /// Event sended when we want to show a specific device.
    /// </summary>
    public class ShowDeviceRequestEvent : CompositePresentationEvent<DeviceViewModelBase>
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ShowDeviceRequestEvent"/> class.
        /// </summary>
        public ShowDeviceRequestEvent() : base()
        {
        }

        #endregion
    }
}
