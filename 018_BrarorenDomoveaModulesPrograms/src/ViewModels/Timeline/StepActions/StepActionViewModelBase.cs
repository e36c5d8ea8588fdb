/*
 * View model for one action of a timed program on the timeline, bound to a house object and a
 * launch date. The constructor validates its inputs and, for device or sequence targets, resolves
 * the names of the groups involved. ToggleDerogateModeCommand calls the time-programmation service
 * asynchronously and keeps IsBusy set until the callback clears it, and IsBusy in turn disables
 * the command. UpdateState merges a refreshed StepActionItem and raises change notifications.
 * Derived classes override GetDescription and set Category, and ToString returns the type and
 * category pair built by GetAggregationTypeString.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Enums;
using Braroren.Domovea.Business.TimeProgrammation.Model;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Modules.Programs.ViewModels.Timeline.StepActions
{
    public class StepActionViewModelBase : BrarorenViewModelBase
    {
        /// <summary>
        /// The constructor is protected, so only derived classes create instances.
        /// </summary>
        protected StepActionViewModelBase(SimpleHouseObject houseObject, StepActionItem stepAction, DateTime launchDate, ITimeProgrammationWrapperService timeProgrammationWrapperService, IDeviceWrapperService deviceWrapperService, IClockService clockService)
        {
            // Every reference argument is checked before it is stored. launchDate is a value type
            // and is not checked.
            ThrowHelper.TryIfNullThrowArgumentNullException(houseObject, "houseObject");

            ThrowHelper.TryIfNullThrowArgumentNullException(stepAction, "stepAction");

            ThrowHelper.TryIfNullThrowArgumentNullException(timeProgrammationWrapperService, "timeProgrammationWrapperService");

            ThrowHelper.TryIfNullThrowArgumentNullException(deviceWrapperService, "deviceWrapperService");

            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

            m_HouseObject = houseObject;

            m_StepAction = stepAction;
            m_TimeProgrammationWrapperService = timeProgrammationWrapperService;
            m_DeviceWrapperService = deviceWrapperService;
            m_ClockService = clockService;

            m_LaunchDate = launchDate;

            // StepActionInfos reads m_StepAction, so this check has to follow the assignment
            // above. House actions skip the group lookup, which leaves GroupListString null and
            // IsLinkedToGroups false.
            if (StepActionInfos.Type == StepActionType.House) return;

            switch (StepActionInfos.Type)
            {
                case StepActionType.Device:
                    // Device actions keep the target as a device reference and collect the names of
                    // the groups that hold it.
                    var group = deviceWrapperService.GetGroupFromDevice(stepAction.Target);

                    // The resulting list can be empty, in which case IsLinkedToGroups is false but
                    // GroupListString is an empty string.
                    m_GroupList = group.Select(g => g.Name).ToList();
                    break;
                case StepActionType.Sequence:

                    int sequenceId;
                    // Sequence targets are stored as text. A target that is not an integer leaves
                    // m_GroupList null.
                    if (Int32.TryParse(stepAction.Target, out sequenceId))
                    {
                        m_GroupList = deviceWrapperService.GetGroupNamesFromSequence(sequenceId).Select(g => g.Name).ToList();
                    }

                    break;
            };

            if (m_GroupList != null)
            {
                // For example, the names "A" and "B" become "A, B".
                m_GroupListString = string.Join(", ", m_GroupList.ToArray());
            }
        }

        private readonly StepActionItem m_StepAction;
        public StepActionItem StepActionInfos { get { return m_StepAction; } }

        private bool m_IsInEditMode;

        /// <summary>
        /// Device subclasses set this value. Other step types keep the enum's default value.
        /// </summary>
        public DeviceCategory Category { get; protected set; }

        private readonly DateTime m_LaunchDate;

        public bool IsConditionedByHouseStatus
        {
            // This is true only when the step's HouseStatusProgramState is Blocked.
            get { return StepActionInfos != null && StepActionInfos.HouseStatusProgramState == ProgramState.Blocked; }
        }

        public bool IsLinkedToGroups
        {
            get { return m_GroupList != null && m_GroupList.Count > 0; }
        }

        private readonly SimpleHouseObject m_HouseObject;
        private readonly string m_GroupListString;
        public string GroupListString
        {
            get { return m_GroupListString; }
        }

        private readonly List<string> m_GroupList;

        public bool IsInEditMode
        {
            get { return m_IsInEditMode; }
            set
            {
                // The equality check avoids raising redundant notifications and command
                // re-queries.
                if (m_IsInEditMode == value) return;

                m_IsInEditMode = value;

                RaisePropertyChanged(() => IsInEditMode);
                // Edit mode is one of the inputs to CanToggleDerogateMode, so the command must
                // re-query.
                ToggleDerogateModeCommand.RaiseCanExecuteChanged();
            }
        }

        public bool IsDerogate
        {
            get { return StepActionInfos.IsDerogate; }
            set
            {
                if (StepActionInfos.IsDerogate == value) return;

                // This writes directly into the shared StepActionItem and makes no service call.
                StepActionInfos.IsDerogate = value;
                RaisePropertyChanged(() => IsDerogate);
            }
        }

        public bool IsEnabled
        {
            // The comparison is strict. For example, with a launch at 10:00, the step is enabled
            // at 09:59 but not at 10:00. The passing of time alone raises no notification, so the
            // value only refreshes when UpdateState, UpdateCulture or a refused toggle raises it.
            get { return !IsDerogate && m_LaunchDate > m_ClockService.CurrentTime; }
        }

        public string ObjectName { get { return m_HouseObject.Name; } }

        /// <summary>
        /// The text is recomputed on every read, so callers raise Description whenever ActionName
        /// or Parameters change.
        /// </summary>
        public String Description { get { return GetDescription(); } }

        DelegateCommand m_ToggleDerogateModeCommand;
        public DelegateCommand ToggleDerogateModeCommand
        {
            // The command is created lazily on first access and then reused, which keeps
            // RaiseCanExecuteChanged calls aimed at the bound instance.
            get { return m_ToggleDerogateModeCommand ?? (m_ToggleDerogateModeCommand = new DelegateCommand(ToggleDerogateMode, CanToggleDerogateMode)); }
        }

        private readonly ITimeProgrammationWrapperService m_TimeProgrammationWrapperService;
        private readonly IDeviceWrapperService m_DeviceWrapperService;
        private readonly IClockService m_ClockService;

        protected virtual string GetDescription()
        {
            // For example, an action "SetTarget" with parameters "1" gives "SetTarget - 1".
            return string.Format("{0} - {1}", StepActionInfos.ActionName, StepActionInfos.Parameters);
        }

        public virtual string GetAggregationTypeString()
        {
            // For example, a device step with the Light category gives "Device|Light".
            return string.Format("{0}|{1}", StepActionInfos.Type, Category);
        }

        private bool CanToggleDerogateMode()
        {
            // This uses the same strict time comparison as IsEnabled, so toggling stops once the
            // launch time is reached.
            return IsInEditMode && !IsBusy && m_ClockService.CurrentTime < m_LaunchDate;
        }

        private void ToggleDerogateMode()
        {
            // The condition is checked again because time may have passed since the command was
            // last enabled.
            if (CanToggleDerogateMode())
            {
                // Setting IsBusy disables the command through OnIsBusyChanged until a completion
                // callback clears it.
                IsBusy = true;

                if (IsDerogate)
                {
                    // A derogated step is re-activated, and otherwise it is derogated. The local
                    // IsDerogate value does not change here; it only changes through UpdateState
                    // or the property setter.
                    m_TimeProgrammationWrapperService.ActivateStepActionAsync(m_LaunchDate, StepActionInfos, OnActivateStepActionAsyncCompleted, false);
                }
                else
                {
                    m_TimeProgrammationWrapperService.DerogateStepActionAsync(m_LaunchDate, StepActionInfos, OnDerogateStepActionAsyncCompleted, false);
                }
            }
            else
            {
                //Mise à jour therorique de l'IHM.
                ToggleDerogateModeCommand.RaiseCanExecuteChanged();
                // IsEnabled is also raised because the launch time may now have passed.
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        public void UpdateState(StepActionItem action)
        {
            // Null items and items with a different Id are ignored, so a caller can pass every
            // refreshed item to every row.
            if (action == null || action.Id != StepActionInfos.Id) return;

            // Only these three fields are copied. The other fields of the stored item are left as
            // they were.
            StepActionInfos.IsDerogate = action.IsDerogate;
            StepActionInfos.ActionName = action.ActionName;
            StepActionInfos.Parameters = action.Parameters;

            RaisePropertyChanged(() => IsDerogate);
            RaisePropertyChanged(() => IsEnabled);
            RaisePropertyChanged(() => Description);
            ToggleDerogateModeCommand.RaiseCanExecuteChanged();
        }

        public override string ToString()
        {
            return GetAggregationTypeString();
        }

        private void OnDerogateStepActionAsyncCompleted(GenericAsyncServiceResponse response)
        {
            // The response is not inspected, so the busy state is cleared whatever the outcome.
            IsBusy = false;
        }

        private void OnActivateStepActionAsyncCompleted(GenericAsyncServiceResponse response)
        {
            IsBusy = false;
        }

        protected override void OnIsBusyChanged()
        {
            // IsBusy is one of the command's CanExecute inputs.
            ToggleDerogateModeCommand.RaiseCanExecuteChanged();
        }

        public void UpdateCulture(CultureInfo cultureInfo)
        {
            // Raising Description makes bindings read it again, so the localized labels are
            // fetched anew for the new culture.
            RaisePropertyChanged(() => Description);
            RaisePropertyChanged(() => IsEnabled);

            ToggleDerogateModeCommand.RaiseCanExecuteChanged();
        }
    }
}
