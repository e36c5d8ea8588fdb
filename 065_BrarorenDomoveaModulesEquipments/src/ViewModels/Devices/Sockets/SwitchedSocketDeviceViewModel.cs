/*
 * Presents a switched socket device by reusing the timer-switch device view model with the Device
 * container type. The constructor accepts only two device types and throws for any other, so the
 * check runs after the base constructor has already finished.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Sockets
{
    using System;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
    using Infrastructure.Interfaces;
    using Business.HouseConfig.Models;
    using Models;
    using Open.Common.CommunicationLayer.Clients.Enumerations;
    using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;

    public class SwitchedSocketDeviceViewModel : TimerSwitchDeviceViewModel
    {
        #region Constructors

        public SwitchedSocketDeviceViewModel(IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, ContainerType.Device)
        {
            // Only AlternativePilotWire_2_wires_dy_dm and Socket_switched pass; any other
            // DeviceType stops construction with InvalidOperationException.
            if (deviceInfos.DeviceType != DeviceType.AlternativePilotWire_2_wires_dy_dm
                && deviceInfos.DeviceType != DeviceType.Socket_switched)
            {
                throw new InvalidOperationException("Bad device type for a SwitchedSocketDeviceViewModel");
            }
        }
        #endregion Constructors


        #region Functions

        #region ViewModelBase Members

        public override void Initialize()
        {
            // Returns early once IsInitialized reports true, so base initialization is not
            // repeated on an instance that is already initialized.
            if (IsInitialized)
            {
                return;
            }
            base.Initialize();
        }
        #endregion ViewModelBase Members

        #endregion Functions
    }
}
