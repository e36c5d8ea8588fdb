/*
 * Wraps a DeviceItem whose DeviceType is Contact or Vibration as a device view model of container
 * type Device, and picks its single indicator from that type. A Contact gets an
 * ExtendedOnOffIndicatorViewModel and a Vibration gets a RainingIndicatorViewModel; this class
 * adds no action itself. When the active state changes, the new value is pushed to every action
 * and indicator present at that moment.
 */
using System;
using System.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.OnOff;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Sensors.Rain;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using JetBrains.Annotations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Sensors
{
    public class BasicSensorDeviceViewModel : DeviceViewModelBase
    {
        public BasicSensorDeviceViewModel([NotNull] IProfileWrapperService profileWrapperService,
                                          [NotNull] IDeviceWrapperService deviceWrapperService, [NotNull] ISizeService sizeService,
                                          [NotNull] ICachedResourceService cachedResourceService, [NotNull] DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos,
                   ContainerType.Device)
        {
            // Only the two listed types pass and anything else throws, which is why the switch in
            // Initialize needs no default branch.
            switch (Infos.DeviceType)
            {
                case DeviceType.Contact:
                case DeviceType.Vibration:
                    break;

                default:
                    throw new InvalidOperationException("Bad DeviceType for this device type");
            }
        }

        public override void Initialize()
        {
            if (IsInitialized) return;

            // The type was already checked in the constructor, so exactly one of these two cases
            // adds an indicator.
            switch (Infos.DeviceType)
            {
                case DeviceType.Contact:
                    Indicators.Add(new ExtendedOnOffIndicatorViewModel(Urn, Infos.DeviceType, false));
                    break;

                case DeviceType.Vibration:
                    Indicators.Add(new RainingIndicatorViewModel(Urn));
                    break;
            }

            base.Initialize();
        }

        protected override void OnIsActiveChanged(bool isActiveState)
        {
            // The base handler runs first, then each child's IsActive is set to the same value.
            // ToList takes a snapshot, so the loops iterate over copies rather than the live
            // collections.
            base.OnIsActiveChanged(isActiveState);

            Actions.ToList().ForEach(a => a.IsActive = isActiveState);
            Indicators.ToList().ForEach(i => i.IsActive = isActiveState);
        }
    }
}
