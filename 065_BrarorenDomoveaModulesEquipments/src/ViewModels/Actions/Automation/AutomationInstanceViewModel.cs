/*
 * Presents one scheduled occurrence of an automation sequence in the UI and lets the user adjust
 * it through a dialog. The constructor captures the occurrence, the sequence name used as the
 * dialog title, the parent automation view model and a clock service used to format dates. The
 * effective date is the user-moved date when a move exception exists, else the scheduled date;
 * both date strings format that date. On confirming the dialog, the edited trigger exception goes
 * to the automation service, which is resolved lazily from the service locator.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;
using Braroren.Open.Common.Scheduling;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Automation
{
    public class AutomationInstanceViewModel : BrarorenViewModelBase
    {

        #region Private fields

        /// <summary>
        /// Current occurrence: it can be replaced through InstanceInfos, and State,
        /// CombineDateAndException and Instance all read whatever value is held here.
        /// </summary>
        private ScheduledTaskInstance m_Instance;
        private readonly string m_SequenceName;
        /// <summary>
        /// Copied once at construction, so it keeps the original scheduled time even if
        /// InstanceInfos later swaps the occurrence.
        /// </summary>
        private readonly DateTime m_ScheduledDateTime;
        private readonly AutomationActionViewModel m_AutomationActionViewModel;
        private DelegateCommand m_ShowInstanceDetailsCommand;
        private IAutomationWrapperService m_AutomationService;
        private readonly IClockService m_ClockService;
        #endregion

        #region Constructors

        /// <summary>
        /// Only sequenceName is not checked for null; it is passed as the title of the details
        /// dialog.
        /// </summary>
        public AutomationInstanceViewModel(ScheduledTaskInstance instance, string sequenceName, AutomationActionViewModel automationActionViewModel, IClockService clockService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(instance, "instance");
            ThrowHelper.TryIfNullThrowArgumentNullException(automationActionViewModel, "automationActionViewModel");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

            m_Instance = instance;
            m_SequenceName = sequenceName;
            m_ScheduledDateTime = instance.ScheduledDateTime;
            m_AutomationActionViewModel = automationActionViewModel;
            m_ClockService = clockService;
        }

        #endregion

        #region Public properties

        public DelegateCommand ShowInstanceDetailsCommand
        {
            // Created on first access and then reused, so bindings always see the same command
            // instance.
            get { return m_ShowInstanceDetailsCommand ?? (m_ShowInstanceDetailsCommand = new DelegateCommand(ShowInstanceDetails)); }
        }

        protected IAutomationWrapperService AutomationWrapperService
        {
            // Resolved from the service locator on first use, which in this class happens only
            // when an occurrence dialog is confirmed.
            get { return m_AutomationService ?? (m_AutomationService = ServiceLocator.Current.GetInstance<IAutomationWrapperService>()); }
        }

        public ScheduledTaskInstance InstanceInfos
        {
            get { return m_Instance; } 
            set
            {
                // Assigning the same occurrence again raises no change notification.
                if (m_Instance == value)
                {
                    return;
                }   

                m_Instance = value;
                // Only InstanceInfos is announced here; State and the date strings that depend on
                // the occurrence get no notification of their own.
                RaisePropertyChanged(() => InstanceInfos);
            }
        }
        
        public AutomationInstanceState State
        {
            get
            {
                if (m_Instance.TriggerException != null)
                {
                    // Converts the trigger exception type to the state enum by its underlying
                    // numeric value, so the two enums must line up value for value.
                    return (AutomationInstanceState)m_Instance.TriggerException.ExceptionType;
                }

                return AutomationInstanceState.Normal;
            }
        }

        public String ScheduledDateString
        {
            get
            {
                DateTime _scheduledTime = CombineDateAndException();
                return m_ClockService.GetFormatedSmartDateAndTime(_scheduledTime, false);
            }
        }
        /// <summary>
        /// Move and MoveForward return the user-chosen date; Remove, any other type, or no
        /// exception return the scheduled date. For example, an occurrence scheduled at 08:00 and
        /// moved to 09:30 yields 09:30.
        /// </summary>
        public DateTime CombineDateAndException()
        {
            if (Instance.TriggerException == null)
            {
                return Instance.ScheduledDateTime;
            }

            switch (Instance.TriggerException.ExceptionType)
            {
                case TriggerExceptionType.MoveForward:
                case TriggerExceptionType.Move:
                    return Instance.TriggerException.UserDateTime;


                case TriggerExceptionType.Remove:
                default:
                    return Instance.ScheduledDateTime;

            }
        }


        public String LightScheduledDateString
        {
            get
            {
                DateTime _scheduledTime = CombineDateAndException();
                // Identical to ScheduledDateString except that true is passed as the second
                // formatting argument.
                return m_ClockService.GetFormatedSmartDateAndTime(_scheduledTime, true);
            }
        }

        public DateTime ScheduledDate
        {
            get { return m_ScheduledDateTime; }
        }

        public ScheduledTaskInstance Instance
        {
            get { return m_Instance; }
        }

        public AutomationActionViewModel AutomationActionViewModel
        {
            get { return m_AutomationActionViewModel; }
        }

        #endregion

        #region Private methods

        private void ShowInstanceDetails()
        {
            // A fresh settings view model is built for each dialog, wrapping this occurrence and
            // the shared clock service.
            OccurrenceSettingsViewModel occurrenceViewModel = new OccurrenceSettingsViewModel(this, m_ClockService);

            DialogBoxService.ShowDialog(
                "OccurrenceSettingsView",
                Braroren.Domovea.Business.DialogService.DialogType.Info,
                m_SequenceName,
                occurrenceViewModel,
                () =>
                {
                    // The callback runs when the dialog closes; the change is sent only when the
                    // settings report they can be applied, the call is not awaited and its second
                    // argument is null.
                    if (occurrenceViewModel.IsAppliable)
                    {
                        AutomationWrapperService.SetOccurrenceAsync(occurrenceViewModel.TriggerException, null);
                    }                    
                });
        }

        #endregion

    }
}
