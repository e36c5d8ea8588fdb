/*
 * Wraps a DeviceItem whose DeviceType is ECSModeSelector as a device view model of container type
 * Device. The constructor rejects any other type. Initialize adds one EcsIndicatorViewModel and
 * one EcsActionViewModel, both built from the device Urn, before handing over to the base
 * initialization.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using JetBrains.Annotations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Hvac
{
    public class EcsModeSelectorDeviceViewModel : DeviceViewModelBase
    {

        public EcsModeSelectorDeviceViewModel([NotNull] IProfileWrapperService profileWrapperService,
                                          [NotNull] IDeviceWrapperService deviceWrapperService, [NotNull] ISizeService sizeService,
                                          [NotNull] ICachedResourceService cachedResourceService, [NotNull] DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos,
                   ContainerType.Device)
        {
            // The base constructor has already run, so Infos is set from deviceInfos. A mismatched
            // item throws here instead of producing a view model with the wrong indicator and
            // action.
            if (Infos.DeviceType != DeviceType.ECSModeSelector)
                throw new InvalidOperationException("Bad DeviceType for this device type");
        }

        public override void Initialize()
        {
            // Once IsInitialized is true, a second call returns here and adds no duplicate
            // indicator and action.
            if (IsInitialized) return;

            Indicators.Add(new EcsIndicatorViewModel(Urn));
            Actions.Add(new EcsActionViewModel(Urn));

            base.Initialize();
        }
    }
}
