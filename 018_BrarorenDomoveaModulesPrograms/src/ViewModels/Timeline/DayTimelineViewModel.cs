/*
 * Shows the programmed steps of one day on a 24-slot hour timeline and lets the user move between
 * days, edit steps and switch the day between activated and derogated. Setting CurrentDate
 * rewrites the navigation URI and starts an asynchronous load. The load callback builds step view
 * models on the UI thread, marks which hours hold steps and makes an initial selection. The
 * SelectedHour and SelectedStep setters keep each other in step. IsBusy blocks a new load while
 * one is pending and gates the edit and derogation commands. Cleanup(true) removes the event
 * subscriptions made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Connexion;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Events.Session;
using Braroren.Domovea.Infrastructure.Events.TimeProgrammation;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Programs.Converters;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using System.Linq.Expressions;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline
{
    public class DayTimelineViewModel : BrarorenViewModelBase
    {
        #region PRIVATE FIELDS

        /// <summary>
        /// Backing field for IsDisplayingParameters; SilentlyHideParameters resets it without going
        /// through the setter.
        /// </summary>
        private bool m_IsDisplayingParameters;

        private HourProgrammationItemViewModel m_SelectedStep;

        private TimelineHourItemViewModel m_SelectedHour;

        private DateTime m_CurrentDate;

        private bool m_IsInEditMode;

        /// <summary>
        /// Last day loaded by the service; IsDerogate and ToggleDerogateString are derived from its
        /// State.
        /// </summary>
        private DayProgrammationItem m_CurrentDayProgrammationItem;

        /// <summary>
        /// Id of the open contextual dialog, or null while no dialog is shown; it is used to close
        /// that dialog by id.
        /// </summary>
        protected Guid? DisplaySettingsPopUpKey;

        private DelegateCommand m_PreviousDayCommand;

        private DelegateCommand m_NextDayCommand;

        private DelegateCommand m_ShowProgramCalendarCommand;

        private DelegateCommand m_ToggleEditModeCommand;

        private DelegateCommand m_ToggleDerogateModeCommand;

        private DelegateCommand m_NavigateToSequencesCommand;

        private readonly ITimeProgrammationWrapperService m_TimeProgrammationWrapperService;

        private readonly IDeviceWrapperService m_DeviceWrapperService;

        private readonly IClockService m_ClockService;

        #endregion

        #region CONSTRUCTORS

        public DayTimelineViewModel(ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
        {
            // All three services are required, so a null argument fails construction before any
            // event subscription is made.
            ThrowHelper.TryIfNullThrowArgumentNullException(timeProgrammationWrapperService, "timeProgrammationWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(deviceWrapperService, "deviceWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

            m_TimeProgrammationWrapperService = timeProgrammationWrapperService;
            m_DeviceWrapperService = deviceWrapperService;
            m_ClockService = clockService;

            Steps = new ExtendedObservableCollection<HourProgrammationItemViewModel>();
            Hours = new ObservableCollection<TimelineHourItemViewModel>();
            // Builds one slot per hour of the day, from index 0 (00:00) to 23 (23:00); for
            // example, index 13 gives a slot whose Time is 13:00.
            for (int hourIndex = 0; hourIndex < 24; hourIndex++)
            {
                Hours.Add(new TimelineHourItemViewModel(this, new TimeSpan(0, hourIndex, 0, 0), m_ClockService));
            }

            // Without a ThreadOption, Prism delivers this event on the publisher's thread, unlike
            // the UI-thread subscriptions below.
            EventAggregator.GetEvent<StepUpdatedEvent>().Subscribe(OnStepUpdatedEvent);
            EventAggregator.GetEvent<ConfigurationChangedEvent>().Subscribe(OnConfigurationChangedEvent, ThreadOption.UIThread);

            EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
            EventAggregator.GetEvent<CleanResourcesRequestEvent>().Subscribe(OnCleanResourcesRequestEvent, ThreadOption.UIThread);
            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(OnUserConnexionStateChangedEvent, ThreadOption.UIThread);
        }

        #endregion

        #region PUBLIC PROPERTIES

        public bool IsDisplayingParameters
        {
            get { return m_IsDisplayingParameters; }
            set
            {
                if (m_IsDisplayingParameters == value)
                    return;

                m_IsDisplayingParameters = value;
                RaisePropertyChanged(() => IsDisplayingParameters);

                // The change is raised before the dialog is opened or closed, so bindings already
                // show the new value when the dialog appears.
                OnIsDisplayingParametersChanged(value);
            }
        }

        public ExtendedObservableCollection<HourProgrammationItemViewModel> Steps { get; private set; }

        public ObservableCollection<TimelineHourItemViewModel> Hours { get; private set; }

        public DayProgrammationItem CurrentDayProgrammationItemInfos
        {
            get { return m_CurrentDayProgrammationItem; }
            private set
            {
                if (m_CurrentDayProgrammationItem == value)
                    return;

                m_CurrentDayProgrammationItem = value;
                // IsDerogate and ToggleDerogateString are computed from this item, so they are
                // raised with it.
                RaisePropertyChanged(() => CurrentDayProgrammationItemInfos);
                RaisePropertyChanged(() => IsDerogate);
                RaisePropertyChanged(() => ToggleDerogateString);
            }
        }

        public bool HasItems
        {
            // Reports items while a load is pending even when Steps is empty, which keeps the edit
            // command enabled during loading; once idle with 0 steps it is false.
            get { return IsBusy || Steps.Count > 0; }
        }

        public bool IsInEditMode
        {
            get { return m_IsInEditMode; }
            set
            {
                if (m_IsInEditMode == value)
                    return;

                m_IsInEditMode = value;
                RaisePropertyChanged(() => IsInEditMode);
                RaisePropertyChanged(() => EditModeString);
                ToggleEditModeCommand.RaiseCanExecuteChanged();
                // Each step view model carries its own edit flag, so the new value is copied to
                // every current step; ToList iterates over a snapshot of the collection.
                Steps.ToList().ForEach(s => s.IsInEditMode = IsInEditMode);
            }
        }

        public HourProgrammationItemViewModel SelectedStep
        {
            get { return m_SelectedStep; }
            set
            {
                if (m_SelectedStep == value)
                    return;

                // We need to reset state on previously selected step
                if (m_SelectedStep != null)
                    m_SelectedStep.IsActive = false;

                m_SelectedStep = value;
                RaisePropertyChanged(() => SelectedStep);

                if (value != null)
                {
                    // The hour is changed through its field rather than the SelectedHour setter,
                    // because that setter would reselect the first step at or after the hour start
                    // and could override this step.
                    if (m_SelectedHour != null)
                        m_SelectedHour.IsSelected = false;

                    // Active hour corresponding to step
                    m_SelectedHour = Hours.LastOrDefault(h => h.Time <= value.Time);
                    RaisePropertyChanged(() => SelectedHour);

                    if (m_SelectedHour != null)
                        m_SelectedHour.IsSelected = true;

                    // When value is null the previous step is only deactivated, and the selected
                    // hour stays unchanged.
                    m_SelectedStep.IsActive = true;
                }
            }
        }

        public TimelineHourItemViewModel SelectedHour
        {
            get { return m_SelectedHour; }
            set
            {
                if (m_SelectedHour == value)
                    return;

                if (m_SelectedHour != null)
                    m_SelectedHour.IsSelected = false;
                
                m_SelectedHour = value;
                RaisePropertyChanged(() => SelectedHour);

                if (m_SelectedHour != null)
                    m_SelectedHour.IsSelected = true;

                // The step search is not limited to this hour. Selecting 10:00 when the next step
                // is at 14:30 selects that step, and the SelectedStep setter then moves the hour
                // selection to 14:00. If no later step exists, SelectedStep becomes null and the
                // hour stays selected.
                SelectedStep = value == null ? null : Steps.FirstOrDefault(s => s.Time >= value.Time);
            }
        }

        public DateTime CurrentDate
        {
            get { return m_CurrentDate; }
            set
            {
                if (m_CurrentDate == value)
                    return;

                m_CurrentDate = value;
                RaisePropertyChanged(() => CurrentDate);
                RaisePropertyChanged(() => CurrentDateString);
                PreviousDayCommand.RaiseCanExecuteChanged();
                NextDayCommand.RaiseCanExecuteChanged();

                // Only the date part's ticks go into the URI; OnNavigatedTo parses this same date
                // parameter back.
                var timelineViewModelUri = string.Format("DayTimelineView?date={0}", m_CurrentDate.Date.Ticks);
                NavigationService.UpdateCurrentNavigationUri("MainRegion", new Uri(timelineViewModelUri, UriKind.Relative));

                // LoadDayTimeline returns early while IsBusy is set, so a date change made during
                // a pending request does not start a new load.
                LoadDayTimeline();
            }
        }

        public string CurrentDateString
        {
            get
            {
                // The comparison uses DateTime.Now rather than the clock service; today and
                // tomorrow get a localized prefix, and other days get the weekday name ("dddd")
                // before the short date.
                if (m_CurrentDate.Date == DateTime.Now.Date)
                    return String.Format("{0} {1:d}", OthersResources.Today, CurrentDate);

                if (m_CurrentDate.Date == DateTime.Now.Date.AddDays(1))
                    return String.Format("{0} {1:d}", OthersResources.Tomorrow, CurrentDate);

                return String.Format("{0:dddd} {0:d}", CurrentDate);
            }
        }

        public string EditModeString
        {
            get
            {
                return IsInEditMode ? DevicesResources.ActionProgramsValidate : DevicesResources.ActionProgramsEdit;
            }
        }

        public bool IsDerogate
        {
            // True when no day is loaded or its state differs from Activate; in that case
            // ToggleDerogateMode calls ActivateDayAsync.
            get { return CurrentDayProgrammationItemInfos == null || CurrentDayProgrammationItemInfos.State != DerogationState.Activate; }
        }

        public string ToggleDerogateString
        {
            get { return IsDerogate ? DevicesResources.ActionProgramsActivateDay : DevicesResources.ActionProgramsDerogateDay; }
        }  
       
        public DelegateCommand NavigateToSequencesCommand
        {
            get { return m_NavigateToSequencesCommand ?? (m_NavigateToSequencesCommand = new DelegateCommand(NavigateToSequences)); }
        }

        public DelegateCommand PreviousDayCommand
        {
            // Only moving backward has a can-execute check; NextDayCommand has none, so there is
            // no upper bound on the date.
            get { return m_PreviousDayCommand ?? (m_PreviousDayCommand = new DelegateCommand(ShowPreviousDay, CanShowPreviousMonth)); }
        }

        public DelegateCommand NextDayCommand
        {
            get { return m_NextDayCommand ?? (m_NextDayCommand = new DelegateCommand(ShowNextDay)); }
        }

        public DelegateCommand ShowCalendarCommand
        {
            get { return m_ShowProgramCalendarCommand ?? (m_ShowProgramCalendarCommand = new DelegateCommand(ShowCalendar)); }
        }

        public DelegateCommand ToggleEditModeCommand
        {
            get { return m_ToggleEditModeCommand ?? (m_ToggleEditModeCommand = new DelegateCommand(ToggleEditMode, CanToggleEditMode)); }
        }

        public DelegateCommand ToggleDerogateModeCommand
        {
            get { return m_ToggleDerogateModeCommand ?? (m_ToggleDerogateModeCommand = new DelegateCommand(ToggleDerogateMode, CanToggleDerogateMode)); }
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// The base cleanup always runs. A full cleanup also drops every event subscription made in
        /// the constructor, while a partial one keeps them so the view model can still react later.
        /// The selection fields are cleared directly, without deselecting the items or raising
        /// change notifications.
        /// </summary>
        public void Cleanup(bool fullCleanup)
        {
            base.Cleanup();

            if (fullCleanup)
            {
                EventAggregator.GetEvent<StepUpdatedEvent>().Unsubscribe(OnStepUpdatedEvent);
                EventAggregator.GetEvent<ConfigurationChangedEvent>().Unsubscribe(OnConfigurationChangedEvent);
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(OnCultureInfoChangedEvent);
                EventAggregator.GetEvent<CleanResourcesRequestEvent>().Unsubscribe(OnCleanResourcesRequestEvent);
                EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Unsubscribe(OnUserConnexionStateChangedEvent);
            }
            
            Steps.ForEach(step => step.Cleanup());
            Steps.Clear();

            m_SelectedHour = null;
            m_SelectedStep = null;
        }

        #endregion

        #region PRIVATE TOOLBOX METHODS

        private void NavigateToSequences()
        {
            IsDisplayingParameters = false;

            // Opens the sequences list unfiltered (SequencePeriodFilterMode.None) on page 0, after
            // closing any open contextual dialog.
            var parameters = string.Format("EquipmentsView?equipmentViewMode=Sequences&Categories=Sequence&sequencePeriodFilterMode={0}&pageIndex={1}", SequencePeriodFilterMode.None, 0);
            NavigationService.SendNavigationRequest("MainRegion", new Uri(parameters, UriKind.Relative));
        }

        private void SilentlyHideParameters()
        {
            // The backing field is written directly so that OnIsDisplayingParametersChanged does
            // not run; that matters when the dialog has just closed itself and must not be closed
            // again.
            m_IsDisplayingParameters = false;
            RaisePropertyChanged(() => IsDisplayingParameters);
        }

        private void ShowPreviousDay()
        {
            CurrentDate = CurrentDate.AddDays(-1);
        }

        private bool CanShowPreviousMonth()
        {
            // Going back is allowed only when the resulting day is not before today. With today
            // the 10th, the 11th can go back to the 10th, but the 10th cannot go back to the 9th.
            return CurrentDate.AddDays(-1) >= DateTime.Now.Date;
        }

        private void ShowNextDay()
        {
            CurrentDate = CurrentDate.AddDays(1);
        }

        private void ShowCalendar()
        {
            // Unlike CurrentDate's URI, this one passes the full ticks of m_CurrentDate, not only
            // its date part.
            var request = string.Format("ProgramsCalendarView?date={0}", m_CurrentDate.Ticks);
            NavigationService.SendNavigationRequest("MainRegion", new Uri(request, UriKind.Relative));
        }

        private bool CanToggleEditMode()
        {
            return !IsBusy && HasItems;
        }

        private void ToggleEditMode()
        {
            IsInEditMode = !IsInEditMode;
        }

        private bool CanToggleDerogateMode()
        {
            // Steps are ordered by Time when loaded, so the last entry is the latest step of the
            // day.
            var lastHour = Steps.LastOrDefault();
            if (lastHour == null)
                return false;

            // Derogation can be toggled only until the clock passes the last step's date and time;
            // a day with no steps never allows it.
            return !IsBusy && HasItems && m_ClockService.CurrentTime <= lastHour.TimeDate;
        }

        private void ToggleDerogateMode()
        {
            // The condition is checked again at execution because busy state or time may have
            // changed since the UI last queried it. On failure only the command state is
            // refreshed.
            if(CanToggleDerogateMode())
            {
                // IsBusy stays set until the Activate or Derogate callback clears it.
                IsBusy = true;
                if (IsDerogate)
                    m_TimeProgrammationWrapperService.ActivateDayAsync(m_CurrentDate, CurrentDayProgrammationItemInfos, OnActivateDayAsyncCompleted);
                else
                    m_TimeProgrammationWrapperService.DerogateDayAsync(m_CurrentDate, CurrentDayProgrammationItemInfos, OnDerogateDayAsyncCompleted);
            }
            else
            {
                ToggleDerogateModeCommand.RaiseCanExecuteChanged();
            }
        }

        private void LoadDayTimeline()
        {
            // Only one load runs at a time; a call made while another request is pending is
            // dropped.
            if (IsBusy)
                return;

            // Edit mode is left before reloading so that new steps are not shown in a stale edit
            // state.
            IsInEditMode = false;
            IsBusy = true;
            m_TimeProgrammationWrapperService.GetDayProgrammationAsync(CurrentDate, OnGetDayProgrammationAsyncCompleted);
        }

        #endregion
        
        #region REGION EVENTS HANDLING

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            var uriString = navigationContext.Uri.OriginalString;
            // Navigation to the contextual sub-view also reaches this handler and is ignored here
            // to avoid a navigation loop and a reload.
            if (uriString == "ProgramsDayTimelineNavigationContextView")
                return;

            NavigationService.SendNavigationRequest("ContextualNavigationRegion", new Uri("ProgramsDayTimelineNavigationContextView", UriKind.Relative));

            var dateParameter = navigationContext.Parameters["date"];
            long dateTicks;
            // The date parameter carries ticks. When it is absent or not a number, the clock
            // service's current date is used instead.
            if (!String.IsNullOrEmpty(dateParameter) && Int64.TryParse(dateParameter, out dateTicks))
            {
                // Adding ticks to the default DateTime (0 ticks) rebuilds the date from its tick
                // count; .Date then drops any time of day.
                CurrentDate = new DateTime().AddTicks(dateTicks).Date;
                return;
            }

            CurrentDate = m_ClockService.CurrentTime.Date;
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // The field is reset without the setter so that no load runs now, and so the next
            // navigation's CurrentDate assignment always differs and reloads, even for the same
            // day.
            m_CurrentDate = DateTime.MinValue;
            IsInEditMode = false;

            Steps.Clear();

            // The hour slots are kept for reuse and only their step markers are cleared.
            Hours.ToList().ForEach(s => s.HasSteps = false);
        }

        protected void OnIsDisplayingParametersChanged(bool isDisplayingParameters)
        {
            if (isDisplayingParameters)
            {
                // The dialog's close callback clears the stored key and resets the flag without
                // trying to close the dialog again.
                DisplaySettingsPopUpKey = DialogBoxService.ShowDialog("DayTimeLineContextualMenuView", DialogType.Other, string.Empty, this, () =>
                    {
                        DisplaySettingsPopUpKey = null;
                        SilentlyHideParameters();
                    });
            }
            else
            {
                // No key means the dialog was already closed by its own callback, so there is
                // nothing left to close.
                if (DisplaySettingsPopUpKey.HasValue)
                {
                    DialogBoxService.CloseDialogById(DisplaySettingsPopUpKey.Value);
                    DisplaySettingsPopUpKey = null;
                }
            }
        }

        private void OnStepUpdatedEvent(StepUpdatedPayload eventPayload)
        {
            var updatedStep = eventPayload.Step;
            if (updatedStep == null)
                return;

            // A step view model can group several steps, so the match is made on whether any of
            // its grouped steps has the updated id.
            var step = Steps.FirstOrDefault(h => h.StepInfos.Steps.FirstOrDefault(s => s.Id == updatedStep.Id) != null);
            if (step != null)
                step.UpdateState(updatedStep);

            // A step change can alter the day's derogation state, so the state is fetched again
            // for the current day.
            IsBusy = true;
            m_TimeProgrammationWrapperService.GetDayStateAsync(CurrentDate, CurrentDayProgrammationItemInfos, OnGetDayStateAsyncCompleted);
        }

        private void OnCleanResourcesRequestEvent(bool isFinalCleaning)
        {
            if (isFinalCleaning)
                Cleanup(true);
        }

        public void OnUserConnexionStateChangedEvent(bool isConnected)
        {
            if(!isConnected)
                Cleanup(false);
        }

        private void OnConfigurationChangedEvent(ConfigurationChangedPayload eventPayload)
        {
            LoadDayTimeline();
        }

        #endregion

        #region WRAPPER SERVICE EVENTS

        private void OnDerogateDayAsyncCompleted(GenericAsyncServiceResponse response)
        {
            IsBusy = false;
        }

        private void OnActivateDayAsyncCompleted(GenericAsyncServiceResponse response)
        {
            IsBusy = false;
        }

        private void OnGetDayProgrammationAsyncCompleted(GenericAsyncServiceResult<DayProgrammationItem> response)
        {
            // Results that arrive faulted or while the view model is inactive are discarded, and
            // only the busy flag is cleared.
            if (!response.IsFaulted && IsActive)
            {
                if (response.Result.Hours.Count > 0)
                {
                    // The step view models are built before switching to the UI thread. Hours are
                    // sorted by time, and steps whose Actions list is empty are dropped after
                    // conversion.
                    var steps = response.Result.Hours.OrderBy(s => s.Time).Select(s => new HourProgrammationItemViewModel(s, m_CurrentDate, m_TimeProgrammationWrapperService, m_DeviceWrapperService, m_ClockService)).Where(s => s.Actions.Count > 0).ToList();
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        CurrentDayProgrammationItemInfos = response.Result;

                        Steps.Clear();
                        // Clearing and then raising Steps makes bindings refresh before the new
                        // range is added in one call.
                        RaisePropertyChanged(() => Steps);
                        Steps.AddRange(steps);

                        // Each slot covers a half-open interval [i h, i+1 h); a step at exactly
                        // 13:00 marks slot 13 only, not slot 12.
                        for (int i = 0; i < Hours.Count; i++)
                            Hours[i].HasSteps = Steps.Count(s => TimeSpan.FromHours(i) <= s.Time && s.Time < TimeSpan.FromHours(i + 1)) > 0;

                        // Going through the SelectedHour setter also selects the first step at or
                        // after that hour, which in turn aligns the hour highlight to that step.
                        SelectedHour = Steps.Count > 0 ? Hours.FirstOrDefault(h => h.Time <= Steps[0].Time) : null;

                        // Clearing IsBusy triggers OnIsBusyChanged, and the explicit raises that
                        // follow also cover a case where IsBusy was already false.
                        IsBusy = false;

                        RaisePropertyChanged(() => HasItems);
                        ToggleDerogateModeCommand.RaiseCanExecuteChanged();
                        ToggleEditModeCommand.RaiseCanExecuteChanged();
                    });
                }
                else
                {
                    ThreadingHelper.ExecuteOnUiThread(() =>
                    {
                        Steps.Clear();
                        RaisePropertyChanged(() => Steps);

                        if (Hours != null)
                        {
                            var hours = Hours.ToList();
                            hours.ForEach(s => s.HasSteps = false);
                        }

                        IsBusy = false;
                        // Setting SelectedHour to null deselects the previous hour and clears the
                        // selected step as well.
                        SelectedHour = null;

                        RaisePropertyChanged(() => HasItems);
                        ToggleDerogateModeCommand.RaiseCanExecuteChanged();
                        ToggleEditModeCommand.RaiseCanExecuteChanged();
                    });
                }
            }
            else
                IsBusy = false;
        }

        private void OnGetDayStateAsyncCompleted(GenericAsyncServiceResult<DerogationState> response)
        {
            // The state is written only when the call succeeded and a day is loaded, but IsBusy is
            // released in every case so commands are re-enabled.
            if (!response.IsFaulted && CurrentDayProgrammationItemInfos != null)
                CurrentDayProgrammationItemInfos.State = response.Result;

            IsBusy = false;
        }

        #endregion

        #region BINDABLE PROPERTIES EVENTS HANDLING

        protected override void OnIsBusyChanged()
        {
            // Both commands' can-execute checks and the derived properties below read IsBusy, so
            // they are all refreshed whenever it changes.
            ToggleDerogateModeCommand.RaiseCanExecuteChanged();
            ToggleEditModeCommand.RaiseCanExecuteChanged();

            RaisePropertyChanged(() => ToggleDerogateString);
            RaisePropertyChanged(() => IsDerogate);
            RaisePropertyChanged(() => HasItems);
        }

        public void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
        {
            // Hour and step items format their own text, so each one is told about the new
            // culture. The view model's own localized strings are raised afterwards.
            Hours.ForEach(h => h.UpdateCulture(cultureInfo));
            Steps.ForEach(s => s.UpdateCulture(cultureInfo));

            RaisePropertyChanged(() => CurrentDateString);
            RaisePropertyChanged(() => ToggleDerogateString);
            RaisePropertyChanged(() => EditModeString);
        }

        #endregion
    }
}
