/*
 * Lets the user edit the schedule triggers of one sequence. It loads the sequence's triggers
 * through the automation wrapper, sorted by start date, and exposes the current trigger, its
 * display strings and dialogs for start date, start time, end date and recurrence type.
 * EditionMode drives the state: Creation works on NewTrigger, while Edit and Modification work on
 * SelectedTrigger, and marking a change while in Edit promotes the mode to Modification.
 * SaveSelectedTrigger sends the trigger back through AddTrigger. Schedule-change events from the
 * event aggregator reload the list, and Cleanup must run to detach those subscriptions and the
 * recursivity item handlers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.Inputs;
using Braroren.Domovea.Infrastructure.Events.Automation;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.Models.Automation;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Scheduling;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using TriggerException = Braroren.Open.Common.Scheduling.TriggerException;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    public class SequenceSettingsViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Maximum length of RecursivityLabel before truncation: a 60-character label shows its
        /// first 45 characters followed by "...".
        /// </summary>
        private const int ShortDescSize = 45;
        /// <summary>
        /// Cap on saved triggers per sequence, checked by AddNewTrigger against Triggers.Count in
        /// Creation and Edit modes.
        /// </summary>
        private const int MaxTriggerNumber = 20;

        /// <summary>
        /// Sequence whose triggers are read, added and removed through the automation wrapper.
        /// </summary>
        private readonly int m_SequenceId;
        private readonly List<RecursivityItemViewModel> m_RecursivityItems = new List<RecursivityItemViewModel>();

        private TriggerViewModel m_SelectedTrigger;
        /// <summary>
        /// Id of the last dialog opened by this view model, kept so later steps can close it.
        /// Guid.Empty means none has been opened, and SetSelectedTrigger skips the close in that
        /// case.
        /// </summary>
        private Guid m_DialogId = Guid.Empty;
        private IAutomationWrapperService m_AutomationWrapper;
        private List<TriggerViewModel> m_Triggers;
        private RecursivityItemViewModel m_SelectedRecursivityType;
        private bool m_IsTriggerModified;
        /// <summary>
        /// Trigger being built in Creation mode. It has no scheduled data until CreateTrigger
        /// assigns its Infos.
        /// </summary>
        private TriggerViewModel m_NewTrigger;
        private DelegateCommand m_RemoveSelectedTriggerCommand;
        private DelegateCommand m_OpenRecursivityTypeViewerCommand;
        private DelegateCommand m_OpenTriggerViewerCommand;
        private DelegateCommand m_SetStartDateCommand;
        private DelegateCommand m_SetStartTimeCommand;
        private DelegateCommand m_SetEndDateCommand;
        private DelegateCommand m_AddNewTriggerCommand;
        private DelegateCommand<TriggerViewModel> m_SelectTriggerCommand;
        private readonly IClockService m_ClockService;

        public SequenceSettingsViewModel(int sequenceId, IClockService clockService)
        {
            m_SequenceId = sequenceId;
            m_ClockService = clockService;
            // Placeholder with null scheduled data, so CurrentTrigger is never null in Creation
            // mode before InitNewTrigger runs.
            m_NewTrigger = new TriggerViewModel(null, m_ClockService);

            m_RecursivityItems = new List<RecursivityItemViewModel>();
            foreach (RecursivityType value in Enum.GetValues(typeof(RecursivityType)))
            {
                // Custom gets its own view model type, and every item starts with a step of 1.
                var item = value == RecursivityType.Custom ? new CustomRecursivityViewModel(1) : new RecursivityItemViewModel(value, 1);
                // Both handlers stay attached until Cleanup removes them.
                item.SelectionChanged += OnRecursivityTypeSelectionChanged;
                item.SelectionValidated += OnRecursivityTypeSelectionValidated;
                m_RecursivityItems.Add(item);
            }

            // Loads the triggers and either selects the first one or enters Creation mode, so the
            // service locator must already provide the automation wrapper at construction.
            RefreshTriggerList();

            // Handlers run on the UI thread because they rebuild the list and raise property
            // changes for bound values.
            EventAggregator.GetEvent<AutomationSchedulationDefinitionsChangedEvent>().Subscribe(OnAutomationSchedulationDefinitionsChangedEvent, ThreadOption.UIThread);
            EventAggregator.GetEvent<AutomationScheduledInstancesChangedEvent>().Subscribe(OnAutomationScheduledInstancesChangedEvent, ThreadOption.UIThread);
        }

        #region Properties

        public bool IsCancelEnabled
        {
            // Cancel is offered only once an existing trigger has unsaved changes.
            get { return EditionMode == EditionMode.Modification; }
        }

        public string TriggerLabel
        {
            // Outside Creation mode this reads SelectedTrigger, so it relies on a trigger being
            // selected whenever the mode is Edit or Modification.
            get { return EditionMode == EditionMode.Creation ? SequencesResources.TriggerEditionAdd : SelectedTrigger.ShortDescription; }
        }

        public EditionMode EditionMode { get; set; }

        public IAutomationWrapperService AutomationWrapper
        {
            // Resolved from the service locator on first access and then reused.
            get { return m_AutomationWrapper ?? (m_AutomationWrapper = ServiceLocator.Current.GetInstance<IAutomationWrapperService>()); }
        }


        public List<TriggerViewModel> Triggers
        {
            // Loaded on first read. RefreshTriggerList sets the field to null to force a reload
            // from the wrapper.
            get { return m_Triggers ?? (m_Triggers = GetTriggerList()); }
        }

        public TriggerViewModel CurrentTrigger
        {
            get
            {
                // Creation works on the unsaved NewTrigger, and both Edit and Modification work on
                // the chosen saved trigger.
                return EditionMode == EditionMode.Creation ? NewTrigger : SelectedTrigger;
            }
        }

        public TriggerViewModel NewTrigger
        {
            get { return m_NewTrigger; }
            set { m_NewTrigger = value; }
        }

        public TriggerViewModel SelectedTrigger
        {
            get { return m_SelectedTrigger; }
            // The setter never assigns the field directly. CheckNewTriggerSelection may first ask
            // for confirmation, so the selection can change later, or not at all.
            set
            {
                // Only change the selected item if no save of current item is engaged
                CheckNewTriggerSelection(value);
            }
        }

        #region Start date
        
        public DateSetterViewModel StartDateSetterManager { get; set; }

        public TriggerStartTimeSetterViewModel StartTimeSetterManager { get; set; }
        
        public TriggerEndDateViewModel EndDateSetterManager { get; set; }

        public string StartDateString
        {
            get { return CurrentTrigger.StartDateString; }
        }

        public string StartTimeString
        {
            get { return CurrentTrigger.StartTimeString; }
        }

        public bool IsEndDateVisible
        {
            get { return SelectedRecursivityType.Type != RecursivityType.OneShot; }
        }

        #endregion Start date

        #region End date

        public string EndDateString
        {
            get { return CurrentTrigger.EndDateString; }
        }

        #endregion End date

        #region Recursivity Type

        public string RecursivityLabel
        {
            get
            {
                if (SelectedRecursivityType == null) return string.Empty;
                // Example: with a 50-character label this returns the first 45 characters plus
                // "...", and a 30-character label is returned unchanged.
                return SelectedRecursivityType.CustomLabel.Length > ShortDescSize ? string.Format("{0}...", SelectedRecursivityType.CustomLabel.Substring(0, ShortDescSize)) : SelectedRecursivityType.CustomLabel;
            }
        }

        public List<RecursivityItemViewModel> RecursivityItems
        {
            get { return m_RecursivityItems; }
        }

        public RecursivityItemViewModel SelectedRecursivityType
        {
            get { return m_SelectedRecursivityType; }
            set
            {
                // The check skips notifications and resets when the same item is assigned again.
                if (m_SelectedRecursivityType != value)
                {
                    m_SelectedRecursivityType = value;

                    // Unselect other type
                    foreach (var item in RecursivityItems.Where(item => m_SelectedRecursivityType != item))
                    {
                        item.Reset();
                    }

                    RaisePropertyChanged(() => SelectedRecursivityType);
                }
            }
        }

        #endregion Recursivity Type

        public bool IsTriggerModified
        {
            get { return m_IsTriggerModified; }
            set
            {
                if (m_IsTriggerModified != value)
                {
                    m_IsTriggerModified = value;
                    // Only Edit is promoted. Creation stays Creation, and clearing the flag never
                    // demotes Modification back to Edit.
                    if (m_IsTriggerModified && EditionMode == EditionMode.Edit)
                        EditionMode = EditionMode.Modification;

                    RaisePropertyChanged(() => IsTriggerModified);
                    // IsCancelEnabled depends on EditionMode, which may just have changed, so it
                    // is notified together with the flag.
                    RaisePropertyChanged(() => IsCancelEnabled);
                }
            }
        }

        public bool CanModifyTrigger
        {
            get { return CurrentTrigger.CanBeModified; }
        }

        public bool CompatibilityWarningDisplayed
        {
            // Inverse of CanModifyTrigger, used to show the compatibility warning when the current
            // trigger cannot be edited.
            get { return !CurrentTrigger.CanBeModified; }
        }

        #endregion Properties

        #region Commands

        public DelegateCommand SetStartDateCommand
        {
            // Commands are created lazily. Every can-execute check returns true except the one for
            // removal.
            get { return m_SetStartDateCommand ?? (m_SetStartDateCommand = new DelegateCommand(SetStartDate, CanSetStartDate)); }
        }

        public DelegateCommand SetStartTimeCommand
        {
            get { return m_SetStartTimeCommand ?? (m_SetStartTimeCommand = new DelegateCommand(SetStartTime, CanSetStartTime)); }
        }

        public DelegateCommand SetEndDateCommand
        {
            get { return m_SetEndDateCommand ?? (m_SetEndDateCommand = new DelegateCommand(SetEndDate, CanSetEndDate)); }
        }

        public DelegateCommand OpenRecursivityTypeViewerCommand
        {
            get { return m_OpenRecursivityTypeViewerCommand ?? (m_OpenRecursivityTypeViewerCommand = new DelegateCommand(OpenRecursivityTypeViewer, CanOpenRecursivityTypeViewer)); }
        }

        public DelegateCommand OpenTriggerViewerCommand
        {
            get { return m_OpenTriggerViewerCommand ?? (m_OpenTriggerViewerCommand = new DelegateCommand(OpenTriggerViewer, CanOpenTriggerViewer)); }
        }

        public DelegateCommand RemoveSelectedTriggerCommand
        {
            get { return m_RemoveSelectedTriggerCommand ?? (m_RemoveSelectedTriggerCommand = new DelegateCommand(RemoveSelectedTrigger, CanRemoveSelectedTrigger)); }
        }

        public DelegateCommand AddNewTriggerCommand
        {
            get { return m_AddNewTriggerCommand ?? (m_AddNewTriggerCommand = new DelegateCommand(AddNewTrigger, CanAddNewTrigger)); }
        }

        public DelegateCommand<TriggerViewModel> SelectTriggerCommand
        {
            // Goes through the SelectedTrigger setter, so switching triggers from the view still
            // triggers the unsaved-changes confirmation.
            get { return m_SelectTriggerCommand ?? (m_SelectTriggerCommand = new DelegateCommand<TriggerViewModel>(trigger => SelectedTrigger = trigger)); }
        }

        #endregion Commands

        /// <summary>
        /// Detaches the recursivity item handlers, empties the item list and unsubscribes both
        /// aggregator events that the constructor subscribed.
        /// </summary>
        public override void Cleanup()
        {
            foreach (var item in RecursivityItems)
            {
                item.SelectionChanged -= OnRecursivityTypeSelectionChanged;
                item.SelectionValidated -= OnRecursivityTypeSelectionValidated;
            }
            RecursivityItems.Clear();

            EventAggregator.GetEvent<AutomationSchedulationDefinitionsChangedEvent>().Unsubscribe(OnAutomationSchedulationDefinitionsChangedEvent);
            EventAggregator.GetEvent<AutomationScheduledInstancesChangedEvent>().Unsubscribe(OnAutomationScheduledInstancesChangedEvent);
        }

        #region Private methods


        /// <summary>
        /// With unsaved changes (Modification), the user confirms first. OK applies the new
        /// selection and discards the edits, while Cancel only closes the last opened dialog and
        /// keeps the current trigger.
        /// </summary>
        private void CheckNewTriggerSelection(TriggerViewModel trigger)
        {
            // A trigger is currently edited
            if (EditionMode == EditionMode.Modification)
            {
                DialogBoxService.ShowOkCancel(string.Empty, SequencesResources.SwitchTriggerEditionPopup, result =>
                    {
                        if (result == CustomDialogResult.Ok)
                        {
                            SetSelectedTrigger(trigger);
                        }
                        else
                        {
                            DialogBoxService.CloseDialogByModuleViewModelId(m_DialogId, false, CustomDialogResult.Cancel);
                        }
                    });
            }
            else
            {
                SetSelectedTrigger(trigger);
            }
        }

        /// <summary>
        /// A non-null trigger puts the view model in Edit mode. A null trigger leaves the mode for
        /// InitialiseTriggerData to set to Creation.
        /// </summary>
        private void SetSelectedTrigger(TriggerViewModel trigger)
        {
            m_SelectedTrigger = trigger;

            if (m_SelectedTrigger != null)
                EditionMode = EditionMode.Edit;

            // Closes whichever dialog was last opened, such as the trigger chooser, once the
            // selection is applied.
            if (m_DialogId != Guid.Empty)
            {
                DialogBoxService.CloseDialogByModuleViewModelId(m_DialogId, false, CustomDialogResult.Cancel);
            }
            // Must run before the SelectedTrigger notification so that the recursivity state and
            // flags already match the new trigger.
            InitialiseTriggerData();

            RaisePropertyChanged(() => SelectedTrigger);
        }

        // Called when a new item is selected or when changes are canceled
        private void InitialiseTriggerData()
        {
            // Both branches are chosen by SelectedTrigger alone. A saved trigger is reloaded with
            // Refresh and shown unmodified, while no trigger means creation starts with the
            // OneShot type.
            if (SelectedTrigger != null)
            {
                EditionMode = EditionMode.Edit;
                SelectedTrigger.Refresh();
                foreach (var item in RecursivityItems)
                {
                    // Matches the item by the trigger's stored recursivity type, marks it selected
                    // and resets every other item.
                    if (item.Type == SelectedTrigger.RecursivityType)
                    {
                        SelectedRecursivityType = item;
                        item.IsSelected = true;
                    }
                    else item.Reset();
                }
                // Copies the trigger's own recursivity settings into the matched item so the
                // chooser starts from the saved values.
                if (m_SelectedRecursivityType != null)
                    m_SelectedRecursivityType.UpdateRecusivityParameters(SelectedTrigger);
                RaisePropertyChanged(() => SelectedRecursivityType);
                // EditionMode was already set to Edit above, so clearing the flag here leaves the
                // mode at Edit.
                IsTriggerModified = false;
            }
            else
            {
                EditionMode = EditionMode.Creation;
                SelectedRecursivityType = RecursivityItems.Where(i => i.Type == RecursivityType.OneShot).ToList().FirstOrDefault();
                // In Creation mode setting the flag does not promote the mode, and it keeps cancel
                // disabled.
                IsTriggerModified = true;
            }

            RefreshDisplayedProperties();

            // Removal is possible only when a saved trigger is selected, which has just changed.
            RemoveSelectedTriggerCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Notifies every value derived from CurrentTrigger or EditionMode, since both may have
        /// changed together.
        /// </summary>
        private void RefreshDisplayedProperties()
        {
            RaisePropertyChanged(() => TriggerLabel);
            RaisePropertyChanged(() => StartDateString);
            RaisePropertyChanged(() => StartTimeString);
            RaisePropertyChanged(() => IsEndDateVisible);
            RaisePropertyChanged(() => EndDateString);
            RaisePropertyChanged(() => SelectedRecursivityType);
            RaisePropertyChanged(() => RecursivityLabel);
            RaisePropertyChanged(() => IsTriggerModified);
            RaisePropertyChanged(() => IsCancelEnabled);
            RaisePropertyChanged(() => CanModifyTrigger);
            RaisePropertyChanged(() => CompatibilityWarningDisplayed);
        }

        /// <summary>
        /// Reloads the triggers from the wrapper and selects the earliest one, or enters Creation
        /// mode when there are none.
        /// </summary>
        private void RefreshTriggerList()
        {
            // Clearing the flag and forcing Edit before assigning SelectedTrigger means
            // CheckNewTriggerSelection never prompts here, so any unsaved edits are dropped
            // silently.
            IsTriggerModified = false;
            m_Triggers = null;
            EditionMode = EditionMode.Edit;
            if (Triggers.Count > 0)
            {
                SelectedTrigger = Triggers.First();
            }
            else
            {
                EditionMode = EditionMode.Creation;
                SelectedTrigger = null;
            }
        }

        private List<TriggerViewModel> GetTriggerList()
        {
            var triggers = new List<TriggerViewModel>();
            // A null result from the wrapper yields an empty list.
            var scheduledTriggers = AutomationWrapper.GetTriggersFromSequenceId(m_SequenceId);
            if (scheduledTriggers != null)
            {
                triggers.AddRange(scheduledTriggers.Select(t => new TriggerViewModel(t, m_ClockService)));
            }

            // Sorted by ascending start date, so Triggers.First() in RefreshTriggerList is the
            // earliest trigger.
            triggers.Sort((a, b) => a.StartDate.CompareTo(b.StartDate));
            return triggers;
        }

        public bool CanRemoveSelectedTrigger()
        {
            return SelectedTrigger != null;
        }
        #endregion Private methods

        #region Commands

        #region Set start DateTime

        public bool CanSetStartDate()
        {
            return true;
        }

        public void SetStartDate()
        {
            // An end date whose short date string equals that of DateTime.MaxValue is treated as
            // "no end date".
            if (CurrentTrigger.EndDate.ToShortDateString() == DateTime.MaxValue.ToShortDateString())
            {
                // Permit to select any futur date if no end to recursivity is set
                StartDateSetterManager = new DateSetterViewModel(CurrentTrigger.StartDate, DateSelectionMode.AnyFutureDate, m_ClockService.CurrentTime.Date);
            }
            else
            {
                // If ending date selected, permit only past/future date between two dates
                StartDateSetterManager = new DateSetterViewModel(CurrentTrigger.StartDate, DateSelectionMode.BetweenDates, m_ClockService.CurrentTime.Date, CurrentTrigger.EndDate);
            }

            // The returned id is kept so that a later selection change can close this dialog. When
            // the dialog closes, the chosen date is applied unless it was canceled.
            m_DialogId = DialogBoxService.ShowDialog("DateSetterView", DialogType.CloseOnly, SequencesResources.TriggerEditionStartDate, StartDateSetterManager, () =>
                    {
                        if (!StartDateSetterManager.IsCanceled)
                        {
                            // Dates are compared as short date strings, so only a change of day
                            // marks the trigger as modified.
                            if (CurrentTrigger.StartDate.ToShortDateString() != StartDateSetterManager.TemporaryDate.ToShortDateString())
                            {
                                IsTriggerModified = true;
                                CurrentTrigger.StartDate = StartDateSetterManager.TemporaryDate;
                                RaisePropertyChanged(() => StartDateString);
                            }
                        }
                    });
        }

        #endregion Set start DateTime

        #region Set recurrence start resulting time

        public bool CanSetStartTime()
        {
            return true;
        }

        public void SetStartTime()
        {
            var offsetFromStart = TimeSpan.Zero;
            // Example: for a one-shot trigger starting today at 14:30:10, the earliest allowed
            // time is 14:31:10. For any other mode or day, the offset stays zero.
            if (m_SelectedRecursivityType.RecursivityMode == RecursivityMode.OneShot)
            {
                // If recursivity is oneshot and day selected for running is today, we can't select passed hour, minimum is 1 minute offset in future.
                if (CurrentTrigger.StartDate.Date.Equals(m_ClockService.CurrentTime.Date))
                {
                    offsetFromStart = m_ClockService.CurrentTime.TimeOfDay.Add(TimeSpan.FromMinutes(1));
                }
            }

            // The setter starts from the trigger's current ephemeris mode, fixed time and offsets.
            StartTimeSetterManager = new TriggerStartTimeSetterViewModel(CurrentTrigger.EphemerisMode, CurrentTrigger.FixedTime, CurrentTrigger.HoursOffset, CurrentTrigger.MinutesOffset, offsetFromStart, m_ClockService);
            m_DialogId = DialogBoxService.ShowDialog("TriggerStartTimePopUpSetterView", DialogType.CloseOnly, SequencesResources.TriggerEditionStartTime, StartTimeSetterManager, () =>
                {
                    // Nothing is copied unless the dialog was confirmed and its values actually
                    // changed.
                    if (!StartTimeSetterManager.IsCanceled && StartTimeSetterManager.IsChanged)
                    {
                        CurrentTrigger.EphemerisMode = StartTimeSetterManager.SelectedEphemerisMode;
                        // Without an ephemeris, only the fixed time is taken. Otherwise only the
                        // hour and minute offsets are copied, and FixedTime keeps its previous
                        // value.
                        if (CurrentTrigger.EphemerisMode == EphemerisMode.NoEphemeride)
                        {
                            CurrentTrigger.FixedTime = StartTimeSetterManager.FixedTime;
                        }
                        else
                        {
                            // Update offset depending on ephemeris type
                            CurrentTrigger.HoursOffset = StartTimeSetterManager.HoursOffset;
                            CurrentTrigger.MinutesOffset = StartTimeSetterManager.MinutesOffset;
                        }
                        IsTriggerModified = true;
                        RaisePropertyChanged(() => StartTimeString);
                    }
                });
        }

        #endregion Set recurrence start resulting time

        #region Set end DateTime

        public bool CanSetEndDate()
        {
            return true;
        }

        public void SetEndDate()
        {
            // The first argument is true when the trigger currently has no end date, using the
            // same MaxValue test as SetStartDate.
            EndDateSetterManager = new TriggerEndDateViewModel(CurrentTrigger.EndDate.ToShortDateString() == DateTime.MaxValue.ToShortDateString(), CurrentTrigger.EndDate, CurrentTrigger.StartDate);
            m_DialogId = DialogBoxService.ShowDialog("TriggerEndDateSetterView", DialogType.CloseOnly, SequencesResources.TriggerEditionEndDate, EndDateSetterManager, () =>
                {
                    if (!EndDateSetterManager.IsCanceled)
                    {
                        // Choosing "no end date" stores DateTime.MaxValue, and only when the
                        // trigger does not already hold it.
                        if (EndDateSetterManager.NoEndDate && CurrentTrigger.EndDate != DateTime.MaxValue)
                        {
                            CurrentTrigger.EndDate = DateTime.MaxValue;
                            IsTriggerModified = true;
                            RaisePropertyChanged(() => EndDateString);
                        }
                        if (!EndDateSetterManager.NoEndDate)
                        {
                            // An explicit end date comes from the nested date setter and is
                            // applied only when the day differs.
                            if (CurrentTrigger.EndDate.ToShortDateString() != EndDateSetterManager.EndDateSetterManager.TemporaryDate.ToShortDateString())
                            {
                                CurrentTrigger.EndDate = EndDateSetterManager.EndDateSetterManager.TemporaryDate;
                                IsTriggerModified = true;
                                RaisePropertyChanged(() => EndDateString);
                            }
                        }
                    }
                });
        }

        #endregion Set end DateTime

        #region Open recurrency type

        public bool CanOpenRecursivityTypeViewer()
        {
            return true;
        }

        public void OpenRecursivityTypeViewer()
        {
            // The view model itself is the dialog content. The close callback does nothing because
            // the choice arrives through OnRecursivityTypeSelectionValidated.
            m_DialogId = DialogBoxService.ShowDialog("ChooseRecursivityTypeView", DialogType.CloseOnly, string.Empty, this, () => { });
        }

        #endregion Open recurrency type

        #region Open trigger list

        public bool CanOpenTriggerViewer()
        {
            return true;
        }

        public void OpenTriggerViewer()
        {
            // The dialog id is kept so SetSelectedTrigger or AddNewTrigger can close this chooser
            // after a pick.
            m_DialogId = DialogBoxService.ShowDialog("ChooseTriggerView", DialogType.CloseOnly, string.Empty, this, () => { });
        }

        #endregion Open trigger list

        #region Delete trigger

        public void RemoveSelectedTrigger()
        {
            // The profile setting decides whether removal is confirmed. Both paths delete
            // SelectedTrigger.Infos from the sequence and then reload the list.
            if (ServiceLocator.Current.GetInstance<IProfileWrapperService>().CurrentProfile.IsConfirmationsEnabled)
            {
                DialogBoxService.ShowOkCancel(string.Empty, SequencesResources.SequenceTriggerRemoveConfirmation, result =>
                {
                    if (result == CustomDialogResult.Ok)
                    {
                        AutomationWrapper.RemoveTrigger(SelectedTrigger.Infos, m_SequenceId);
                        RefreshTriggerList();
                    }
                });
            }
            else
            {
                AutomationWrapper.RemoveTrigger(SelectedTrigger.Infos, m_SequenceId);
                RefreshTriggerList();
            }
        }

        #endregion

        #region Add trigger

        public bool CanAddNewTrigger()
        {
            return true;
        }

        public void AddNewTrigger()
        {
            // With unsaved changes, the user confirms first, and OK reloads the edited trigger
            // before switching to creation. Otherwise a new trigger is started unless the saved
            // count has reached MaxTriggerNumber.
            switch (EditionMode)
            {
                case EditionMode.Modification:
                    DialogBoxService.ShowOkCancel(string.Empty, SequencesResources.SwitchTriggerEditionPopup, result =>
                    {
                        if (result == CustomDialogResult.Ok)
                        {
                            SelectedTrigger.Refresh();
                            InitNewTrigger();
                        }
                    });
                    break;
                case EditionMode.Creation:
                case EditionMode.Edit:
                    if (Triggers.Count < MaxTriggerNumber)
                    {
                        InitNewTrigger();
                    }
                    else
                    {
                        DialogBoxService.ShowInformation(SequencesResources.TriggerEditionAdd, String.Format(SequencesResources.MaxSequenceTriggers, MaxTriggerNumber), null);
                    }
                    break;
            }
            // The last opened dialog, typically the trigger chooser, is closed in every mode after
            // the switch.
            DialogBoxService.CloseDialogById(m_DialogId, false);
        }

        /// <summary>
        /// The mode is set to Creation before clearing SelectedTrigger, so the setter does not
        /// prompt and InitialiseTriggerData takes its creation branch.
        /// </summary>
        private void InitNewTrigger()
        {
            EditionMode = EditionMode.Creation;
            m_NewTrigger = new TriggerViewModel(null, m_ClockService);
            SelectedTrigger = null;
        }

        #endregion Add trigger

        #region Save changes

        /// <summary>
        /// Only Creation and Modification save anything. For weekly types the day list is replaced
        /// by the start date's weekday: a trigger starting on a Tuesday is saved with days
        /// [Tuesday].
        /// </summary>
        public void SaveSelectedTrigger()
        {
            if (EditionMode != EditionMode.Edit)
            {
                if (SelectedRecursivityType.Type == RecursivityType.Weekly || SelectedRecursivityType.Type == RecursivityType.EveryNWeeks)
                {
                    // Always add first day of week
                    SelectedRecursivityType.DaysOfWeek = new List<DayOfWeek> { CurrentTrigger.StartDate.DayOfWeek };
                }
            }

            // Edit has no case, so an unmodified saved trigger is not resent.
            switch (EditionMode)
            {
                case EditionMode.Creation:
                    CreateTrigger();
                    break;
                case EditionMode.Modification:
                    UpdateTrigger();
                    break;
            }
        }

        private void CreateTrigger()
        {
            // Builds the scheduled trigger with an empty id and fixed defaults for rank, time
            // span, counters and component. The arguments are positional, so their order must
            // match the ScheduledTrigger constructor.
            NewTrigger.Infos = new ScheduledTrigger(Guid.Empty, NewTrigger.FullStartDate, NewTrigger.EndDate,
                NewTrigger.EphemerideMode, SelectedRecursivityType.RecursivityMode, SelectedRecursivityType.RecursivityStep,
                RankDay.First, TimeSpan.Zero, 0, false,
                DateTimeComponent.Day, SelectedRecursivityType.DaysOfWeek,
                NewTrigger.HoursOffset, NewTrigger.MinutesOffset, 0, new List<TriggerException>());
            // The trigger list is not reloaded here. RefreshTriggerList runs from the
            // schedule-change event handlers.
            AutomationWrapper.AddTrigger(NewTrigger.Infos, m_SequenceId);
        }

        private void UpdateTrigger()
        {
            // Mutates the existing Infos in place, forces it to activated, and resends it through
            // the same AddTrigger call that creation uses.
            SelectedTrigger.Infos.Activated = true;
            SelectedTrigger.Infos.BeginDate = SelectedTrigger.FullStartDate;
            SelectedTrigger.Infos.EndDate = SelectedTrigger.EndDate;
            SelectedTrigger.Infos.EphemerideMode = SelectedTrigger.EphemerideMode;
            SelectedTrigger.Infos.Recursivity = SelectedRecursivityType.RecursivityMode;
            SelectedTrigger.Infos.Step = SelectedRecursivityType.RecursivityStep;
            SelectedTrigger.Infos.DaysOfWeek = SelectedRecursivityType.DaysOfWeek;
            SelectedTrigger.Infos.HourOffset = SelectedTrigger.HoursOffset;
            SelectedTrigger.Infos.MinuteOffset = SelectedTrigger.MinutesOffset;
            AutomationWrapper.AddTrigger(SelectedTrigger.Infos, m_SequenceId);
        }

        #endregion Save changes

        #region Cancel recurrence modifications

        /// <summary>
        /// Reloading discards the edits. In Creation mode this resets the recursivity choice to
        /// OneShot but keeps the same NewTrigger object.
        /// </summary>
        public void CancelSelectedTriggerChanges()
        {
            InitialiseTriggerData();
        }

        #endregion Cancel recurrence modifications

        #region Update culture

        /// <summary>
        /// The culture argument is not read. Re-raising the text properties makes the bindings
        /// format them again in the new culture.
        /// </summary>
        public void UpdateCulture(CultureInfo cultureInfo)
        {
            RaisePropertyChanged(() => StartDateString);
            RaisePropertyChanged(() => StartTimeString);
            RaisePropertyChanged(() => RecursivityLabel);
            RaisePropertyChanged(() => EndDateString);
            RaisePropertyChanged(() => TriggerLabel);
        }

        #endregion Update culture

        #endregion Commands

        #region Event handlers

        /// <summary>
        /// Closes the recursivity dialog first. Unless it was canceled, the chosen item becomes the
        /// selection, and in Edit mode the code compares it with the saved trigger to decide
        /// whether it counts as a modification.
        /// </summary>
        private void OnRecursivityTypeSelectionValidated(object sender, EventArgs e)
        {
            DialogBoxService.CloseDialogByModuleViewModelId(m_DialogId, false, CustomDialogResult.Cancel);
            var recursivityTypeSelected = (RecursivityItemViewModel)sender;
            if (!recursivityTypeSelected.IsCanceled)
            {
                if (EditionMode == EditionMode.Edit)
                {
                    // Check if recursivity type changed or step changed
                    if (SelectedRecursivityType.Type != recursivityTypeSelected.Type ||
                        SelectedTrigger.Infos.Step != recursivityTypeSelected.RecursivityStep)
                    {
                        IsTriggerModified = true;
                    }
                    // If custom recursivity, check all days
                    if (recursivityTypeSelected.Type == RecursivityType.Custom)
                    {
                        // Example: saved [Monday, Wednesday] and chosen [Monday, Friday] have the
                        // same count, but Wednesday is missing, so the trigger is marked modified.
                        if (SelectedTrigger.Infos.DaysOfWeek.Count != recursivityTypeSelected.DaysOfWeek.Count)
                        {
                            IsTriggerModified = true;
                        }
                        else
                        {
                            // Check if all days are in the list
                            foreach (var day in SelectedTrigger.Infos.DaysOfWeek)
                            {
                                if (!recursivityTypeSelected.DaysOfWeek.Contains(day))
                                {
                                    IsTriggerModified = true;
                                }
                            }
                        }
                    }
                }
                // Assigning the item resets every other item through the SelectedRecursivityType
                // setter.
                SelectedRecursivityType = recursivityTypeSelected;
                SelectedRecursivityType.IsSelected = true;
                RaisePropertyChanged(() => RecursivityLabel);
                RaisePropertyChanged(() => IsEndDateVisible);
            }
        }

        private void OnRecursivityTypeSelectionChanged(object sender, EventArgs e)
        {
            // Any item whose type differs from the current selection is unticked immediately, so
            // the selection only moves through validation.
            var recursivityTypeSelected = (RecursivityItemViewModel)sender;

            if (SelectedRecursivityType.Type != recursivityTypeSelected.Type)
            {
                // Makes sure only one recursivity type is selected
                recursivityTypeSelected.IsSelected = false;
            }
        }

        /// <summary>
        /// Any change to schedule definitions reloads the list and reselects the earliest trigger,
        /// dropping unsaved edits without a prompt.
        /// </summary>
        public void OnAutomationSchedulationDefinitionsChangedEvent(List<SchedulationDefinitionOperation> definitions)
        {
            RefreshTriggerList();
        }

        /// <summary>
        /// Changes to scheduled instances are handled the same way: the event's list is ignored,
        /// and the trigger list is fully reloaded.
        /// </summary>
        public void OnAutomationScheduledInstancesChangedEvent(List<Instance> definitions)
        {
            RefreshTriggerList();
        }
        #endregion Event handlers
    }
}
