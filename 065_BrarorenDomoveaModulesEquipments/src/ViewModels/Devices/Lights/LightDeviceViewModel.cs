using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Modules.Equipments.Models;
using  Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using   Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using   Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.OnOff;
using  Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Lights
{
    #region Namespace
    /// <summary>
    ///   The Light device type view model
    /// </summary>
    public class LightDeviceViewModel : TimerSwitchDeviceViewModel
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="LightDeviceViewModel" /> class.
        /// </summary>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        /// <param name="containerType">Type of the container.</param>
        /// <exception cref="System.InvalidOperationException">Bad device type for a LightDeviceViewModel</exception>
        public LightDeviceViewModel(IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, DeviceItem deviceInfos, ContainerType containerType = ContainerType.Device)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, containerType)
        {
            // Four light types are accepted. Every other type is rejected, so only these four
            // cases reach Initialize.
            if (deviceInfos.DeviceType != DeviceType.Light
                && deviceInfos.DeviceType != DeviceType.VariableLight
                && deviceInfos.DeviceType != DeviceType.RelativeVariableLight
                && deviceInfos.DeviceType != DeviceType.RGBLight)
            {
                // The base constructor has already run when this exception is thrown.
                throw new InvalidOperationException("Bad device type for a LightDeviceViewModel");
            }
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public override void Initialize()
        {
            // The guard keeps a repeated call from replacing the power items and inserting
            // duplicates.
            if (IsInitialized)
            {
                return;
            }

            // A plain Light skips this block. The power items are then left null, and
            // SwitchDeviceViewModel creates its default extended on/off indicator and on/off
            // action.
            if (Infos.DeviceType != DeviceType.Light)
            {
                // These assignments must happen before base.Initialize. SwitchDeviceViewModel only
                // creates its defaults when the properties are still null, so setting them here
                // keeps the variable or RGB versions.
                PowerIndicator = Infos.DeviceType == DeviceType.RGBLight
                    ? (OnOffIndicatorViewModel) new RgbVariableOnOffIndicatorViewModel(Urn)
                    : new VariableOnOffIndicatorViewModel(Urn);

                // Every non-Light type that the constructor accepts has a case below, so
                // PowerAction is always set inside this block.
                switch (Infos.DeviceType)
                {
                    case DeviceType.VariableLight:
                    {
                        PowerAction = new VariableOnOffActionViewModel(Urn);
                        break;
                    }

                    case DeviceType.RelativeVariableLight:
                    {
                        PowerAction = new RelativeVariableOnOffActionViewModel(Urn);
                        break;
                    }
                    case DeviceType.RGBLight:
                        {
                            PowerAction = new RgbVariableOnOffActionViewModel(Urn);
                            break;
                        }
                }

            }
            
            // The base call runs last. It inserts the timer items and then the power items, each
            // at index 0, giving power first and timer second.
            base.Initialize();
        }
        #endregion

    }
    #region RgbLightDevice
    /// <summary>
    ///   The RGB Light device type view model
    /// </summary>
    public class RgbLightDeviceViewModel : LightDeviceViewModel
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="RgbLightDeviceViewModel" /> class.
        /// </summary>
        /// <param name="profileWrapperService">The profile wrapper service.</param>
        /// <param name="deviceWrapperService">The device wrapper service.</param>
        /// <param name="sizeService">The size service.</param>
        /// <param name="cachedResourceService">The cached resource service.</param>
        /// <param name="deviceInfos">The device infos.</param>
        /// <exception cref="System.InvalidOperationException">Bad device type for a LightDeviceViewModel</exception>
        public RgbLightDeviceViewModel(IProfileWrapperService profileWrapperService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService, DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, ContainerType.RgbLightDevice)
        {
            // This repeats the check already made by the LightDeviceViewModel constructor, which
            // runs first. An invalid type has therefore already thrown before this line is
            // reached.
            if (deviceInfos.DeviceType != DeviceType.Light
                && deviceInfos.DeviceType != DeviceType.VariableLight
                && deviceInfos.DeviceType != DeviceType.RelativeVariableLight
                && deviceInfos.DeviceType != DeviceType.RGBLight)
            {
                // This exception is the same one the base constructor throws for the same
                // condition.
                throw new InvalidOperationException("Bad device type for a LightDeviceViewModel");
            }
        }
        #endregion Constructors
    }
    #endregion RgbLightDevice
    #endregion Namespace end
}
