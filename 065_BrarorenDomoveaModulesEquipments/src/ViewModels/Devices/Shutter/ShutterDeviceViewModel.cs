/*
 * Wraps a DeviceItem of one of seven listed device types as a device view model of container type
 * Device. Initialize creates a ShutterIndicatorViewModel kept in a field and puts an
 * OpenStopCloseActionViewModel at the front of Actions. It then adds position,
 * position-and-inclination or automation actions depending on the type. After each ApplyProperties
 * call, the indicator's HasStateMode is copied into the device. A change of that value is
 * published as a DeviceShutterStateModeChangedEvent carrying this view model.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Events;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Shutter;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Shutter;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using JetBrains.Annotations;
using Braroren.Evtarix.Modules.Equipments.ViewModels.Actions.Shutter;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Shutter
{
    public class ShutterDeviceViewModel : DeviceViewModelBase
    {
        /// <summary>
        /// Assigned in Initialize. ApplyProperties dereferences it, so applying properties depends
        /// on Initialize having run first.
        /// </summary>
        private ShutterIndicatorViewModel m_ShutterIndicator;
        private bool m_HasStateMode;

        public ShutterDeviceViewModel([NotNull] IProfileWrapperService profileWrapperService,
                                      [NotNull] IDeviceWrapperService deviceWrapperService, [NotNull] ISizeService sizeService,
                                      [NotNull] ICachedResourceService cachedResourceService, [NotNull] DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos,
                   ContainerType.Device)
        {
            switch (Infos.DeviceType)
            {
                case DeviceType.PositionShutter:
                case DeviceType.PositionShutterLegacy:
                case DeviceType.PositionBlindLegacy:
                case DeviceType.Blind:
                case DeviceType.LegacyInclinationShutter:
                case DeviceType.LegacyVenetianBlind:
                case DeviceType.Screen:
                    break;

                default:
                    throw new InvalidOperationException("Bad DeviceType for this device type");
            }
        }

        public ShutterIndicatorViewModel ShutterIndicator
        {
            get { return m_ShutterIndicator; }
        }

        public bool HasStateMode
        {
            get { return m_HasStateMode; }
            set
            {
                // Only an actual change publishes the event, so reapplying properties that leave
                // the mode unchanged stays silent.
                if (m_HasStateMode == value) return;

                m_HasStateMode = value;
                EventAggregator.GetEvent<DeviceShutterStateModeChangedEvent>().Publish(this);
            }
        }

        public override void Initialize()
        {
            if (IsInitialized) return;

            m_ShutterIndicator = new ShutterIndicatorViewModel(Infos.Urn, true, false);
            Indicators.Add(m_ShutterIndicator);

            // Inserting at index 0 puts open/stop/close ahead of anything already in Actions,
            // while the type-specific actions below are appended after it.
            Actions.Insert(0, new OpenStopCloseActionViewModel(Urn, true));

            // Every type keeps open/stop/close and adds the following. Blind and
            // LegacyVenetianBlind get a position action, and PositionBlindLegacy and Screen get a
            // position-and-inclination action. PositionShutter gets position plus automation,
            // PositionShutterLegacy gets position-and-inclination plus automation, and
            // LegacyInclinationShutter gets automation only.
            switch (Infos.DeviceType)
            {
                case DeviceType.Blind:
                case DeviceType.LegacyVenetianBlind:
                    Actions.Add(new PositionActionViewModel(Urn, Infos.DeviceType));
                    break;

                case DeviceType.PositionBlindLegacy:
                case DeviceType.Screen:
                    Actions.Add(new PositionAndInclinationActionViewModel(Urn, Infos.DeviceType));
                    break;

                case DeviceType.PositionShutter:
                    Actions.Add(new PositionActionViewModel(Urn, Infos.DeviceType));
                    Actions.Add(new ShutterAutomationActionViewModel(Urn));
                    break;

                case DeviceType.PositionShutterLegacy:
                    Actions.Add(new PositionAndInclinationActionViewModel(Urn, Infos.DeviceType));
                    Actions.Add(new ShutterAutomationActionViewModel(Urn));
                    break;

                case DeviceType.LegacyInclinationShutter:
                    Actions.Add(new ShutterAutomationActionViewModel(Urn));
                    break;
            }

            base.Initialize();
        }

        public override void ApplyProperties(DeviceProperties properties)
        {
            // The base handles the properties first. The value is then read from the indicator and
            // assigned through the setter, so a change publishes the state-mode event.
            base.ApplyProperties(properties);

            HasStateMode = m_ShutterIndicator.HasStateMode;
        }
    }
}
