/*
 * Wraps a DeviceItem whose DeviceType is KnxScene as a device view model of container type Device.
 * It adds no indicator. Initialize contributes a single KnxSceneActionViewModel built from the
 * device Urn, then calls the base initialization.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Scene;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using JetBrains.Annotations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Scenes
{
    public class KnxSceneViewModel : DeviceViewModelBase
    {

        public KnxSceneViewModel([NotNull] IProfileWrapperService profileWrapperService,
                                          [NotNull] IDeviceWrapperService deviceWrapperService, [NotNull] ISizeService sizeService,
                                          [NotNull] ICachedResourceService cachedResourceService, [NotNull] DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos,
                   ContainerType.Device)
        {
            // Any other DeviceType makes construction fail with InvalidOperationException, so the
            // scene action is created only for KnxScene items.
            if (Infos.DeviceType != DeviceType.KnxScene)
                throw new InvalidOperationException("Bad DeviceType for this device type");
        }

        public override void Initialize()
        {
            // Without this guard, a repeated call would append another scene action to Actions.
            if (IsInitialized) return;

            Actions.Add(new KnxSceneActionViewModel(Urn));

            base.Initialize();
        }
    }
}
