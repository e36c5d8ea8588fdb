/*
 * Keeps the application's current time aligned with a server clock and formats times and dates for
 * display. InitServerDateTime takes the first valid server time, rewrites the local system clock,
 * records any remaining offset and starts a timer. Later server times go through SetCurrentTime,
 * which replaces the offset when it drifts or rewrites the clock again when drift grows large.
 * CurrentTime adds the stored offset to DateTime.Now. Changes to that offset, to the
 * sunrise/sunset times or to the 12/24-hour setting raise property-change notifications and
 * aggregator events, and the timer re-notifies listeners just after each minute boundary.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;

namespace Braroren.Domovea.Communication.Clock
{
    public class ClockService : BrarorenServiceBase, IClockService
    {
        #region Constants

        /// <summary>
        /// Length of one minute in milliseconds; OnTimerTick subtracts the elapsed part of the
        /// current minute from it to find the delay to the next minute boundary.
        /// </summary>
        private const int ClockRefreshMaxDelay = 60000;
        /// <summary>
        /// Tolerance in seconds within which a newly measured server offset counts as equal to the
        /// stored one, so small jitter does not replace it.
        /// </summary>
        private const int ShiftDeltaMax = 5;
        /// <summary>
        /// Offset beyond which CheckServerDateTime stops compensating and rewrites the system clock
        /// instead; a server time 6 minutes ahead exceeds it, 4 minutes ahead does not.
        /// </summary>
        public static readonly TimeSpan TimeDelta = TimeSpan.FromMinutes(5);

        #endregion

        /// <summary>
        /// Runs at SystemIdle priority on the application dispatcher, so ticks execute on the UI
        /// thread; it starts only once InitServerDateTime has received a valid server time.
        /// </summary>
        private readonly DispatcherTimer m_Timer;
        private TimeSpan m_MaxShiftBetweenServerAndClient = TimeSpan.FromSeconds(ShiftDeltaMax);
        private DateTime m_SunriseTime;
        private DateTime m_SunsetTime;
        /// <summary>
        /// Server time minus local time, added to DateTime.Now by CurrentTime; zero until a server
        /// time arrives, and changed only through SetShift so that listeners are notified.
        /// </summary>
        private TimeSpan m_ShiftBetweenServerAndClient = TimeSpan.Zero;

        #region Properties

        public ClockService()
        {
            // Application.Current must exist when the service is constructed, since its dispatcher
            // hosts the timer.
            m_Timer = new DispatcherTimer(DispatcherPriority.SystemIdle, Application.Current.Dispatcher);
            // Re-raises the culture-dependent properties whenever any component publishes a
            // culture change, including this class's own Is24HoursFormat setter.
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Win32 call that sets the machine clock from a local time rather than UTC, so
        /// SetSystemTime passes the DateTime components as they are.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool SetLocalTime([In] ref SystemTime st);

        #endregion

        #region Properties

        public DateTime SunsetTime
        {
            get { return m_SunsetTime; }
            private set
            {
                // Equal values return early, so subscribers see no event for a repeated update.
                if (m_SunsetTime == value)
                {
                    return;
                }
                m_SunsetTime = value;
                // The string form is raised too because it is derived from this value; the
                // aggregator event carries the new time to listeners outside data binding.
                RaisePropertyChanged(() => SunsetTime);
                RaisePropertyChanged(() => SunsetTimeString);
                EventAggregator.GetEvent<SunsetTimeChangedEvent>().Publish(SunsetTime);
            }
        }

        public string SunsetTimeString
        {
            get
            {
                // Two-line layout only matters in 12-hour mode on a culture without AM/PM
                // designators, where the am/pm suffix goes on its own line.
                return GetFormatedShortTimeString(SunsetTime, true);
            }
        }

        public DateTime SunriseTime
        {
            get { return m_SunriseTime; }
            private set
            {
                if (m_SunriseTime == value)
                {
                    return;
                }
                m_SunriseTime = value;
                RaisePropertyChanged(() => SunriseTime);
                RaisePropertyChanged(() => SunriseTimeString);
                EventAggregator.GetEvent<SunriseTimeChangedEvent>().Publish(SunriseTime);
            }
        }

        public string SunriseTimeString
        {
            get
            {
                return GetFormatedShortTimeString(SunriseTime, true);
            }
        }

        public DateTime CurrentTime
        {
            // Computed on every read, so it moves with the local clock; with a shift of +3 s, a
            // local time of 10:00:00 reads as 10:00:03.
            get { return DateTime.Now + m_ShiftBetweenServerAndClient; }
        }

        public string CurrentDateString
        {
            get { return CurrentTime.ToLongDateString(); }
        }

        public string CurrentDateTimeString
        {
            // The date part applies the localized resource pattern to CurrentTime, and the time
            // part follows the 12/24-hour setting; the two are joined by " - ".
            get { return string.Format("{0} - {1}", string.Format(MeasuringResources.CurrentDateString, CurrentTime), GetFormatedShortTimeString(CurrentTime)); }
        }

        private int m_UtcOffset;
        public int UtcOffset
        {
            get { return m_UtcOffset; }
            set
            {
                m_UtcOffset = value;
                RaisePropertyChanged(() => UtcOffset);
            }
        }

        private bool m_Is24HoursFormat;
        public bool Is24HoursFormat
        {
            get { return m_Is24HoursFormat; }
            set
            {
                if (m_Is24HoursFormat == value)
                {
                    return;
                }
                m_Is24HoursFormat = value;
                RaisePropertyChanged(() => Is24HoursFormat);
                // Formatted time strings depend on this flag, so current-time listeners are
                // refreshed, and the published culture event makes OnCultureInfoChangedEvent
                // refresh the date strings as well.
                NotifyCurrentTimeChanged();
                // Raise event culture has changed
                EventAggregator.GetEvent<CultureInfoChangedEvent>().Publish(Thread.CurrentThread.CurrentCulture);
            }
        }

        #endregion

        #region Setters/Getters

        public void SetCurrentTime(DateTime newTime)
        {
            // The offset is adjusted before notifying, so listeners read CurrentTime with the
            // updated shift.
            CheckServerDateTime(newTime);
            NotifyCurrentTimeChanged();
        }

        public void SetSunsetTime(DateTime newTime)
        {
            SunsetTime = newTime;
        }

        public void SetSunriseTime(DateTime newTime)
        {
            SunriseTime = newTime;
        }

        public void InitServerDateTime(DateTime serverTime)
        {
            // DateTime.MinValue means no server time and leaves the clock, the offset and the
            // timer unchanged.
            if (serverTime > DateTime.MinValue)
            {
                // The system clock is rewritten first, so the shift only holds what that could not
                // correct.
                SetSystemTime(serverTime);
                // Measured right after the clock rewrite, so it is usually under a second, and
                // GetShiftFromDate rounds such a value to zero.
                TimeSpan shift = GetShiftFromDate(serverTime);
                SetShift(shift);
                m_Timer.Stop();
                // First tick comes 2 s after start; OnTimerTick then realigns the interval to the
                // next minute boundary.
                m_Timer.Interval = TimeSpan.FromSeconds(2);
                m_Timer.Tick += OnTimerTick;
                m_Timer.Start();
            }
        }

        public static void SetSystemTime(DateTime time)
        {
            // Components are copied from the DateTime as given, with no UTC conversion, because
            // SetLocalTime expects local time.
            SystemTime st = new SystemTime
            {
                Year = (short)time.Year,
                Month = (short)time.Month,
                Day = (short)time.Day,
                Hour = (short)time.Hour,
                Minute = (short)time.Minute,
                Second = (short)time.Second,
                Milliseconds = (short)time.Millisecond
            };
            SetLocalTime(ref st);
        }

        public void CheckServerDateTime(DateTime serverTime)
        {
            if (serverTime > DateTime.MinValue)
            {
                TimeSpan shift = GetShiftFromDate(serverTime);
                // Difference between the stored and the freshly measured offset; with 0 s stored,
                // a measured +7 s gives -7 s, which is outside the ±5 s window, so the new offset
                // replaces the old one, while a measured +3 s keeps the stored 0 s.
                TimeSpan delta = m_ShiftBetweenServerAndClient.Subtract(shift);
                if (delta < m_MaxShiftBetweenServerAndClient.Negate() || delta > m_MaxShiftBetweenServerAndClient)
                {
                    // Client hour should be too late/too early => replace time
                    SetShift(shift);
                }
                // Checked on the newly measured offset, not on the stored one: beyond ±5 minutes
                // the system clock is rewritten and the offset measured again, which normally
                // brings it near zero.
                if (shift > TimeDelta || shift < TimeDelta.Negate())
                {
                    // Date should be false => set client time to server time
                    SetSystemTime(serverTime);
                    // Measured again because the earlier shift was computed against the old system
                    // clock.
                    SetShift(GetShiftFromDate(serverTime));
                }
            }
        }

        private void SetShift(TimeSpan shift)
        {
            m_ShiftBetweenServerAndClient = shift;
            // Every offset change re-notifies CurrentTime and the strings derived from it.
            NotifyCurrentTimeChanged();
        }

        private TimeSpan GetShiftFromDate(DateTime dateTime)
        {
            // Positive when the given time is ahead of the local clock.
            TimeSpan shift = dateTime - DateTime.Now;
            // Differences under one second either way count as zero, which absorbs the delay
            // between reading the server time and processing it; +0.8 s becomes zero, while +1.2 s
            // is kept.
            if (shift > TimeSpan.FromSeconds(-1) && shift < TimeSpan.FromSeconds(1))
            {
                shift = TimeSpan.Zero;
            }
            return shift;
        }

        private void NotifyCurrentTimeChanged()
        {
            RaisePropertyChanged(() => CurrentTime);
            RaisePropertyChanged(() => CurrentDateString);
            RaisePropertyChanged(() => CurrentDateTimeString);
            // Sunrise and sunset strings are included because this method also runs when the
            // 12/24-hour setting changes, and their format depends on it.
            RaisePropertyChanged(() => SunriseTimeString);
            RaisePropertyChanged(() => SunsetTimeString);
            EventAggregator.GetEvent<CurrentTimeChangedEvent>().Publish(CurrentTime);
        }

        public string GetFormatedDateString(DateTime date, string formatString)
        {
            // Rewrites a composite format string for the selected clock: each 't' becomes a full
            // time pattern and the case of each hour letter is switched, so in 24-hour mode
            // '{0:dd/MM t}' becomes '{0:dd/MM HH:mm}'; every 't' and 'h' in the string is
            // affected.
            var stringFormat = Is24HoursFormat ? formatString.Replace("t", "HH:mm").Replace('h', 'H') : formatString.Replace("t", "hh:mm tt").Replace('H', 'h');
            return string.Format(CultureInfo.CurrentUICulture, stringFormat, date);
        }

        public string GetFormatedHourString(DateTime date)
        {
            if (Is24HoursFormat)
            {
                // Hour with no padding, such as 7 or 19.
                return date.Hour.ToString(CultureInfo.InvariantCulture);
            }

            // Cultures with no AM/PM designators get a fixed lowercase suffix computed from the
            // hour, where hours 12 to 23 count as pm.
            if (string.IsNullOrEmpty(CultureInfo.CurrentUICulture.DateTimeFormat.AMDesignator) && string.IsNullOrEmpty(CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator))
            {
                // {0:hh} pads to two digits, so 19:00 gives "07pm".
                return string.Format("{0:hh}{1}", date, date.Hour > 11 ? "pm" : "am");
            }
            // Otherwise the current culture's own designator is used, with spaces removed and the
            // text lower-cased, so "7 PM" becomes "7pm".
            return date.ToString("h tt").Replace(" ", string.Empty).ToLower();
        }

        /// <summary>
        /// Return a short representation of time for current culture
        /// </summary>
        /// <param name="date">The date to use</param>
        /// <param name="twoLinesFormat">true to display time on 2 lines</param>
        /// <returns>A short representation</returns>
        public string GetFormatedShortTimeString(DateTime date, bool twoLinesFormat = false)
        {
            if (Is24HoursFormat)
            {
                return string.Format("{0:HH:mm}", date);
            }

            if (string.IsNullOrEmpty(CultureInfo.CurrentUICulture.DateTimeFormat.AMDesignator) && string.IsNullOrEmpty(CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator))
            {
                // 14:05 gives "02:05 pm", or "02:05" and "pm" on two separate lines.
                return twoLinesFormat ? string.Format("{0:hh:mm}\n{1}", date, date.Hour > 11 ? "pm" : "am") : string.Format("{0:hh:mm} {1}", date, date.Hour > 11 ? "pm" : "am");
            }
            // Lower-casing turns the culture's designator into "am" or "pm" style text, such as
            // "02:05 pm".
            return date.ToString("hh:mm tt").ToLower();
        }

        /// <summary>
        /// Return a long representation of time for current culture
        /// </summary>
        /// <param name="date">The date to use</param>
        /// <returns>A long representation</returns>
        public string GetFormatedLongTimeString(DateTime date)
        {
            if (Is24HoursFormat)
            {
                return string.Format("{0:HH:mm:ss}", date);
            }

            if (string.IsNullOrEmpty(CultureInfo.CurrentUICulture.DateTimeFormat.AMDesignator) && string.IsNullOrEmpty(CultureInfo.CurrentUICulture.DateTimeFormat.PMDesignator))
            {
                // Same rule as the short form with seconds added, so 14:05:09 gives "02:05:09 pm".
                return string.Format("{0:hh:mm:ss} {1}", date, date.Hour > 11 ? "pm" : "am");
            }
            return date.ToString("hh:mm:ss tt").ToLower();
        }

        /// <summary>
        /// Return a smart date string
        /// </summary>
        /// <param name="date">The date to use</param>
        /// <returns>A smart representation (Today, Yesterday, Tomorrow or formatted date (<see cref="OthersResources.DateShortFormat"/>))</returns>
        public string GetFormatedSmartDate(DateTime date)
        {
            string readableHour = null;

            // Named days are used only when the date falls in the same month and year as
            // CurrentTime, by comparing day numbers; if today is the 15th, the 14th gives
            // Yesterday and the 16th gives Tomorrow.
            if (CurrentTime.Month == date.Month && CurrentTime.Year == date.Year)
            {
                if (CurrentTime.Day == date.Day)
                {
                    readableHour = OthersResources.Today;
                }
                else if (CurrentTime.Day == (date.Day + 1))
                {
                    readableHour = OthersResources.Yesterday;
                }
                else if (CurrentTime.Day == (date.Day - 1))
                {
                    readableHour = OthersResources.Tomorrow;
                }
            }
            // Any other date uses the short date format from the resources.
            return readableHour ?? date.ToString(OthersResources.DateShortFormat);
        }

        /// <summary>
        /// Return a smart date and time string
        /// </summary>
        /// <param name="date">The date to use</param>
        /// <param name="isShortModePrefered">true to use short mode (Today, Yesterday, Tomorrow => 01/12/2012) else (Today, Yesterday, Tomorrow => 01 December 2012)</param>
        /// <returns>A smart representation (Today, Yesterday, Tomorrow or formatted date (<see cref="OthersResources.DateShortFormat"/>))</returns>
        public string GetFormatedSmartDateAndTime(DateTime date, bool isShortModePrefered = false)
        {
            string readableHour = null;

            if (CurrentTime.Month == date.Month && CurrentTime.Year == date.Year)
            {
                if (CurrentTime.Day == date.Day)
                {
                    readableHour = OthersResources.Today;
                }
                else if (CurrentTime.Day == (date.Day + 1))
                {
                    readableHour = OthersResources.Yesterday;
                }
                else if (CurrentTime.Day == (date.Day - 1))
                {
                    readableHour = OthersResources.Tomorrow;
                }
            }
            if (readableHour == null)
            {
                // Dates without a named day use either the short date resource or the TimeFormat
                // resource, depending on isShortModePrefered.
                readableHour = date.ToString(isShortModePrefered ? OthersResources.DateShortFormat : OthersResources.TimeFormat);
            }
            // The short time is always appended, even after Today, Yesterday or Tomorrow.
            return string.Format("{0} {1}", readableHour, GetFormatedShortTimeString(date));
        }

        #endregion
        #region EventHanlders

        private void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            // Is24HoursFormat is re-raised too, so bindings read it again after a culture change.
            RaisePropertyChanged(() => Is24HoursFormat);
            RaisePropertyChanged(() => SunsetTimeString);
            RaisePropertyChanged(() => SunriseTimeString);
            RaisePropertyChanged(() => CurrentDateString);
            RaisePropertyChanged(() => CurrentDateTimeString);
        }

        private void OnTimerTick(object sender, EventArgs e)
        {
            // Stopped before the interval changes, so the new delay counts from this tick.
            m_Timer.Stop();
            DateTime time = CurrentTime;
            // Milliseconds left until the next whole minute of CurrentTime; at 10:15:42.300 this
            // is 60000 - 42300 = 17700 ms.
            var forward = ClockRefreshMaxDelay - ((time.Second * 1000) + time.Millisecond);
            if (forward <= 0)
            {
                forward = ClockRefreshMaxDelay;
            }
            // A 50 ms margin makes the tick land just after the boundary, so the displayed minute
            // has already changed; 17700 becomes 17750.
            forward += 50;
            m_Timer.Interval = TimeSpan.FromMilliseconds(forward);
            m_Timer.Start();
            // Notification follows rescheduling, so each tick refreshes bindings about once per
            // minute.
            NotifyCurrentTimeChanged();
        }

        #endregion
    }
}
