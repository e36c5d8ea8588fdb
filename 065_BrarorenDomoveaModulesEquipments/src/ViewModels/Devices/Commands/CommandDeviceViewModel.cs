/*
 * Provides the view model for command devices; the export attributes register it under the Device
 * container type for a set of URN patterns. The constructor passes everything to
 * DeviceViewModelBase, then rejects any device whose type is not one of three commander types.
 * Initialize, when not yet initialized, puts one action view model chosen by that type at the
 * front of Actions and then hands over to the base initialization.
 */
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Shutter;
using System;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Pulse;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Commands
{
    #region Imports
    #endregion

    /// <summary>
    /// Represents a miscellaneous device
    /// </summary>
    [DeviceViewModelExport(Type = ContainerType.Device, UrnPattern = @"device.dom.*(\.34.0.43)\.1$")] // CommanMicro
    [DeviceViewModelExport(Type = ContainerType.Device, UrnPattern = @"device.dom.*(\.29.1.135|\.29.1.199|\.29.1.255)\.1$")] // CommanTouch +1 +2 +3
    [DeviceViewModelExport(Type = ContainerType.Device, UrnPattern = @"device.dom.*(\.35.2.42|\.35.3.89)\.1$")] // Optimo KNX +2 +3
    [DeviceViewModelExport(Type = ContainerType.Device, UrnPattern = @"device.dom.*(\.35.5.199)\.1$")] // Optimo KNX +1
    [DeviceViewModelExport(Type = ContainerType.Device, UrnPattern = @"device.dom.*(\.31.1.135)\.2.1$")] // Remote Switch
    [DeviceViewModelExport(Type = ContainerType.Device, UrnPattern = @"device.dom.*(\.31.2.151|\.31.3.151|\.31.4.151)\.2.1$")] // Receptor Domovéa
    public class CommandDeviceViewModel : DeviceViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CommandDeviceViewModel" /> class.
        /// </summary>
        /// <param name="profileWrapperService">A profile wrapper service instance.</param>
        /// <param name="deviceWrapperService">A device wrapper service instance.</param>
        /// <param name="sizeService">A size service instance.</param>
        /// <param name="cachedResourceService">A cached resource service instance.</param>
        /// <param name="deviceInfos">Informations of the current device.</param>
        public CommandDeviceViewModel(IProfileWrapperService profileWrapperService,
            IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService,
            DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, Models.ContainerType.Device)
        {
            // The three inequalities are joined by AND, so the exception is thrown only when the
            // type matches none of the three commander types; any one match lets construction
            // finish.
            if ((deviceInfos.DeviceType != DeviceType.CommanderElectricActuator) &&
                (deviceInfos.DeviceType != DeviceType.CommanderPushButton) && 
                (deviceInfos.DeviceType != DeviceType.CommanderShutterActuator))
            {
                // Throwing here aborts construction after the base constructor has already run, so
                // no instance is returned for an unsupported type.
                throw new System.InvalidOperationException("Bad device type for a CommandDeviceViewModel");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Initializes the device view model.
        /// </summary>
        public override void Initialize()
        {
            // Returning early when already initialized keeps a repeated call from inserting a
            // second action at the front of Actions.
            if (this.IsInitialized)
                return;

            // The constructor admits only these three types, so if Infos reports the constructor's
            // type one case always matches; there is no default, so any other type adds no action.
            switch (this.Infos.DeviceType)
            {
                case DeviceType.CommanderPushButton:
                    // Inserting at index 0 places the device's own action ahead of any entries
                    // Actions already holds.
                    this.Actions.Insert(0, new PushButtonOnOffActionViewModel(this.Urn));
                    break;
                case DeviceType.CommanderShutterActuator:
                    this.Actions.Insert(0, new OpenStopCloseActionViewModel(this.Urn, false));
                    break;
                case DeviceType.CommanderElectricActuator:
                    this.Actions.Insert(0, new PulseActionViewModel(this.Urn));
                    break;                
            }

            // The rest of initialization
            base.Initialize();
        }

        #endregion
    }
}
