/*
 * Wraps a DeviceItem whose DeviceType is Priority as a device view model of container type Device.
 * The constructor throws for any other type. Initialize adds one PriorityIndicatorViewModel and
 * one PriorityActionViewModel built from the device Urn, then calls the base initialization.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Priority;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Priority;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using JetBrains.Annotations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Other
{
    public class PriorityDeviceViewModel : DeviceViewModelBase
    {
        public PriorityDeviceViewModel([NotNull] IProfileWrapperService profileWrapperService,
                                       [NotNull] IDeviceWrapperService deviceWrapperService, [NotNull] ISizeService sizeService,
                                       [NotNull] ICachedResourceService cachedResourceService, [NotNull] DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos,
                   ContainerType.Device)
        {
            // Infos is already available because the base constructor has run with deviceInfos.
            if (Infos.DeviceType != DeviceType.Priority)
                throw new InvalidOperationException("Bad device type for a PriorityDeviceViewModel");
        }

        public override void Initialize()
        {
            // This guard stops a repeated call from adding a second indicator and action once the
            // device is initialized.
            if (IsInitialized) return;

            Indicators.Add(new PriorityIndicatorViewModel(Urn));
            Actions.Add(new PriorityActionViewModel(Urn));

            // Called last, so the base implementation runs with both children already in their
            // collections.
            base.Initialize();
        }
    }
}
