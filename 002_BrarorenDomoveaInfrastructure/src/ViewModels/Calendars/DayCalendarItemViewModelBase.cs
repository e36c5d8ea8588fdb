/*
 * A generic base for one day cell in a calendar. It holds the date, an observable list of
 * appointments of type T, and two flags: whether the day is in the clock's current month and
 * whether it is today, both taken from the injected IClockService. UpdateDates and
 * UpdateAppointments let an existing instance be pointed at a new date and new contents without
 * being recreated. Derived classes decide what ShowDayDetailsCommand does and may override
 * UpdateCulture.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Infrastructure.ViewModels.Calendars
{
    public abstract class DayCalendarItemViewModelBase<T> : BrarorenViewModelBase
    {

        #region Fields

        private DateTime m_Day;
        private Boolean m_IsCurrentMonth;
        private Boolean m_IsCurrentDay;

        private readonly ObservableCollection<T> m_Appointments;
        private DelegateCommand m_ShowDayDetailsCommand;

        #endregion

        #region cstor

        protected DayCalendarItemViewModelBase(DateTime day, List<T> appointments, IClockService clockService)
        {
            // A null clock throws here, before anything below can read ClockService.
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");

            // This must be assigned before Day is set, because the Day setter reads
            // ClockService.CurrentTime.
            ClockService = clockService;

            m_Appointments = new ObservableCollection<T>();

            // If day equals default(DateTime), the setter returns early; IsCurrentDay is still
            // computed two lines below.
            Day = day;

            IsCurrentMonth = day.Month == clockService.CurrentTime.Month;
            IsCurrentDay = day.Date == clockService.CurrentTime.Date;

            // A null list leaves the collection empty. Items are added to the field directly,
            // before any binding exists.
            if (appointments != null)
                appointments.ForEach(t => m_Appointments.Add(t));
        }


        #endregion

        #region Properties

        public DateTime Day
        {
            get
            {
                return m_Day;
            }
            private set
            {
                if (m_Day == value)
                    return;

                m_Day = value;
                RaisePropertyChanged(() => Day);
                // The today flag is recomputed on every real date change.
                IsCurrentDay = m_Day.Date == ClockService.CurrentTime.Date;
            }
        }

        public ObservableCollection<T> Appointments
        {
            get
            {
                return m_Appointments;
            }
        }

        public Boolean IsCurrentMonth
        {
            get
            {
                return m_IsCurrentMonth;
            }
            private set
            {
                if (m_IsCurrentMonth == value)
                    return;

                m_IsCurrentMonth = value;
                RaisePropertyChanged(() => IsCurrentMonth);
            }
        }

        public Boolean IsCurrentDay
        {
            get
            {
                return m_IsCurrentDay;
            }
            set
            {
                if (m_IsCurrentDay == value)
                    return;

                m_IsCurrentDay = value;
                RaisePropertyChanged(() => IsCurrentDay);
            }
        }

        /// <summary>
        /// HasItems and AppointmentCount are derived and raise no notifications of their own. Only
        /// UpdateAppointments announces their changes, so edits made straight to Appointments leave
        /// bindings on them stale.
        /// </summary>
        public Boolean HasItems
        {
            get
            {
                return AppointmentCount > 0;
            }
        }

        public Int32 AppointmentCount
        {
            get { return m_Appointments.Count; }
        }

        public DelegateCommand ShowDayDetailsCommand
        {
            get
            {
                // No CanExecute predicate is given, so the command is always enabled.
                return m_ShowDayDetailsCommand ?? (m_ShowDayDetailsCommand = new DelegateCommand(ShowDayDetails));
            }
        }

        protected readonly IClockService ClockService;

        #endregion

        protected abstract void ShowDayDetails();

        #region Methods

        public void UpdateAppointments(List<T> appointments)
        {
            // Clearing and refilling the same instance keeps existing bindings attached. The
            // collection raises a Reset followed by one Add per item.
            Appointments.Clear();
            if (appointments != null)
                appointments.ForEach(t => Appointments.Add(t));

            RaisePropertyChanged(() => HasItems);
            RaisePropertyChanged(()=>AppointmentCount);
        }

        public void UpdateDates(DateTime newDate, Boolean isCurrentMonth, Boolean isActivate)
        {
            Day = newDate;
            // This is needed when newDate equals the current Day: the setter then returns early,
            // so without this line the flag would stay stale after the clock passes midnight.
            IsCurrentDay = Day.Date == ClockService.CurrentTime.Date;
            // Unlike the constructor, which computes this from the clock, the month flag here is
            // taken from the caller.
            IsCurrentMonth = isCurrentMonth;
            // Setting IsActive goes through the base setter, so a real change raises
            // IsActiveChanged and calls OnIsActiveChanged.
            IsActive = isActivate;
        }

        /// <summary>
        /// The default does nothing; derived cells can override it to reformat culture-dependent
        /// text.
        /// </summary>
        public virtual void UpdateCulture(CultureInfo cultureInfo)
        {
        }
        #endregion
    }
}
