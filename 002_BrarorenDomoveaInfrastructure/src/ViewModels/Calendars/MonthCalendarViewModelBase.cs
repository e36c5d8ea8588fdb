using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.Inputs;
using Braroren.Domovea.Infrastructure.Events.Connexion;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Events.Session;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Localization;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Infrastructure.ViewModels.Calendars 
{
   /// <summary>
   /// Calendar base viewmodel
   /// </summary>
   public abstract class MonthCalendarViewModelBase<T> : BrarorenViewModelBase
   {
      #region Private fields

      /// <summary>
      /// Number of day that is visible on the calendar
      /// </summary>
      protected const Int32 VisibleDayCount = 42;
      /// <summary>
      /// Date to display the calendar for
      /// </summary>
      private DateTime m_CurrentDate;

      /// <summary>
      /// First date of the currently displayed month
      /// </summary>
      private DateTime m_CurrentMonthDate;

      /// <summary>
      /// Defines if we are actually displaying the parameters
      /// </summary>
      private Boolean m_IsDisplayingParameters;

      /// <summary>
      /// Key of the display settings popup
      /// </summary>
      protected Guid? DisplaySettingsPopUpKey;

      /// <summary>
      /// DateSelectionMode 
      /// </summary>
      private readonly DateSelectionMode m_DateSelectionMode;

      #endregion

      #region Protected fields
      /// <summary>
      /// Calendar information and manipulation
      /// </summary>
      protected readonly Calendar CalendarInfos = new GregorianCalendar();

      /// <summary>
      /// List of day to present
      /// </summary>
      private readonly ObservableCollection<DayCalendarItemViewModelBase<T>> m_DayList;

      /// <summary>
      /// List of day names (according to region)
      /// </summary>
      private readonly ObservableCollection<string> m_DayNames;

      /// <summary>
      /// Command used to go to the previous month
      /// </summary>
      private DelegateCommand m_PreviousMonthCommand;

      /// <summary>
      /// Command used to go to the next month
      /// </summary>
      private DelegateCommand m_NextMonthCommand;

      /// <summary>
      /// Command used to go to back to current month
      /// </summary>
      private DelegateCommand m_SetTodayDateCommand;

      /// <summary>
      /// Command used to set the date
      /// </summary>
      private DelegateCommand m_SelectMonthDateCommand;

      /// <summary>
      /// Clocking service
      /// </summary>
      protected readonly IClockService ClockService;

      /// <summary>
      /// SizingService to calcul the size of the componants of the calendar
      /// </summary>
      private readonly ISizeService m_SizeService;
      #endregion

      #region Constructor
      /// <summary>
      /// All-argument constructor
      /// </summary>
      protected MonthCalendarViewModelBase(IClockService clockService, ISizeService sizeService, DateSelectionMode dateSelectionMode)
      {
         // The clock is read in the constructor, so a null clock service has to fail here rather
         // than later.
         if (clockService == null)
            throw new ArgumentNullException("clockService");
         if (sizeService == null)
            throw new ArgumentNullException("sizeService");
         ClockService = clockService;
         m_SizeService = sizeService;
         m_DateSelectionMode = dateSelectionMode;

         // Subscribe to events
         EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(OnUserConnexionStateChangedEvent, ThreadOption.UIThread);
         EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent, ThreadOption.UIThread);
         EventAggregator.GetEvent<CleanResourcesRequestEvent>().Subscribe(OnCleanResourcesRequestEvent, ThreadOption.UIThread);

         // The initial month is taken from the clock at construction time. OnNavigatedTo replaces
         // it on every navigation.
         m_CurrentDate = ClockService.CurrentTime;
         m_CurrentMonthDate = new DateTime(m_CurrentDate.Year, m_CurrentDate.Month, 1);

         // Initialize day list - this way we can refresh the calendar without
         // to redo the whole calendar. We keep one calendar instance per module.
         m_DayList = new ObservableCollection<DayCalendarItemViewModelBase<T>>();
         m_DayNames = new ObservableCollection<string>();
         // The day names come from CurrentDateFormat, which resolves ILocalizationService through
         // the service locator. The locator must therefore be configured before any calendar is
         // constructed.
         UpdateDayNames();
      }
      #endregion

      #region Public properties

      /// <summary>
      /// Date to display the calendar for
      /// </summary>
      public DateTime CurrentDate 
      {
         get { return m_CurrentDate; }
         set
         {
            if (m_CurrentDate == value)
               return;
            
            m_CurrentDate = value; 
            RaisePropertyChanged(() => CurrentDate);
         }
      }

      /// <summary>
      /// SizingService to calcul the size of the componants of the calendar
      /// </summary>
      public ISizeService SizeService
      {
         get { return m_SizeService; }
      }

      /// <summary>
      /// Current format chosen by the user to display dates
      /// </summary>
      public static DateTimeFormatInfo CurrentDateFormat
      {
         get
         {
            // Only a Gregorian calendar is accepted, because day and month arithmetic elsewhere
            // uses a GregorianCalendar. The lookup falls back from the localization culture, to
            // the current culture, to a Gregorian optional calendar of the current culture, and
            // finally to the invariant culture.
            ILocalizationService localizationService = CommonServiceLocator.ServiceLocator.Current.GetInstance<ILocalizationService>();

            if (localizationService != null && localizationService.CurrentCulture != null && localizationService.CurrentCulture.Calendar is GregorianCalendar)
            {
               return localizationService.CurrentCulture.DateTimeFormat;
            }
            // Keep the locale but change the calendar
            if (CultureInfo.CurrentCulture.Calendar is GregorianCalendar)
            {
               return CultureInfo.CurrentCulture.DateTimeFormat;
            }
            foreach (Calendar cal in CultureInfo.CurrentCulture.OptionalCalendars)
            {
               //C# implicit cast to GregorianCalendar would crash if the calendar isn't a gregorian one. 
               if (cal is GregorianCalendar)
               {
                  // A new CultureInfo is built because the DateTimeFormat of
                  // CultureInfo.CurrentCulture may be read-only, and its Calendar could not be
                  // reassigned.
                  DateTimeFormatInfo info = new CultureInfo(CultureInfo.CurrentCulture.Name).DateTimeFormat;
                  info.Calendar = cal;
                  return info;
               }
            }
            DateTimeFormatInfo infoTmp = new CultureInfo(CultureInfo.InvariantCulture.Name).DateTimeFormat;
            infoTmp.Calendar = new GregorianCalendar();
            return infoTmp;
         }
      }

      /// <summary>
      /// First date of the currently displayed month
      /// </summary>
      public DateTime CurrentMonthDate
      {
         get { return m_CurrentMonthDate; }
         set
         {
            // The value is stored without an equality check or normalisation. Callers pass the
            // first day of a month, and every assignment rebuilds the day grid and refreshes all
            // three commands.
            m_CurrentMonthDate = value;

            //Update UI
            RaisePropertyChanged(() => CurrentMonthDate);
            RaisePropertyChanged(() => CurrentMonthDateString);

            //Update calendar
            UpdateCalendar();
            OnCurrentMonthDateChanged(value);

            //Refresh the commands availability
            PreviousMonthCommand.RaiseCanExecuteChanged();
            NextMonthCommand.RaiseCanExecuteChanged();
            SetTodayDateCommand.RaiseCanExecuteChanged();
         }
      }

      /// <summary>
      /// Date under a string representation
      /// </summary>
      public string CurrentMonthDateString
      {
         get
         {
            // The month name uses CurrentUICulture, while the day names use CurrentDateFormat. The
            // two can differ in language.
            return string.Format(CultureInfo.CurrentUICulture, "{0:MMMM yyyy}", m_CurrentMonthDate);
         }
      }

      /// <summary>
      /// List of day to present
      /// </summary>
      public ObservableCollection<DayCalendarItemViewModelBase<T>> DayList
      {
         get
         {
            return m_DayList;
         }
      }

      /// <summary>
      /// List of day names (according to region)
      /// </summary>
      public ObservableCollection<string> DayNames
      {
         get
         {
            return m_DayNames;
         }
      }

      /// <summary>
      /// Defines if we are actually displaying the parameters
      /// </summary>
      public Boolean IsDisplayingParameters
      {
         get
         {
            return m_IsDisplayingParameters;
         }
         set
         {
            if (m_IsDisplayingParameters == value)
            {
               return;
            }

            m_IsDisplayingParameters = value;
            RaisePropertyChanged(() => IsDisplayingParameters);
            OnIsDisplayingParametersChanged(value);
         }
      }

      /// <summary>
      /// Command used to go to the previous month
      /// </summary>
      public DelegateCommand PreviousMonthCommand
      {
         get
         {
            return m_PreviousMonthCommand ?? (m_PreviousMonthCommand = new DelegateCommand(ShowPreviousMonth, CanShowPreviousMonth));
         }
      }

      /// <summary>
      /// Command used to go to the next month
      /// </summary>
      public DelegateCommand NextMonthCommand
      {
         get
         {
            return m_NextMonthCommand ?? (m_NextMonthCommand = new DelegateCommand(ShowNextMonth, CanShowNextMonth));
         }
      }

      /// <summary>
      /// Command used to select the displayed month and year
      /// </summary>
      public DelegateCommand SelectMonthDateCommand
      {
         get
         {
            return m_SelectMonthDateCommand ?? (m_SelectMonthDateCommand = new DelegateCommand(SelectMonthDate));
         }
      }

      /// <summary>
      /// Command used to go to back to current month
      /// </summary>
      public DelegateCommand SetTodayDateCommand
      {
         get
         {
            return m_SetTodayDateCommand ?? (m_SetTodayDateCommand = new DelegateCommand(SetTodayDate, CanSetTodayDate));
         }
      }
      #endregion


      #region Public methods
      /// <summary>
      /// Cleanup methods
      /// </summary>
      public virtual void Cleanup(Boolean fullCleanup)
      {
         base.Cleanup();

         if (fullCleanup)
         {
            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Unsubscribe(OnUserConnexionStateChangedEvent);
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(OnCultureInfoChangedEvent);
            EventAggregator.GetEvent<CleanResourcesRequestEvent>().Unsubscribe(OnCleanResourcesRequestEvent);
         }

         // Day items are cleaned on every cleanup, partial or full, but they stay in DayList. The
         // grid can still be refreshed afterwards.
         DayList.ToList().ForEach(day => day.Cleanup());
      }
      protected virtual DateTime GetMinDate()
      {
         return DateTime.MinValue;
      }
      protected virtual DateTime GetMaxDate()
      {
         return DateTime.MaxValue;
      }
      #endregion
      #region Protected methods
      /// <summary>
      /// Hide parameter silently, i.e. no event is risen.
      /// </summary>
      protected void SilentlyHideParameters()
      {
         // Unlike the IsDisplayingParameters setter, this skips OnIsDisplayingParametersChanged
         // and the equality check, and only notifies the view.
         m_IsDisplayingParameters = false;
         RaisePropertyChanged(() => IsDisplayingParameters);
      }

      /// <summary>
      /// Go to previous month
      /// </summary>
      private void ShowPreviousMonth()
      {
         // The check is repeated here because Execute can be called directly, without the view
         // consulting CanExecute first.
         if (CanShowPreviousMonth())
            CurrentMonthDate = CurrentMonthDate.AddMonths(-1);
      }

      /// <summary>
      /// Determines whether the previous month is available
      /// </summary>
      /// <returns>True if the command is available</returns>
      private bool CanShowPreviousMonth()
      {
         bool canShow = true;
         switch (m_DateSelectionMode)
         {
            case DateSelectionMode.None:
               break;
            case DateSelectionMode.AllowPast:
               // GetMinDate is compared with the first day of the previous month. A minimum of the
               // 15th therefore hides that whole month, even though part of it is within the
               // limit.
               canShow = CurrentMonthDate.AddMonths(-1) >= GetMinDate();
               break;
            case DateSelectionMode.AllowFuture:
               break;
            case DateSelectionMode.NoPast:
               canShow = CurrentMonthDate.AddMonths(-1) >= GetMinDate();
               break;
            case DateSelectionMode.PastAndFutureNoCurrentMonth:
               canShow = CurrentMonthDate.AddMonths(-1) >= GetMinDate();
               break;
            case DateSelectionMode.NoFuture:
               break;
         }
         return canShow;
      }

      /// <summary>
      /// Determines whether the next month is available
      /// </summary>
      /// <returns>True if the command is available</returns>
      private bool CanShowNextMonth()
      {
         bool canShow = true;
         switch (m_DateSelectionMode)
         {
            case DateSelectionMode.None:
               break;
            case DateSelectionMode.AllowPast:
               break;
            case DateSelectionMode.AllowFuture:
               // The comparison uses the first day of the next month, so a maximum of the 15th
               // still allows that month to be shown.
               canShow = CurrentMonthDate.AddMonths(1) <= GetMaxDate();
               break;
            case DateSelectionMode.NoPast:
               break;
            case DateSelectionMode.PastAndFutureNoCurrentMonth:
               canShow = CurrentMonthDate.AddMonths(1) <= GetMaxDate();
               break;
            case DateSelectionMode.NoFuture:
               canShow = CurrentMonthDate.AddMonths(1) <= GetMaxDate();
               break;
         }
         return canShow;
      }

      /// <summary>
      /// Go to next month
      /// </summary>
      private void ShowNextMonth()
      {
         if (CanShowNextMonth())
            CurrentMonthDate = CurrentMonthDate.AddMonths(1);
      }

      /// <summary>
      /// Go back to current month
      /// </summary>
      private void SetTodayDate()
      {
         CurrentMonthDate = new DateTime(ClockService.CurrentTime.Year, ClockService.CurrentTime.Month, 1);
      }

      /// <summary>
      /// Determines whether it's possible to go back to current date
      /// </summary>
      /// <returns>True if the go back is possible</returns>
      private bool CanSetTodayDate()
      {
         // Only year and month are compared, so the command is disabled whenever the current month
         // is displayed, whatever the day.
         return ClockService.CurrentTime.Year != CurrentMonthDate.Year ||
                ClockService.CurrentTime.Month != CurrentMonthDate.Month;
      }

      /// <summary>
      /// Open up a popup to set the date
      /// </summary>
      private void SelectMonthDate()
      {
         // The dialog starts from the current clock time rather than the displayed month. When it
         // is confirmed, the whole chosen date is assigned as CurrentMonthDate.
         DateSetterViewModel newFixedDate = new DateSetterViewModel(ClockService.CurrentTime, m_DateSelectionMode, GetMinDate(), GetMaxDate());
         DialogBoxService.ShowDialog("MonthDateSetterView", DialogType.OkCancel, SequencesResources.SelectModeYear, newFixedDate,
                                      () =>
                                      {
                                         if (!newFixedDate.IsCanceled)
                                         {
                                            CurrentMonthDate = newFixedDate.TemporaryDate;
                                         }
                                      });
      }

      /// <summary>
      /// Update the day names list according to the culture
      /// </summary>
      private void UpdateDayNames()
      {
         // Clear list
         DayNames.Clear();

         // Get properly shifted array of day names
         Shift(CurrentDateFormat.DayNames, (Int32)CurrentDateFormat.FirstDayOfWeek)
            .ToList().ForEach(d => DayNames.Add(d));
      }

      /// <summary>
      /// The positions argument must lie between 0 and array.Length. Otherwise Array.Copy throws.
      /// </summary>
      private static TU[] Shift<TU>(TU[] array, Int32 positions)
      {
         TU[] temporaryArray = new TU[array.Length];
         // The first `positions` items are moved to the end of the new array. For length 7 and
         // positions 1, item 0 lands at index 6.
         Array.Copy(array, 0, temporaryArray, array.Length - positions, positions); // Copy the last part of the original array into the start of the new array
         Array.Copy(array, positions, temporaryArray, 0, array.Length - positions); // Copy the first part of the original array into the end of the new array
         return temporaryArray;
      }

      /// <summary>
      /// Initialize the calendar data
      /// </summary>
      protected void InitializeCalendar()
      {
         DateTime firstDate;
         DateTime lastDate;
         DateTime firstDayOfMonth; 
         int lastMonthToDisplay;
         GetFirstAndLastDate(out firstDate, out lastDate, out firstDayOfMonth, out lastMonthToDisplay);
         
         for (Int32 dayIndex = 0; dayIndex < VisibleDayCount; ++dayIndex)
         {
            // Grid cell dayIndex corresponds to firstDayOfMonth plus (dayIndex - leading days).
            // With 3 leading days, cell 0 is the 29th of the previous month in a 31-day month.
            DateTime dateToAdd = CalendarInfos.AddDays(firstDayOfMonth, dayIndex - lastMonthToDisplay);
            // Only the month number is compared, not the year. In a 42-day grid, no adjacent day
            // can share the month number with a different year.
            m_DayList.Add(CreateCalendarItem(dateToAdd, dateToAdd.Month == CurrentMonthDate.Month));
         }
      }

      protected abstract DayCalendarItemViewModelBase<T> CreateCalendarItem(DateTime dateToAdd, bool isCurrentDay);
      /// <summary>
      /// Update the calendar data
      /// </summary>
      protected void UpdateCalendar()
      {
         DateTime firstDate;
         DateTime lastDate;
         DateTime firstDayOfMonth;
         int lastMonthToDisplay;
         GetFirstAndLastDate(out firstDate, out lastDate, out firstDayOfMonth, out lastMonthToDisplay);

         for (Int32 dayIndex = 0; dayIndex < VisibleDayCount; ++dayIndex)
         {
            Int32 dayOfMonthNumber = dayIndex - lastMonthToDisplay;
            DateTime currentDate = CalendarInfos.AddDays(firstDayOfMonth, dayOfMonthNumber);

            bool isSelectable;
            if (m_DateSelectionMode == DateSelectionMode.NoPast)
            {
               // Only NoPast greys out past days, by comparing date parts so that today stays
               // selectable. The other modes leave every visible day selectable.
               isSelectable = currentDate.Date >= ClockService.CurrentTime.Date;
            }
            else
            {
               isSelectable = true;
            }
            DayList[dayIndex].UpdateDates(currentDate, currentDate.Month == CurrentMonthDate.Month, isSelectable);
         }

         RefreshCalendarData(firstDate, lastDate, firstDayOfMonth, lastMonthToDisplay);
      }

      protected abstract void RefreshCalendarData(DateTime firtDate, DateTime lastDate, DateTime firstDayOfMonth, int lastMonthToDisplay);

      protected void GetFirstAndLastDate(out DateTime firtDate, out DateTime lastDate, out DateTime firstDayOfMonth, out int lastMonthToDisplay)
      {
         // First day of current month
         firstDayOfMonth = new DateTime(CurrentMonthDate.Year, CurrentMonthDate.Month, 1, 0, 0, 0);

         // Get day of the week from previous month to display
         lastMonthToDisplay = GetNumberOfDisplayedDaysFromPreviousMonth(firstDayOfMonth);

         // Compute the first date to display in the calendar)
         firtDate = firstDayOfMonth.AddDays(-lastMonthToDisplay);

         // Computed last date of the calendar
         lastDate = firstDayOfMonth.AddDays(VisibleDayCount - lastMonthToDisplay);
      }

      /// <summary>
      /// Compute the number of day of the previous month to display
      /// </summary>
      /// <param name="firstOfMonth">First day of the displayed month</param>
      /// <returns>Number of days  from the previous month to display</returns>
      private int GetNumberOfDisplayedDaysFromPreviousMonth(DateTime firstOfMonth)
      {
         // Adding 7 before the modulo keeps the result non-negative. With the month starting on a
         // Sunday (0) and weeks starting Monday (1): (0 - 1 + 7) % 7 = 6 leading days.
         Int32 numberOfDays = (CalendarInfos.GetDayOfWeek(firstOfMonth) - CurrentDateFormat.FirstDayOfWeek + 7) % 7;
         // A month starting on the first weekday gets a full leading week instead of none, so 1 to
         // 7 previous-month days are always shown.
         return numberOfDays == 0 ? 7 : numberOfDays;
      }

      /// <summary>
      /// Actions performed when the month changes
      /// </summary>
      /// <param name="newDate">First day of the new date</param>
      protected virtual void OnCurrentMonthDateChanged(DateTime newDate)
      {
      }
      #endregion

      #region Event handlers
      /// <summary>
      /// Called when the connected user is changed
      /// </summary>
      /// <param name="isConnected"></param>
      public void OnUserConnexionStateChangedEvent(bool isConnected)
      {
         if (!isConnected)
         {
            // Disconnection only cleans the day items and keeps the event subscriptions, so the
            // calendar still reacts once a user connects again.
            Cleanup(false);
         }
      }

      /// <summary>
      /// Called when a resources cleaning is requested
      /// </summary>
      /// <param name="isFinalCleaning"></param>
      private void OnCleanResourcesRequestEvent(bool isFinalCleaning)
      {
         if (isFinalCleaning)
         {
            Cleanup(true);
         }
      }

      /// <summary>
      /// Called when the current culture is changed
      /// </summary>
      /// <param name="cultureInfo">New culture</param>
      public virtual void OnCultureInfoChangedEvent(CultureInfo cultureInfo)
      {
         //Update to new language
         RaisePropertyChanged(() => CurrentMonthDateString);
         // Week order can change with the culture as well as the names, so the already-built day
         // grid is recomputed here.
         UpdateDayNames();
         if (DayList.Count == VisibleDayCount)
            UpdateCalendar();
      }

      protected virtual void OnIsDisplayingParametersChanged(bool isDisplayingParameters)
      {
      }

      /// <summary>
      /// Open the page with a new query string
      /// </summary>
      /// <param name="navigationContext"></param>
      public override void OnNavigatedTo(NavigationContext navigationContext)
      {
         // Extract query string from URL
         string encodedDate = navigationContext.Parameters["date"];

         Int64 queryStringDate;
         DateTime date;
         // Look in the query string to retrieve the date if there's one
         if (!string.IsNullOrEmpty(encodedDate) && Int64.TryParse(encodedDate, out queryStringDate))
         {
            // A tick count outside the DateTime range throws ArgumentOutOfRangeException, because
            // TryParse only checks that the value is a valid Int64.
            date = new DateTime(queryStringDate);
            CurrentMonthDate = new DateTime(date.Year, date.Month, 1);
         }
         else
         {
            CurrentMonthDate = new DateTime(ClockService.CurrentTime.Year, ClockService.CurrentTime.Month, 1);
         }

      }
      #endregion
   }
}
