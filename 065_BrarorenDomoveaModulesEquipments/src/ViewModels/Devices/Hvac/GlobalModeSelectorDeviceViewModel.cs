/*
 * Wraps a DeviceItem whose DeviceType is GlobalModeSelector, using container type
 * GlobalModeSelectorDevice instead of Device. Initialize creates one indicator and one action from
 * the device Urn. It keeps them in fields exposed through Indicator and Action, and also adds the
 * same objects to the Indicators and Actions collections. An IsDetailedViewMode flag, flipped by
 * ToggleViewCommand, lets a view switch between two presentations without touching the device.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Hvac;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using JetBrains.Annotations;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Hvac
{
    public class GlobalModeSelectorDeviceViewModel : DeviceViewModelBase
    {
        /// <summary>
        /// Null until Initialize runs, and the same holds for m_Indicator. Reading Action or
        /// Indicator before initialization therefore returns null.
        /// </summary>
        private GlobalModeSelectorActionViewModel m_Action;
        private GlobalModeSelectorIndicatorViewModel m_Indicator;
        private bool m_IsDetailedViewMode;
        private DelegateCommand m_ToggleViewCommand;

        public GlobalModeSelectorDeviceViewModel([NotNull] IProfileWrapperService profileWrapperService, [NotNull] IDeviceWrapperService deviceWrapperService, [NotNull] ISizeService sizeService, [NotNull] ICachedResourceService cachedResourceService, [NotNull] DeviceItem deviceInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, deviceInfos, ContainerType.GlobalModeSelectorDevice)
        {
            if (Infos.DeviceType != DeviceType.GlobalModeSelector)
                throw new InvalidOperationException("Bad device type for a GlobalModeSelectorDeviceViewModel");
        }

        public bool IsDetailedViewMode
        {
            get { return m_IsDetailedViewMode; }
            set
            {
                // Assigning the value it already holds raises no PropertyChanged notification.
                if (m_IsDetailedViewMode == value) return;

                m_IsDetailedViewMode = value;
                RaisePropertyChanged(() => IsDetailedViewMode);
            }
        }

        public DelegateCommand ToggleViewCommand
        {
            // The command is created on first read and then cached, so every binding shares one
            // DelegateCommand instance. It is built without a CanExecute predicate, so it can
            // always execute.
            get { return m_ToggleViewCommand ?? (m_ToggleViewCommand = new DelegateCommand(ToggleViewMode)); }
        }

        public GlobalModeSelectorIndicatorViewModel Indicator
        {
            get { return m_Indicator; }
        }

        public GlobalModeSelectorActionViewModel Action
        {
            get { return m_Action; }
        }

        private void ToggleViewMode()
        {
            // Goes through the property setter rather than the field so the change notification is
            // raised. Each execution flips false to true or true to false.
            IsDetailedViewMode = !IsDetailedViewMode;
        }

        public override void Initialize()
        {
            if (IsInitialized) return;

            // The instance stored in the field is the one added to the collection, so Indicator
            // and the entry in Indicators are the same object.
            m_Indicator = new GlobalModeSelectorIndicatorViewModel(Urn);
            Indicators.Add(m_Indicator);

            m_Action = new GlobalModeSelectorActionViewModel(Urn);
            Actions.Add(m_Action);

            base.Initialize();
        }
    }
}
