/*
 * Dialog view model for choosing a date by stepping a working value one day, month or year at a
 * time through SetDateCommand, whose parameter is d+, d-, m+, m-, y+ or y-, matched
 * case-insensitively. TemporaryDate holds that working value. Every change announces the formatted
 * day, month and year strings and makes SetDateCommand re-query CanSetDate, so the limits chosen
 * by DateSelectionMode are checked again after each step. Apply clears IsCanceled and closes the
 * dialog registered under UniqueId, while Cancel closes it with IsCanceled still true. The caller
 * then reads IsCanceled and TemporaryDate.
 */
using System;
using Braroren.Domovea.Business.Inputs;
using Braroren.Domovea.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

namespace Braroren.Domovea.Infrastructure.ViewModels
{
    public class DateSetterViewModel : BrarorenViewModelBase
    {
        private DateTime m_TemporaryDate;
        /// <summary>
        /// Bounds used only by the MinLimit, MaxLimit and MinMaxLimit modes. When one is null, the
        /// lifted comparison with it is false, so every step toward that side is disabled.
        /// </summary>
        private readonly DateTime? m_MinDate;
        private readonly DateTime? m_MaxDate;

        /// <summary>
        /// Supplies the current time that the Past and Future modes compare against, after
        /// CanSetDate truncates it to midnight.
        /// </summary>
        private readonly IClockService m_Clock;
        private DateSelectionMode m_DateSelectionMode;

        private DelegateCommand m_ApplyCommand;
        private DelegateCommand m_CancelCommand;
        private DelegateCommand<string> m_SetDateCommand;

        public DateSetterViewModel(DateTime date, DateSelectionMode mode, DateTime? minDate = null, DateTime? maxDate = null)
        {
            // Starts true so that only Apply reports acceptance.
            IsCanceled = true;
            m_DateSelectionMode = mode;
            m_MinDate = minDate;
            m_MaxDate = maxDate;
            // Resolved from the global service locator. A missing registration throws here rather
            // than later inside CanSetDate, which reads the clock on every query.
            m_Clock = ServiceLocator.Current.GetInstance<IClockService>();
            if (m_Clock == null)
            {
                throw new NullReferenceException("DateSetterViewModel (no clock service available)");
            }
            // Assigned through the property last, after the mode, limits and clock are set. A date
            // equal to default(DateTime) matches the field's initial value, so the setter returns
            // early and raises nothing.
            TemporaryDate = date;
        }

        #region commands
        /// <summary>
        /// Each command is created on first access and then cached. CanApply and CanCancel always
        /// return true.
        /// </summary>
        public DelegateCommand ApplyCommand
        {
            get { return m_ApplyCommand ?? (m_ApplyCommand = new DelegateCommand(Apply, CanApply)); }
        }

        public DelegateCommand CancelCommand
        {
            get { return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(Cancel, CanCancel)); }
        }

        public DelegateCommand<string> SetDateCommand
        {
            get { return m_SetDateCommand ?? (m_SetDateCommand = new DelegateCommand<string>(SetDate, CanSetDate)); }
        }
        #endregion

        public bool IsCanceled { get; set; }

        public DateTime TemporaryDate
        {
            get { return m_TemporaryDate; }
            set
            {
                // An equal value returns early, so reassigning the same date neither notifies nor
                // re-queries the step command.
                if (m_TemporaryDate == value) return;
                m_TemporaryDate = value;
                RaisePropertyChanged(() => TemporaryDate);

                // These strings derive from TemporaryDate and are formatted with the current
                // culture: MMMM gives the full month name, MMM the abbreviation.
                RaisePropertyChanged(() => TemporaryDateDay);
                RaisePropertyChanged(() => TemporaryDateMonth);
                RaisePropertyChanged(() => TemporaryDateMonthLight);
                RaisePropertyChanged(() => TemporaryDateYear);
                SetDateCommand.RaiseCanExecuteChanged();
            }
        }

        public string TemporaryDateDay
        {
            get { return TemporaryDate.ToString("dd"); }
        }

        public string TemporaryDateMonth
        {
            get {return TemporaryDate.ToString("MMMM");}
        }

        public string TemporaryDateMonthLight
        {
            get {return TemporaryDate.ToString("MMM");}
        }

        public string TemporaryDateYear
        {
            get { return TemporaryDate.ToString("yyyy"); }
        }

        private bool CanSetDate(string parameter)
        {
            bool canExecute = false;

            // today is today's date at midnight, while TemporaryDate keeps its time of day.
            // Example: if TemporaryDate is yesterday at 10:00, d+ gives today at 10:00, which is
            // later than today at 00:00, so Future mode refuses the step.
            DateTime today = new DateTime(m_Clock.CurrentTime.Year, m_Clock.CurrentTime.Month, m_Clock.CurrentTime.Day);

            // A null, empty or unrecognized parameter leaves canExecute false.
            if (!string.IsNullOrEmpty(parameter))
            {
                switch (parameter.ToLower())
                {
                    case "d+":
                        // Forward steps are bounded by m_MaxDate in MaxLimit and MinMaxLimit
                        // modes, and by today in Future mode. Any other mode allows them.
                        if ((m_DateSelectionMode == DateSelectionMode.MaxLimit) || (m_DateSelectionMode == DateSelectionMode.MinMaxLimit))
                        {
                            canExecute = (TemporaryDate.AddDays(1) <= m_MaxDate);
                        }
                        else if (m_DateSelectionMode == DateSelectionMode.Future)
                        {
                            canExecute = (TemporaryDate.AddDays(1) <= today);
                        }
                        else
                        {
                            canExecute = true;
                        }
                        break;
                    case "d-":
                        // Backward steps mirror the forward ones: bounded by m_MinDate in MinLimit
                        // and MinMaxLimit modes, floored at today in Past mode, and unlimited
                        // otherwise.
                        if ((m_DateSelectionMode == DateSelectionMode.MinLimit) || (m_DateSelectionMode == DateSelectionMode.MinMaxLimit))
                        {
                            canExecute = (TemporaryDate.AddDays(-1) >= m_MinDate);
                        }
                        else if (m_DateSelectionMode == DateSelectionMode.Past)
                        {
                            canExecute = (TemporaryDate.AddDays(-1) >= today);
                        }
                        else
                        {
                            canExecute = true;
                        }
                        break;
                    case "m+":
                        if ((m_DateSelectionMode == DateSelectionMode.MaxLimit) || (m_DateSelectionMode == DateSelectionMode.MinMaxLimit))
                        {
                            // AddMonths clamps to the last valid day, so the date tested here is
                            // the one SetDate will produce. Example: January 31 plus one month is
                            // February 28, or 29 in a leap year.
                            canExecute = (TemporaryDate.AddMonths(1) <= m_MaxDate);
                        }
                        else if (m_DateSelectionMode == DateSelectionMode.Future)
                        {
                            canExecute = (TemporaryDate.AddMonths(1) <= today);
                        }
                        else
                        {
                            canExecute = true;
                        }
                        break;
                    case "m-":
                        if ((m_DateSelectionMode == DateSelectionMode.MinLimit) || (m_DateSelectionMode == DateSelectionMode.MinMaxLimit))
                        {
                            canExecute = (TemporaryDate.AddMonths(-1) >= m_MinDate);
                        }
                        else if (m_DateSelectionMode == DateSelectionMode.Past)
                        {
                            canExecute = (TemporaryDate.AddMonths(-1) >= today);
                        }
                        else
                        {
                            canExecute = true;
                        }
                        break;
                    case "y+":
                        if ((m_DateSelectionMode == DateSelectionMode.MaxLimit) || (m_DateSelectionMode == DateSelectionMode.MinMaxLimit))
                        {
                            canExecute = (TemporaryDate.AddYears(1) <= m_MaxDate);
                        }
                        else if (m_DateSelectionMode == DateSelectionMode.Future)
                        {
                            canExecute = (TemporaryDate.AddYears(1) <= today);
                        }
                        else
                        {
                            canExecute = true;
                        }
                        break;
                    case "y-":
                        if ((m_DateSelectionMode == DateSelectionMode.MinLimit) || (m_DateSelectionMode == DateSelectionMode.MinMaxLimit))
                        {
                            canExecute = (TemporaryDate.AddYears(-1) >= m_MinDate);
                        }
                        else if (m_DateSelectionMode == DateSelectionMode.Past)
                        {
                            canExecute = (TemporaryDate.AddYears(-1) >= today);
                        }
                        else
                        {
                            canExecute = true;
                        }
                        break;
                }
            }

            return canExecute;
        }

        /// <summary>
        /// Steps through the TemporaryDate property so notifications and the command re-query
        /// follow. No limit is checked here, so the limits hold only where CanSetDate is consulted
        /// before execution.
        /// </summary>
        private void SetDate(string parameter)
        {
            if (!string.IsNullOrEmpty(parameter))
            {
                switch (parameter.ToLower())
                {
                    case "d+":
                        TemporaryDate = TemporaryDate.AddDays(1);
                        break;
                    case "d-":
                        TemporaryDate = TemporaryDate.AddDays(-1);
                        break;
                    case "m+":
                        // Month steps are not reversible at month ends: from January 31, m+ then
                        // m- ends on January 28, or 29 in a leap year.
                        TemporaryDate = TemporaryDate.AddMonths(1);
                        break;
                    case "m-":
                        TemporaryDate = TemporaryDate.AddMonths(-1);
                        break;
                    case "y+":
                        TemporaryDate = TemporaryDate.AddYears(1);
                        break;
                    case "y-":
                        TemporaryDate = TemporaryDate.AddYears(-1);
                        break;
                }
            }
        }

        #region command method
        private bool CanApply()
        {
            return true;
        }

        private bool CanCancel()
        {
            return true;
        }

        private void Apply()
        {
            IsCanceled = false;
            // Cleared before closing, so the flag is already false once the dialog closes.
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId);
        }

        private void Cancel()
        {
            // IsCanceled stays true from the constructor, while TemporaryDate keeps whatever steps
            // were taken.
            DialogBoxService.CloseDialogByModuleViewModelId(UniqueId);
        }
        #endregion
    }
}
