/*
 * Holds the state of a dialog where the user picks a week model and a start and end date, and
 * exposes commands to edit either date, apply, or cancel. Editing a date opens a
 * DateSetterViewModel in a confirm dialog through DialogBoxService. When that dialog is not
 * canceled, the chosen date is written back through the StartDate or EndDate setter, and those
 * setters keep StartDate no later than EndDate. Apply and Cancel both close the dialog identified
 * by UniqueId and differ only in the value they store in IsAppliable, which records how the dialog
 * ended. Commands and the clock service are created lazily on first access and then reused.
 */
namespace Braroren.Domovea.Modules.Programs.ViewModels
{
    #region NameSpaces

    using System;
    using System.Collections.Generic;
    using Braroren.Domovea.Business.Inputs;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Localization;
    using Braroren.Domovea.Modules.Programs.ViewModels.Calendar;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Microsoft.Practices.Prism.Commands;
    using CommonServiceLocator;
    using System.Globalization;
    using Braroren.Evtarix.Modules.Programs.ViewModels.Calendar;
    #endregion NameSpaces

    /// <summary>
    /// Class view model of the week model setter.
    /// </summary>
    public class WeekModelSetterViewModel : BrarorenViewModelBase
    {
        #region Fields

        #region Private

        // Indicates if the selection was from user.
        private bool m_IsAppliable;

        /// <summary>
        /// Both dates stay at DateTime.MinValue until something assigns them.
        /// </summary>
        private DateTime m_StartDate;
        private DateTime m_EndDate;
        /// <summary>
        /// Stays null until a selection is assigned; nothing in this class chooses a default.
        /// </summary>
        private WeekModelItemViewModel m_SelectedWeekModel;
        private List<WeekModelItemViewModel> m_AvailableWeekModels;

        private DelegateCommand m_EditStartDateCommand;
        private DelegateCommand m_EditEndDateCommand;
        private DelegateCommand m_ApplyCommand;
        private DelegateCommand m_CancelCommand;

        /// <summary>
        /// Stays null until the ClockService getter resolves it from the service locator.
        /// </summary>
        private IClockService m_ClockService = null;

        #endregion Private

        #endregion Fields

        #region Properties

        #region NavigationCommands

        /// <summary>
        /// Edit the start date command.
        /// </summary>
        public DelegateCommand EditStartDateCommand
        {
            get
            {
                // The command is created on the first get and cached, so every binding gets the
                // same instance.
                return m_EditStartDateCommand ?? (m_EditStartDateCommand = new DelegateCommand(EditStartDate));
            }
        }

        /// <summary>
        /// Edit the end date command.
        /// </summary>
        public DelegateCommand EditEndDateCommand
        {
            get
            {
                return m_EditEndDateCommand ?? (m_EditEndDateCommand = new DelegateCommand(EditEndDate));
            }
        }

        /// <summary>
        /// The apply check mark command.
        /// </summary>
        public DelegateCommand ApplyCommand
        {
            get
            {
                return m_ApplyCommand ?? (m_ApplyCommand = new DelegateCommand(Apply));
            }
        }

        /// <summary>
        /// The cancel close selection command.
        /// </summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(Cancel));
            }
        }

        /// <summary>
        /// Used to get the current time.
        /// </summary>
        public IClockService ClockService
        {
            get
            {
                // The service is resolved from the service locator on first use and cached for
                // later reads; if the lookup throws, nothing is cached and the next access tries
                // again.
                return m_ClockService ?? (m_ClockService = ServiceLocator.Current.GetInstance<IClockService>());
            }
        }

        #endregion NavigationCommands

        #region Variables

        /// <summary>
        /// Collection of available week models.
        /// </summary>
        public List<WeekModelItemViewModel> AvailableWeekModels
        {
            get
            {
                return m_AvailableWeekModels;
            }
            set
            {
                // The comparison is by reference, so assigning the same list instance again raises
                // no notification, and changes made inside the list are never announced here.
                if (m_AvailableWeekModels == value) return;
                m_AvailableWeekModels = value;
                RaisePropertyChanged(() => AvailableWeekModels);
            }
        }

        /// <summary>
        /// The selected week model.
        /// </summary>
        public WeekModelItemViewModel SelectedWeekModel
        {
            get
            {
                return m_SelectedWeekModel;
            }
            set
            {
                if (m_SelectedWeekModel == value) return;
                m_SelectedWeekModel = value;
                RaisePropertyChanged(() => SelectedWeekModel);
            }
        }

        /// <summary>
        /// The start date.
        /// </summary>
        public DateTime StartDate
        {
            get { return m_StartDate; }
            set
            {
                if (m_StartDate != value)
                {
                    m_StartDate = value;

                    // A start later than the current end pushes the end forward to match, so a
                    // start on day 10 with an end on day 5 leaves both on day 10. The nested
                    // EndDate setter then finds the dates equal and does not call back into
                    // StartDate.
                    if (EndDate < StartDate)
                    {
                        EndDate = StartDate;
                    }

                    // StartDateString is derived from StartDate, so both are announced for the
                    // bindings to refresh.
                    RaisePropertyChanged(() => StartDate);
                    RaisePropertyChanged(() => StartDateString);
                }
            }
        }

        /// <summary>
        /// The start date as string.
        /// </summary>
        public string StartDateString
        {
            get
            {
                // Formats as a two-digit day, then the culture's full month name, then a
                // four-digit year, all in the current UI culture.
                return string.Format(CultureInfo.CurrentUICulture, "{0:dd MMMM yyyy}", StartDate);
            }
        }

        /// <summary>
        /// The end date.
        /// </summary>
        public DateTime EndDate
        {
            get { return m_EndDate; }
            set
            {
                if (m_EndDate != value)
                {
                    m_EndDate = value;

                    // This mirrors the StartDate setter: an end earlier than the current start
                    // pulls the start back to it. The nested setter then finds the dates equal, so
                    // the recursion stops after one step.
                    if (StartDate > EndDate)
                    {
                        StartDate = EndDate;
                    }

                    RaisePropertyChanged(() => EndDate);
                    RaisePropertyChanged(() => EndDateString);
                }
            }
        }

        /// <summary>
        /// The end date as string.
        /// </summary>
        public string EndDateString
        {
            get
            {
                return string.Format(CultureInfo.CurrentUICulture, "{0:dd MMMM yyyy}", EndDate);
            }
        }

        private void EditEndDate()
        {
            // The picker opens on the current end date. It cannot go earlier than the current
            // start date or later than one year after today's date from the clock service.
            var endDateEditor = new DateSetterViewModel(EndDate, DateSelectionMode.Day, StartDate, ClockService.CurrentTime.Date.AddYears(1));

            DialogBoxService.ShowDialog("DateSetterView", Domovea.Business.DialogService.DialogType.Confirm, SequencesResources.TriggerEditionEndDate,
                       endDateEditor,
                       () =>
                       {
                           // The callback runs when the date dialog closes. Only a confirmed date
                           // is written back, and it goes through the setter so the start and end
                           // order is kept.
                           if (!endDateEditor.IsCanceled)
                           {
                               EndDate = endDateEditor.TemporaryDate;
                           }
                       });
        }

        private void EditStartDate()
        {
            // The picker opens on the current start date and is limited to the range from today to
            // one year ahead, using the clock service's current date.
            var startDateEditor = new DateSetterViewModel(StartDate, DateSelectionMode.Day, ClockService.CurrentTime.Date, ClockService.CurrentTime.Date.AddYears(1));

            DialogBoxService.ShowDialog("DateSetterView", Domovea.Business.DialogService.DialogType.Confirm, SequencesResources.TriggerEditionStartDate,
                       startDateEditor,
                       () =>
                       {
                           if (!startDateEditor.IsCanceled)
                           {
                               StartDate = startDateEditor.TemporaryDate;
                           }
                       });
        }

        /// <summary>
        /// Return if the items were selected by user and can be used.
        /// </summary>
        public bool IsAppliable
        {
            // Set to true by Apply and to false by Cancel. The public setter lets other code reset
            // it.
            get
            {
                return m_IsAppliable;
            }
            set
            {
                m_IsAppliable = value;
            }
        }

        #endregion Variables

        #endregion Properties

        #region Methods

        /// <summary>
        /// The flag is set before the dialog closes, so code that reacts to the close already sees
        /// the confirmed state.
        /// </summary>
        private void Apply()
        {
            // Manage the validation of the dialog.
            m_IsAppliable = true;

            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId);
        }

        /// <summary>
        /// Clearing the flag also resets any earlier Apply, so only the latest way the dialog ended
        /// counts.
        /// </summary>
        private void Cancel()
        {
            // Manage the cancellation of the dialog.
            m_IsAppliable = false;

            // Will close the specified dialog without applying the editions.
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId);
        }

        #endregion Methods
    }
}
