/*
 * Presents one hour slot of a time programme as a timeline entry and lets the user derogate or
 * reactivate that slot. The constructor turns the step actions of every step in the hour group
 * into child action view models, choosing a concrete view model from the action type and, for
 * devices, the device type. Actions that cannot be built are dropped and the rest are sorted by
 * object name. The derogation toggle calls the time programmation service asynchronously and holds
 * IsBusy until the callback. UpdateState later reads the hour's state back from that service and
 * forwards per-action updates to the children by action id. Edit mode, active state and culture
 * changes are pushed down to every child.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ObjectBuilder2;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions;
using System.Globalization;
using StepItem = Braroren.Domovea.Business.TimeProgrammation.Model.StepItem;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using DeviceItem = Braroren.Domovea.Business.HouseConfig.Models.DeviceItem;
using Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions.Devices;
using Braroren.Domovea.Business.HouseConfig.Enums;
using GroupItem = Braroren.Domovea.Business.HouseConfig.Models.GroupItem;
using System.Windows;

using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Localization;
using Braroren.Evtarix.Business.HouseConfig.Models;
using Braroren.Evtarix.Localization;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline
{
    public class HourProgrammationItemViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Child action view models, filled once in the constructor and emptied only by Cleanup.
        /// </summary>
        private readonly ObservableCollection<StepActionViewModelBase> m_Actions;
        /// <summary>
        /// The hour group shown by this view model, exposed as StepInfos. UpdateState overwrites
        /// its State in place, so anything else holding the same object sees the change.
        /// </summary>
        private readonly HourProgrammationItem m_StepGroup; 
        /// <summary>
        /// Lazily formatted cache for TimeString. UpdateCulture resets it to null.
        /// </summary>
        private string m_TimeString; 
        /// <summary>
        /// Absolute date and time of this slot. It is fixed at construction and compared against
        /// the clock to decide whether the slot can still be toggled.
        /// </summary>
        private readonly DateTime m_TimeDate;
        private bool m_IsInEditMode;
        /// <summary>
        /// Lazily built cache for EphemeridalTimeShiftString. Null means not yet computed; an empty
        /// string is a valid cached result.
        /// </summary>
        private string m_EphemeridalTimeShiftString;

        private DelegateCommand m_ToggleDerogateModeCommand;
        private readonly ITimeProgrammationWrapperService m_TimeProgrammationWrapperService;
        private readonly IDeviceWrapperService m_DeviceWraperService;
        private readonly IClockService m_ClockService;

        /// <summary>
        /// Initializes a new instance of the <see cref="HourProgrammationItemViewModel"/> class.
        /// </summary>
        /// <param name="step">The step.</param>
        public HourProgrammationItemViewModel(HourProgrammationItem step,DateTime programExecutionDate,ITimeProgrammationWrapperService timeProgrammationWrapperService ,IDeviceWrapperService deviceWrapperService,IClockService clockService )
        {
            // All four arguments are required. A null makes the constructor throw before any state
            // is assigned.
            ThrowHelper.TryIfNullThrowArgumentNullException(step, "step");
            ThrowHelper.TryIfNullThrowArgumentNullException(timeProgrammationWrapperService, "timeProgrammationWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(deviceWrapperService, "deviceWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

            m_StepGroup = step;

            m_TimeProgrammationWrapperService = timeProgrammationWrapperService;
            m_DeviceWraperService = deviceWrapperService;
            m_ClockService = clockService;
            m_Actions = new ObservableCollection<StepActionViewModelBase>();

            // Time must be set before m_TimeDate, which is derived from it. m_TimeDate must in
            // turn be set before the action query below, because BuildStepAction passes m_TimeDate
            // to every child view model.
            Time = step.Time;
            
            // Only the Hours and Minutes components of Time are added; days and seconds are
            // ignored. For example, an execution date at midnight with a Time of 07:30 gives 07:30
            // on that date, while a Time of 1.02:15 contributes only 02:15.
            m_TimeDate = programExecutionDate.AddHours(Time.Hours).AddMinutes(Time.Minutes);
            // On ajoute les actions de tous les steps
            m_StepGroup.Steps
                .SelectMany(s => s.Actions)
                .Select(BuildStepAction)
                .Where(sa => (sa != null))
                .OrderBy(sa => sa.ObjectName)
                .ToList()
                .ForEach(sa => Actions.Add(sa));
        }

        #region Properties

        /// <summary>
        /// Gets the actions.
        /// </summary>
        /// <value>The actions.</value>
        public ObservableCollection<StepActionViewModelBase> Actions
        {
            get
            {
                return m_Actions;
            }
        }

        /// <summary>
        /// Rebuilt on every read and never announced through property change in this class. Actions
        /// are ordered by the numeric value of their action type, then category, then object name,
        /// and grouped by aggregation string. GroupBy keeps the order in which keys first appear,
        /// so groups follow that sort.
        /// </summary>
        public List<IGrouping<string, StepActionViewModelBase>> GroupedActions
        {
            get
            {
                return Actions
                    .OrderBy(a => (int)a.StepActionInfos.Type)
                    .ThenBy(a => a.Category)
                    .ThenBy(a => a.ObjectName)
                    .GroupBy(a => a.GetAggregationTypeString())
                    .ToList();
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is select.
        /// </summary>
        /// <value><c>true</c> if this instance is select; otherwise, <c>false</c>.</value>
        public bool IsInEditMode
        {
            get
            {

                return m_IsInEditMode;
            }

            set
            {
                // Setting the same value returns early, so no notification is raised and the
                // children are not touched.
                if (m_IsInEditMode == value)
                {
                    return;
                }

                m_IsInEditMode = value;
                RaisePropertyChanged(() => IsInEditMode);
                // CanToggleDerogateMode depends on IsInEditMode, so the command must re-query its
                // executable state.
                ToggleDerogateModeCommand.RaiseCanExecuteChanged();
                // Copies the edit mode to every child action, so the whole hour enters and leaves
                // edit mode together.
                Actions.ToList().ForEach(s => s.IsInEditMode = IsInEditMode);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is derogate.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is derogate; otherwise, <c>false</c>.
        /// </value>
        public Boolean IsDerogate
        {
            get
            {
                // Only a fully derogated hour counts here (012 sets Derogate when every step is);
                // Mixte and Activate read as not derogated.
                return StepInfos.State == DerogationState.Derogate;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is enabled.
        /// </summary>
        /// <value><c>true</c> if this instance is enabled; otherwise, <c>false</c>.</value>
        public Boolean IsEnabled
        {
            get
            {
                // A fully derogated hour is always disabled, whatever the time.
                if (IsDerogate)
                {
                    return false;
                }
                // Otherwise the slot is enabled only while it is strictly in the future. The value
                // is computed on each read, but bindings refresh only when IsEnabled is raised,
                // which happens in UpdateState, UpdateCulture and the fallback branch of
                // ToggleDerogateMode.
                return m_TimeDate > m_ClockService.CurrentTime;
            }
        }

        /// <summary>
        /// Gets the toggle derogate string.
        /// </summary>
        /// <value>
        /// The toggle derogate string.
        /// </value>
        public String ToggleDerogateString
        {
            get
            {
                // The label names the action the toggle will perform. Any state other than a full
                // derogation offers to derogate; a full derogation offers to activate.
                if (!IsDerogate)
                {
                    return DevicesResources.ActionProgramsDerogateStep;
                }

                return DevicesResources.ActionProgramsActivateStep;
            }
        }

        /// <summary>
        /// Gets the step information.
        /// </summary>
        /// <value>The step infos.</value>
        public HourProgrammationItem StepInfos
        {
            get
            {
                return m_StepGroup;
            }
        }

        /// <summary>
        /// Gets the time date.
        /// </summary>
        /// <value>The time date.</value>
        public DateTime TimeDate
        {
            get
            {
                return m_TimeDate;
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether this instance is a shifted hour step.
        /// (Sunset or Sunrise timed)
        /// </summary>
        /// <value><c>true</c> if this instance is shifted; otherwise, <c>false</c>.</value>
        public Boolean IsShifted
        {
            get
            {
                // Sunrise and sunset steps are the ephemeridal ones. The same test selects the
                // shift text in EphemeridalTimeShiftString.
                return StepInfos.Type == StepType.Sunrise || StepInfos.Type == StepType.Sunset;
            }
        }

        /// <summary>
        /// Gets the time step string.
        /// </summary>
        /// <value>The time step string.</value>
        public string TimeString 
        {
            get 
            {
                // The value is formatted once from m_TimeDate through the clock service and
                // reused. If the formatter returns an empty string, it is re-run on every read.
                if (string.IsNullOrEmpty(m_TimeString))
                {
                    m_TimeString = m_ClockService.GetFormatedShortTimeString(m_TimeDate);
                }

                return m_TimeString; 
            } 
        }
        /// <summary>
        /// Gets the Ephemeridal TimeShift String.
        /// </summary>
        /// <value>The ephemeridal time shift string.</value>
        public string EphemeridalTimeShiftString
        {
            get
            {
                // Only null triggers a rebuild. This lets the empty string cached for
                // non-ephemeridal steps stay cached.
                if (m_EphemeridalTimeShiftString == null)
                {
                    if (StepInfos.Type == StepType.Sunrise || StepInfos.Type == StepType.Sunset)
                    {
                        var offsetTypeDescription = StepInfos.Type == StepType.Sunrise ? DevicesResources.SunriseTimeDifference : DevicesResources.SunsetTimeDifference;
                        // A zero hour and minute offset shows only the sunrise or sunset text.
                        // Seconds and days of the offset are not considered.
                        if (StepInfos.OriginalTimeOffset.Hours == 0 && StepInfos.OriginalTimeOffset.Minutes == 0)
                        {
                            m_EphemeridalTimeShiftString = offsetTypeDescription;
                        }
                        else
                        {
                            // For a negative TimeSpan, both components are zero or negative. For
                            // example, minus 1 h 30 gives Hours -1 and Minutes -30, so the sign is
                            // "-" and the text ends "-01:30". Minus 45 min gives Hours 0 and
                            // Minutes -45, which produces "-00:45". Plus 20 min produces "+00:20".
                            var offsetSignDescription = StepInfos.OriginalTimeOffset.Hours >= 0 && StepInfos.OriginalTimeOffset.Minutes >= 0 ? "+" : "-";
                            m_EphemeridalTimeShiftString = string.Format("{0} {1}{2}:{3}",
                                offsetTypeDescription,
                                offsetSignDescription,
                                Math.Abs(StepInfos.OriginalTimeOffset.Hours).ToString("00"),
                                Math.Abs(StepInfos.OriginalTimeOffset.Minutes).ToString("00")
                                );
                        }
                    }
                    else
                    {
                        m_EphemeridalTimeShiftString = string.Empty;
                    }
                }
                return m_EphemeridalTimeShiftString;
            }
        }


        public TimeSpan Time { get; private set; }

        /// <summary>
        /// Gets the activate derogate mode command.
        /// </summary>
        /// <value>The activate derogate mode command.</value>
        public DelegateCommand ToggleDerogateModeCommand
        {
            get
            {
                // Created on first access and reused afterwards. Its executable state comes from
                // CanToggleDerogateMode and must be refreshed through RaiseCanExecuteChanged
                // whenever an input to that method changes.
                return m_ToggleDerogateModeCommand ?? (m_ToggleDerogateModeCommand = new DelegateCommand(ToggleDerogateMode, CanToggleDerogateMode));
            }
        }
        #endregion
        #region Methods
        
        /// <summary>
        /// Cleanups this instance.
        /// </summary>
        public override void Cleanup()
        {
            // Each child is cleaned up before the collection is cleared, so no child outlives this
            // view model while still holding its own resources.
            base.Cleanup();

            if (Actions != null)
            {
                Actions.ForEach(action => action.Cleanup());
                Actions.Clear();
            }
        }

        /// <summary>
        /// Returns null for an action type with no case, or when building throws. The exception is
        /// logged with the action's identifying fields and not rethrown, and the constructor
        /// filters the null out, so one bad action does not stop the hour from loading.
        /// </summary>
        private StepActionViewModelBase BuildStepAction(StepActionItem stepActionItem)
        {
            StepActionViewModelBase stepActionViewModelBase = null;
            
            try
            {
                switch (stepActionItem.Type)
                {
                    case StepActionType.Device:
                        // Device actions resolve their Target as a device URN. Group and sequence
                        // actions resolve it as an id.
                        DeviceItem device = m_DeviceWraperService.GetDeviceByUrn(stepActionItem.Target);
                        stepActionViewModelBase = BuildDeviceStepActionItem(device, stepActionItem);
                        break;

                    case StepActionType.Group:
                        GroupItem group = m_DeviceWraperService.GetGroupById(stepActionItem.Target);
                        stepActionViewModelBase = new GroupStepActionItemViewModel(group, stepActionItem,m_TimeDate, m_TimeProgrammationWrapperService,m_DeviceWraperService,m_ClockService);
                        break;

                    case StepActionType.Sequence:
                        SequenceItem sequence = m_DeviceWraperService.GetSequenceById(stepActionItem.Target);
                        stepActionViewModelBase = new SequenceStepActionItemViewModel(sequence, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Logger.Error(string.Format("Fail BuildStepAction for Id = {0}, ActionName = {1}, StepId = {2}, Target = {3}, Parameters = {4} ", stepActionItem.Id, stepActionItem.ActionName, stepActionItem.StepId, stepActionItem.Target, stepActionItem.Parameters), ex);
            }
            return stepActionViewModelBase;
        }

        /// <summary>
        /// Maps each supported device type to its concrete action view model; several device types
        /// can share one view model. A null device or an unlisted type leaves the result null.
        /// </summary>
        private DeviceStepActionItemViewModelBase BuildDeviceStepActionItem(DeviceItem device, StepActionItem stepActionItem)
        {
            DeviceStepActionItemViewModelBase result = null;

            if (device != null)
            {

                switch (device.DeviceType)
                {
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.LightCircuit:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.LightVariator:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.LightRgb:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.LightTrilite:
                        result = new LightStepActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.LightImpulsCommand:
                        result = new GenericActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Plug:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.SwitchedSocket:
                        result = new SwitchedSocketStepActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.ShutterCommand:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.GenericBinary:
                        result = new CommandStepActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Heating:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Heating2Zones:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Heating2ZonesAndWater:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Heating3Zones:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Heating3ZonesAndWater:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.HeatingDummy:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.HeatingAndWater:
                        result = new HvacStepActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Ventilation:
                        result = new VentilationStepActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.KnxAdvancedCommand:
                        result = new KnxSceneStepActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.RollingShutter:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.LocalArea:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.VerticalPositionableShutter:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.RollingShutterCommandDual:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Awning:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.AwningCommand:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.PositionableCommand:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.RollingShutterCommand:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.VerticalPositionableShutterCommand:
                        result = new ShutterStepActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.AudioScenario:
                        result = new AudioZoneStepActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.PriorityGate:
                        result = new PriorityStepActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.Motion:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.DoorWindow:
                    case Open.Common.CommunicationLayer.Clients.Enumerations.DeviceType.ProfileMode:
                        result = new SecurityStepActionItemViewModel(device, stepActionItem, m_TimeDate, m_TimeProgrammationWrapperService, m_DeviceWraperService, m_ClockService);
                        break;

                }
            }

            // Reached with a null result when the device type matches no case. A warning is logged
            // and the caller drops the action.
            if (result == null)
            {
                Logger.Warn(string.Format("Fail to create device : name = {0}, type = {1}, urn = {2}",device.Name,device.DeviceType,device.Urn));
            }
            return result;
        }
        
        /// <summary>
        /// Determines whether this instance [can toggle derogate mode].
        /// </summary>
        /// <returns><c>true</c> if this instance [can toggle derogate mode]; otherwise, <c>false</c>.</returns>
        private bool CanToggleDerogateMode()
        {
            // The toggle is allowed only in edit mode, while no request is pending, and while the
            // clock is strictly before the slot time. At or after m_TimeDate, the slot can no
            // longer be changed.
            return IsInEditMode && !IsBusy && m_ClockService.CurrentTime < m_TimeDate;
        }

        /// <summary>
        /// Toggles the derogate mode.
        /// </summary>
        private void ToggleDerogateMode()
        {
            // Checks again at execution time because the command's cached executable state can be
            // stale. For example, the slot time may have passed since the last refresh.
            if (CanToggleDerogateMode())
            {
                // Setting busy re-evaluates the command through OnIsBusyChanged, which blocks a
                // second request until a callback clears it.
                IsBusy = true;
                // A fully derogated hour is reactivated. Any other state, including a partial one,
                // is derogated. The callbacks only clear IsBusy; State, IsDerogate and the label
                // change when UpdateState is called.
                if (IsDerogate)
                {
                    m_TimeProgrammationWrapperService.ActivateHourAsync(m_TimeDate, StepInfos, OnActivateHourAsyncCompleted);
                }
                else
                {
                    m_TimeProgrammationWrapperService.DerogateHourAsync(m_TimeDate, StepInfos, OnDerogateHourAsyncCompleted);
                }
            }
            else
            {
                // When the toggle is no longer allowed, the command and IsEnabled are refreshed so
                // the view disables the control instead of leaving it clickable.
                ToggleDerogateModeCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => IsEnabled); 
            }
        }

        /// <summary>
        /// Refreshes this hour after a change. The hour's state is read from the service for
        /// m_TimeDate and this group, not taken from stepItem. stepItem only supplies the
        /// per-action updates. A null stepItem leaves everything unchanged.
        /// </summary>
        public void UpdateState(StepItem stepItem)
        {
            if (stepItem == null)
            {
                return;
            }
            // State is written into the shared hour group first, because IsDerogate, IsEnabled,
            // ToggleDerogateString and the command's executable state all derive from it.
            StepInfos.State = m_TimeProgrammationWrapperService.GetHourState(m_TimeDate, StepInfos);

            RaisePropertyChanged(() => IsDerogate);
            RaisePropertyChanged(() => IsEnabled);
            ToggleDerogateModeCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => ToggleDerogateString);
            
            // for each action, we update
            stepItem.Actions.ForEach(action =>
                {
                    // Each incoming action is matched to a child by action id; if several share an
                    // id, only the first is updated. Actions with no matching child, such as ones
                    // dropped during construction, are ignored.
                    StepActionViewModelBase modelBase = Actions.FirstOrDefault(a => a.StepActionInfos.Id == action.Id);
                    if (modelBase != null)
                        modelBase.UpdateState(action);
                });
        }

        /// <summary>
        /// The response is not inspected: busy is cleared on success and failure alike.
        /// </summary>
        private void OnDerogateHourAsyncCompleted(GenericAsyncServiceResponse response)
        {
            IsBusy = false;
        }

        private void OnActivateHourAsyncCompleted(GenericAsyncServiceResponse response)
        {
            IsBusy = false;
        }

        /// <summary>
        /// Children receive this view model's current IsActive rather than the parameter. The
        /// command is re-evaluated first.
        /// </summary>
        protected override void OnIsActiveChanged(bool isActiveState)
        {
            ToggleDerogateModeCommand.RaiseCanExecuteChanged();
            Actions.ForEach(s => s.IsActive = IsActive);
        }

        /// <summary>
        /// IsBusy is an input to CanToggleDerogateMode, so each busy change re-queries the command.
        /// </summary>
        protected override void OnIsBusyChanged()
        {
            ToggleDerogateModeCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Clearing both caches makes the next reads reformat the text for the new culture. The
        /// culture itself is only forwarded to the children; this view model's own strings come
        /// from the clock service and resources.
        /// </summary>
        public void UpdateCulture(CultureInfo cultureInfo)
        {
            m_TimeString = null;
            m_EphemeridalTimeShiftString = null;
            RaisePropertyChanged(() => TimeString);
            RaisePropertyChanged(() => EphemeridalTimeShiftString);
            RaisePropertyChanged(() => ToggleDerogateString);
            RaisePropertyChanged(() => IsEnabled);
            ToggleDerogateModeCommand.RaiseCanExecuteChanged();
            Actions.ForEach(a => a.UpdateCulture(cultureInfo));
        }

        #endregion
    }
}
