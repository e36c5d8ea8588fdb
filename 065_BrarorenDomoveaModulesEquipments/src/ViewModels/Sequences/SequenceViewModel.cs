/*
 * Equipment view model for one automation sequence. The constructor copies the name, description
 * and id from the SequenceItem and fetches the group names once. Initialize adds one automation
 * indicator and one automation action, and ApplyProperties later updates them. A settings mode,
 * switched by two delayed commands, moves between the general details and a lazily built
 * SequenceSettingsViewModel, whose Apply and Cancel commands save or discard the selected trigger.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Automation;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Automation;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Scheduling;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Braroren.Evtarix.Business.HouseConfig.Models;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    public sealed class SequenceViewModel : EquipmentViewModelBase
    {
        #region attributes

        private readonly List<string> m_GroupNames;
        private string m_Groups;
        private readonly SequenceItem m_SequenceInfos;
        private bool m_IsSettingsMode;
        private AutomationIndicatorViewModel m_Indicator;
        private AutomationActionViewModel m_Action;
        private SequenceSettingsViewModel m_SequenceSettings;
        private string m_GroupsOrDescription;
        private bool m_IsGroupHintMode;

        private DelegateCommand m_ApplySettingsCommand;
        private DelegateCommand m_CancelSettingsCommand;
        private DelegateCommand m_ShowSettingsCommand;
        private DelegateCommand m_ShowGeneralDetailsCommand;

        private readonly IAutomationWrapperService m_AutomationWrapperService;
        private readonly IClockService m_ClockService;

        #endregion

        #region constructor

        public SequenceViewModel(IAutomationWrapperService automationWrapperService,
                                 IProfileWrapperService profileWrapperService,
                                 IDeviceWrapperService deviceWrapperService,
                                 ISizeService sizeService,
                                 ICachedResourceService cachedResourceService,
                                 IClockService clockService,
                                 SequenceItem sequenceInfos) : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, sequenceInfos, ContainerType.Sequence)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
            ThrowHelper.TryIfNullThrowArgumentNullException(automationWrapperService, "automationWrapperService");

            this.Name = sequenceInfos.Name;
            this.Description = sequenceInfos.Description;
            this.m_SequenceInfos = sequenceInfos;
            this.m_ClockService = clockService;
            this.m_AutomationWrapperService = automationWrapperService;
            // The id is formatted with the invariant culture so it does not depend on the user's
            // locale; ShowDetails puts it into the detail page URL.
            this.Id = sequenceInfos.Id.ToString(CultureInfo.InvariantCulture);

            // Group names are read only here, so later changes to the groups do not reach Groups.
            this.m_GroupNames = deviceWrapperService.GetGroupNamesFromSequence(sequenceInfos.Id).Select(g => g.Name).ToList();
        }

        #endregion

        #region properties

        public List<ScheduledTrigger> Triggers
        {
            // Not cached: each read asks the automation service again for this sequence's
            // triggers.
            get { return this.m_AutomationWrapperService.GetTriggersFromSequenceId(this.m_SequenceInfos.Id); }
        }

        public SequenceSettingsViewModel SequenceSettings
        {
            // Built on first access from the sequence id and the clock service; Cleanup drops it,
            // so the next access builds a new one.
            get { return this.m_SequenceSettings ?? (this.m_SequenceSettings = new SequenceSettingsViewModel(this.m_SequenceInfos.Id, this.m_ClockService)); }
        }

        public SequenceItem Infos
        {
            get { return this.m_SequenceInfos; }
        }

        public string Groups
        {
            // Joined and cached on first read, so groups A and B give "A, B", and no groups give
            // an empty string.
            get { return this.m_Groups ?? (this.m_Groups = string.Join(", ", this.m_GroupNames.ToArray())); }
        }

        public bool IsSettingsViewMode
        {
            get
            {
                return this.m_IsSettingsMode;
            }
            set
            {
                if (this.m_IsSettingsMode == value)
                {
                    return;
                }

                this.m_IsSettingsMode = value;
                this.RaisePropertyChanged(() => this.IsSettingsViewMode);

                // Both commands depend on this flag, so their enabled state is re-evaluated on
                // every change.
                this.ShowSettingsCommand.RaiseCanExecuteChanged();
                this.ShowGeneralDetailsCommand.RaiseCanExecuteChanged();
            }
        }

        public string GroupsOrDescriptionString
        {
            get
            {
                // The result is cached once it is non-empty. If both the description and the
                // groups are empty, the string stays empty and is recomputed on every read.
                if (string.IsNullOrEmpty(this.m_GroupsOrDescription))
                {
                    if (string.IsNullOrEmpty(this.Description))
                    {
                        // Without a description, the group list is shown instead and
                        // IsGroupHintMode marks it as a hint.
                        this.m_GroupsOrDescription = this.Groups;
                        this.IsGroupHintMode = true;
                    }
                    else
                    {
                        this.m_GroupsOrDescription = this.Description;
                        this.IsGroupHintMode = false;
                    }
                }

                return this.m_GroupsOrDescription;
            }
        }

        public bool IsGroupHintMode
        {
            get
            {
                return this.m_IsGroupHintMode;
            }
            private set
            {
                if (this.m_IsGroupHintMode == value)
                {
                    return;
                }

                this.m_IsGroupHintMode = value;
                this.RaisePropertyChanged(() => this.IsGroupHintMode);
            }
        }

        public AutomationActionViewModel Action
        {
            get { return this.m_Action; }
        }

        public AutomationIndicatorViewModel Indicator
        {
            get { return this.m_Indicator; }
        }

        #endregion

        #region commands

        public DelegateCommand ShowSettingsCommand
        {
            get { return this.m_ShowSettingsCommand ?? (this.m_ShowSettingsCommand = new DelegateCommand(() => this.SetViewMode(true), this.CanShowSettings)); }
        }

        public DelegateCommand ApplySettingsCommand
        {
            get { return this.m_ApplySettingsCommand ?? (this.m_ApplySettingsCommand = new DelegateCommand(this.ApplySettingsChanges, this.CanApplySettingsChanges)); }
        }

        public DelegateCommand CancelSettingsCommand
        {
            get { return this.m_CancelSettingsCommand ?? (this.m_CancelSettingsCommand = new DelegateCommand(this.CancelSettingsChanges, this.CanCancelSettingsChanges)); }
        }

        public DelegateCommand ShowGeneralDetailsCommand
        {
            get { return this.m_ShowGeneralDetailsCommand ?? (this.m_ShowGeneralDetailsCommand = new DelegateCommand(() => this.SetViewMode(false), this.CanShowGeneralDetails)); }
        }

        #endregion

        #region method

        public override void Cleanup()
        {
            this.SequenceSettings.Cleanup();
            this.m_SequenceSettings = null;
        }

        public override void Initialize()
        {
            // Base initialization runs first; the indicator and the action are then appended to
            // the base's Indicators and Actions collections.
            base.Initialize();

            this.m_Indicator = new AutomationIndicatorViewModel();
            this.Indicators.Add(this.m_Indicator);

            this.m_Action = new AutomationActionViewModel(this.m_SequenceInfos.Id, this.m_SequenceInfos.Name, this.m_ClockService, this.m_AutomationWrapperService);
            this.Actions.Add(this.m_Action);
        }

        public void ApplyProperties(AutomationProperties properties)
        {
            // Pushes the properties to each automation action and indicator found in the
            // collections, then calls base.Initialize again.
            foreach (AutomationActionViewModel action in this.Actions.OfType<AutomationActionViewModel>())
            {
                action.ApplyProperties(properties);
            }

            foreach (AutomationIndicatorViewModel indicator in this.Indicators.OfType<AutomationIndicatorViewModel>())
            {
                indicator.ApplyProperties(properties);
            }

            base.Initialize();
        }

        private bool CanApplySettingsChanges()
        {
            return true;
        }

        private void ApplySettingsChanges()
        {
            this.SequenceSettings.SaveSelectedTrigger();
        }

        private bool CanCancelSettingsChanges()
        {
            return true;
        }

        private void CancelSettingsChanges()
        {
            this.SequenceSettings.CancelSelectedTriggerChanges();
        }

        private bool CanShowSettings()
        {
            // Settings can open only when a profile is loaded, that profile allows sequence
            // editing, and settings are not already shown.
            return this.ProfileService.CurrentProfile != null && this.ProfileService.CurrentProfile.IsSequenceEditionAllowed && !this.IsSettingsViewMode;
        }

        private bool CanShowGeneralDetails()
        {
            return this.IsSettingsViewMode;
        }

        protected override void ShowDetails()
        {
            EquipmentsViewModel equipmentsViewModel = ServiceLocator.Current.GetInstance<EquipmentsViewModel>();
            // Without the equipments view model or a current group there is no URL to build, so
            // the request is dropped without notice.
            if (equipmentsViewModel == null || equipmentsViewModel.CurrentGroup == null)
            {
                return;
            }

            string url = equipmentsViewModel.GetEquipmentDetailPageUrlForCurrentGroup(this.Id);
            // Navigates the main region to the relative detail URL for this sequence id within the
            // current group.
            this.NavigationService.SendNavigationRequest("MainRegion", new Uri(url, UriKind.Relative), false);
        }

        protected override DeviceCategory GetDeviceCategory()
        {
            return DeviceCategory.Automatism;
        }

        private void SetViewMode(bool isSettingsViewMode)
        {
            // The mode switch is deferred by 150 through ThreadingHelper at normal priority; the
            // IsSettingsViewMode setter then refreshes both commands.
            ThreadingHelper.ExecuteDelayedAction(150d, () => { this.IsSettingsViewMode = isSettingsViewMode; }, null, AsyncTaskPriority.Normal);
        }

        #endregion

        #region public method

        public override void UpdateCulture(CultureInfo culture)
        {
            base.UpdateCulture(culture);

            // Only an existing settings model is updated. The field is used instead of the
            // property, so a culture change does not create a settings model.
            if (this.m_SequenceSettings != null)
            {
                this.m_SequenceSettings.UpdateCulture(culture);
            }
        }

        #endregion
    }
}
