/*
 * Shows an audio-zone device with one indicator and one action. The constructor accepts only
 * DeviceType.AudioZone and throws InvalidOperationException for any other type. Initialize adds
 * the indicator and the action, both built from Urn, and then runs the base initialization.
 */
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Other;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Other;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Other
{
    public class AudioZoneDeviceViewModel : DeviceViewModelBase
    {
        public AudioZoneDeviceViewModel(
            IProfileWrapperService profileWrapperService,
            IDeviceWrapperService deviceWrapperService,
            ISizeService sizeService,
            ICachedResourceService cachedResourceService,
            DeviceItem deviceInfos)
            : base(
                profileWrapperService,
                deviceWrapperService,
                sizeService,
                cachedResourceService,
                deviceInfos,
                ContainerType.Device)
        {
            // The device type is checked at construction, so a mismatched DeviceItem fails
            // immediately instead of producing a view model with the wrong items.
            var hasSupportedDeviceType = deviceInfos.DeviceType == DeviceType.AudioZone;
            if (!hasSupportedDeviceType)
            {
                throw new System.InvalidOperationException("Bad device type for a AudioZoneDeviceViewModel");
            }
        }

        public override void Initialize()
        {
            // Returns early once IsInitialized is true, so a repeated call adds no second
            // indicator or action.
            if (IsInitialized)
            {
                return;
            }

            Indicators.Add(new AudioZoneIndicatorViewModel(Urn));
            Actions.Add(new AudioZoneActionViewModel(Urn));
            // Runs after the indicator and action are already in their collections.
            base.Initialize();
        }
    }
}
