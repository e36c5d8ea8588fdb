/*
 * Keeps a working date that step commands move forward or back by a day, month or year, and shows
 * it as separate day, month and year strings. CanSetDate checks each step against the selection
 * mode, the optional minimum and maximum dates, and today's date from a clock service. The clock
 * service comes from the service locator. Every change to TemporaryDate re-raises all of its
 * derived strings and asks SetDateCommand to re-check whether each step is allowed.
 */
using System;
using Braroren.Domovea.Business.Inputs;
using Braroren.Domovea.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;

namespace Braroren.Domovea.Infrastructure.ViewModels
{
   /// <summary>
   /// Viewmodel related to a date setter
   /// </summary>
   public class DateViewModel : BrarorenViewModelBase
   {
      #region Fields
      private bool m_IsEnabled;
      private DateTime m_TemporaryDate;
      private readonly DateTime? m_MinDate;
      private readonly DateTime? m_MaxDate;
      private readonly IClockService m_Clock;
      private readonly DateSelectionMode m_DateSelectionMode;

      public DateViewModel(DateTime date, DateSelectionMode mode, DateTime? minDate = null, DateTime? maxDate = null)
      {
         // IsCanceled starts true and nothing in this class sets it back to false, so outside code
         // must clear it to mark an accepted date.
         IsCanceled = true;
         m_DateSelectionMode = mode;
         m_MinDate = minDate;
         m_MaxDate = maxDate;

         // The constructor throws before any date is set if no IClockService is registered.
         m_Clock = ServiceLocator.Current.GetInstance<IClockService>();
         if (m_Clock == null)
         {
            throw new NullReferenceException("DateViewModel (no clock service available)");
         }
         // Going through the property creates SetDateCommand and raises its CanExecuteChanged. If
         // date equals default(DateTime), the equality guard returns early instead.
         TemporaryDate = date;
      }
      #endregion

      #region Commands
      private DelegateCommand<string> m_SetDateCommand;
      public DelegateCommand<string> SetDateCommand
      {
         get
         {
            // CanSetDate and SetDate get the same string parameter, so each bound button passes
            // one of d+, d-, m+, m-, y+ or y-.
            return m_SetDateCommand ?? (m_SetDateCommand = new DelegateCommand<string>(SetDate, CanSetDate));
         }
      }
      #endregion
      #region Public properties

      public bool IsEnabled
      {
         get { return m_IsEnabled; }
         set
         {
            if (m_IsEnabled != value)
            {
               m_IsEnabled = value;
               RaisePropertyChanged(() => IsEnabled);
            }
         }
      }

      public bool IsCanceled { get; set; }

      public DateTime TemporaryDate
      {
         get { return m_TemporaryDate; }
         set
         {
            if (m_TemporaryDate == value)
               return;

            m_TemporaryDate = value;

            // The day, month and year strings have no backing fields, so their change
            // notifications must be raised here or bound text would go stale.
            RaisePropertyChanged(() => TemporaryDate);
            RaisePropertyChanged(() => TemporaryDateDay);
            RaisePropertyChanged(() => TemporaryDateMonth);
            RaisePropertyChanged(() => TemporaryDateMonthLight);
            RaisePropertyChanged(() => TemporaryDateYear);

            // Whether a step is allowed depends on TemporaryDate, so the enabled state of the
            // buttons is re-checked after each change.
            SetDateCommand.RaiseCanExecuteChanged();
         }
      }

      public string TemporaryDateDay
      {
         get
         {
            return TemporaryDate.ToString("dd");
         }
      }

      public string TemporaryDateMonth
      {
         get
         {
            // ToString with a format uses the current culture, so month names follow the active
            // language; MMMM gives the full name and MMM the short one.
            return TemporaryDate.ToString("MMMM");
         }
      }

      public string TemporaryDateMonthLight
      {
         get
         {
            return TemporaryDate.ToString("MMM");
         }
      }

      public string TemporaryDateYear
      {
         get
         {
            return TemporaryDate.ToString("yyyy");
         }
      }

      #endregion
      #region Private methods
      /// <summary>
      /// Determines whether the date can be changed as requested
      /// </summary>
      /// <returns>True if the date change is allowed</returns>
      private bool CanSetDate(string parameter)
      {
         bool result = false;
         // limitDate is today at midnight, so the time of day is dropped from the comparison.
         DateTime limitDate = new DateTime(m_Clock.CurrentTime.Year, m_Clock.CurrentTime.Month, m_Clock.CurrentTime.Day);
         if (!String.IsNullOrEmpty(parameter))
         {
            switch (parameter.ToLower())
            {
               case "d+":
                  // In AllowFuture and PastAndFutureNoCurrentMonth, a null m_MaxDate blocks every
                  // forward step. In NoFuture, a date of yesterday can step to today (equal to
                  // limitDate), but today cannot step to tomorrow. Any other mode always allows
                  // the step.
                  if ((m_DateSelectionMode == DateSelectionMode.AllowFuture) ||
                     (m_DateSelectionMode == DateSelectionMode.PastAndFutureNoCurrentMonth))
                     result = m_MaxDate != null && (TemporaryDate.AddDays(1) <= m_MaxDate);
                  else
                  {
                     if (m_DateSelectionMode == DateSelectionMode.NoFuture)
                        result = TemporaryDate.AddDays(1) <= limitDate;
                     else
                        result = true;
                  }
                  break;
               case "d-":
                  // Mirrors the forward case: backward steps need m_MinDate in those two modes,
                  // and NoPast stops at today's midnight.
                  if ((m_DateSelectionMode == DateSelectionMode.AllowPast) ||
                     (m_DateSelectionMode == DateSelectionMode.PastAndFutureNoCurrentMonth))
                     result = m_MinDate != null && (TemporaryDate.AddDays(-1) >= m_MinDate);
                  else
                  {
                     if (m_DateSelectionMode == DateSelectionMode.NoPast)
                        result = TemporaryDate.AddDays(-1) >= limitDate;
                     else
                        result = true;
                  }
                  break;
               case "m+":
                  // In NoFuture the whole date is compared, not just the month. On day 15 of the
                  // current month, a date on day 20 of the previous month cannot step forward,
                  // because the result, day 20, is later than today.
                  if ((m_DateSelectionMode == DateSelectionMode.AllowFuture) ||
                     (m_DateSelectionMode == DateSelectionMode.PastAndFutureNoCurrentMonth))
                     result = (m_MaxDate != null) && (TemporaryDate.AddMonths(1) <= m_MaxDate);
                  else
                  {
                     if (m_DateSelectionMode == DateSelectionMode.NoFuture)
                        result = TemporaryDate.AddMonths(1) <= limitDate;
                     else
                        result = true;
                  }
                  break;
               case "m-":
                  if ((m_DateSelectionMode == DateSelectionMode.AllowPast) ||
                     (m_DateSelectionMode == DateSelectionMode.PastAndFutureNoCurrentMonth))
                     result = (m_MinDate != null) && (TemporaryDate.AddMonths(-1) >= m_MinDate);
                  else
                  {
                     if (m_DateSelectionMode == DateSelectionMode.NoPast)
                        result = TemporaryDate.AddMonths(-1) >= limitDate;
                     else
                        result = true;
                  }
                  break;
               case "y+":
                  if ((m_DateSelectionMode == DateSelectionMode.AllowFuture) ||
                     (m_DateSelectionMode == DateSelectionMode.PastAndFutureNoCurrentMonth))
                     result = (m_MaxDate != null) && (TemporaryDate.AddYears(1) <= m_MaxDate);
                  else
                  {
                     if (m_DateSelectionMode == DateSelectionMode.NoFuture)
                        result = TemporaryDate.AddYears(1) <= limitDate;
                     else
                        result = true;
                  }
                  break;
               case "y-":
                  if ((m_DateSelectionMode == DateSelectionMode.AllowPast) ||
                     (m_DateSelectionMode == DateSelectionMode.PastAndFutureNoCurrentMonth))
                     result = (m_MinDate != null) && (TemporaryDate.AddYears(-1) >= m_MinDate);
                  else
                  {
                     if (m_DateSelectionMode == DateSelectionMode.NoPast)
                        result = TemporaryDate.AddYears(-1) >= limitDate;
                     else
                        result = true;
                  }
                  break;
            }
         }
         // An empty parameter, or one that is not a known step, leaves result false and the
         // command stays disabled.
         return result;
      }

      /// <summary>
      /// Set the date
      /// </summary>
      /// <param name="parameter">Requested date change</param>
      private void SetDate(string parameter)
      {
         // Applies the step without checking it again; the limits act only through CanSetDate as
         // the command's CanExecute.
         if (!String.IsNullOrEmpty(parameter))
         {
            // ToLower lets "D+" match "d+". Any other string leaves the date unchanged.
            switch (parameter.ToLower())
            {
               case "d+":
                  TemporaryDate = TemporaryDate.AddDays(1);
                  break;
               case "d-":
                  TemporaryDate = TemporaryDate.AddDays(-1);
                  break;
               case "m+":
                  // AddMonths clamps to the end of the target month, so day 31 stepping into a
                  // 30-day month becomes day 30.
                  TemporaryDate = TemporaryDate.AddMonths(1);
                  break;
               case "m-":
                  TemporaryDate = TemporaryDate.AddMonths(-1);
                  break;
               case "y+":
                  // AddYears from 29 February lands on 28 February in a non-leap year.
                  TemporaryDate = TemporaryDate.AddYears(1);
                  break;
               case "y-":
                  TemporaryDate = TemporaryDate.AddYears(-1);
                  break;
            }
         }
      }
      #endregion
   }
}
