/*
 * Dialog view model for editing a time of day as a TimeSpan, stepped by an hour, minute or second
 * through SetTimeCommand with h+, h-, m+, m-, s+ or s-, matched case-insensitively. MinimalTime
 * sets the floor and should be assigned before OriginalTime. CanSetTime is re-queried only when
 * TimeToSet changes, and setting OriginalTime copies into TimeToSet. Apply clears IsCanceled and
 * Close restores OriginalTime, and both close the dialog whose id was given to SetGuid. Until
 * SetGuid is called, they pass Guid.Empty.
 */
using System;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Commands;

namespace Braroren.Domovea.Infrastructure.ViewModels
{
    public class TimeSetterViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Upper limits for minute and second steps: one more step from 23:59 or from 23:59:59
        /// would reach 24:00, a full day.
        /// </summary>
        private static readonly TimeSpan OneMinuteToMidnight = new TimeSpan(23, 59, 0);
        private static readonly TimeSpan OneSecondToMidnight = new TimeSpan(23, 59, 59);

        private readonly IClockService m_ClockService;
        private TimeSpan m_TimeToSet;
        private TimeSpan m_OriginalTime;
        private TimeSpan m_MinimalTime;

        public bool IsCanceled { get; private set; }

        private Guid m_DialogId = Guid.Empty;

        public TimeSetterViewModel(IClockService clockService)
        {
            // Starts true so that only Apply reports acceptance.
            IsCanceled = true;
            m_MinimalTime = TimeSpan.Zero;

            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
            m_ClockService = clockService;
        }

        public TimeSpan OriginalTime
        {
            get
            {
                return m_OriginalTime;
            }
            set
            {
                m_OriginalTime = value;
                // The working value restarts from the original, which CloseTimeSetter later
                // restores.
                TimeToSet = m_OriginalTime;
            }
        }

        public TimeSpan MinimalTime
        {
            get
            {
                return m_MinimalTime;
            }
            set
            {
                // Does not refresh the step command, so the new floor takes effect at the next
                // TimeToSet change.
                m_MinimalTime = value;
            }
        }

        public TimeSpan TimeToSet
        {
            get
            {
                return m_TimeToSet;
            }
            set
            {
                // With no equality check, every assignment re-queries the step command and
                // notifies the two formatted strings derived from the value.
                m_TimeToSet = value;

                SetTimeCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged("TimeToSet", "TimeToSetString", "FullTimeToSetString");
            }
        }

        public string TimeToSetString
        {
            // A negative value shows the --:-- placeholder. Otherwise the span is added to today's
            // date so the clock service can format it as a time.
            get { return m_TimeToSet < TimeSpan.Zero ? "--:--" : m_ClockService.GetFormatedShortTimeString(DateTime.Today.Add(m_TimeToSet), false); }
        }

        public string FullTimeToSetString
        {
            get { return m_TimeToSet < TimeSpan.Zero ? "--:--" : m_ClockService.GetFormatedLongTimeString(DateTime.Today.Add(m_TimeToSet)); }
        }

        #region Apply Command
        private DelegateCommand m_ApplyTimeSetterCommand;
        public DelegateCommand ApplyTimeSetterCommand
        {
            get { return m_ApplyTimeSetterCommand ?? (m_ApplyTimeSetterCommand = new DelegateCommand(ApplyTimeSetter, CanApplyTimeSetter)); }
        }

        private bool CanApplyTimeSetter()
        {
            return true;
        }


        private void ApplyTimeSetter()
        {
            IsCanceled = false;
            DialogBoxService.CloseDialogById(m_DialogId, false);
        }
        #endregion

        #region Close Command
        private DelegateCommand m_CloseTimeSetterCommand;
        public DelegateCommand CloseTimeSetterCommand
        {
            get { return m_CloseTimeSetterCommand ?? (m_CloseTimeSetterCommand = new DelegateCommand(CloseTimeSetter, CanCloseTimeSetter)); }
        }

        private bool CanCloseTimeSetter()
        {
            return true;
        }


        private void CloseTimeSetter()
        {
            TimeToSet = m_OriginalTime;
            DialogBoxService.CloseDialogById(m_DialogId, false);
        }
        #endregion

        public void SetGuid(Guid dialogId)
        {
            m_DialogId = dialogId;
        }

        #region SetTime Command
        public DelegateCommand<string> SetTimeCommand
        {
            get { return m_SetTimeCommand ?? (m_SetTimeCommand = new DelegateCommand<string>(SetTime, CanSetTime)); }
        }

        private DelegateCommand<string> m_SetTimeCommand;

        private bool CanSetTime(string parameter)
        {
            bool canExecute = false;

            if (!string.IsNullOrEmpty(parameter))
            {
                switch (parameter.ToLower())
                {
                    case "h+":
                        // Allowed while the hour is below 23: 22:45 can become 23:45, but 23:10 is
                        // refused.
                        canExecute = (m_TimeToSet.Hours < 23);
                        break;
                    case "h-":
                        // Only the hour is checked, and SetTime raises any result below the floor
                        // to the floor. Example with MinimalTime 08:30: 09:10 steps to 08:10,
                        // which is clamped to 08:30.
                        canExecute = (m_TimeToSet.Hours > m_MinimalTime.Hours);
                        break;
                    case "m+":
                        canExecute = (m_TimeToSet < OneMinuteToMidnight);
                        break;
                    case "m-":
                        // When the hour is above the floor's hour, the threshold is -1, so any
                        // non-negative minute passes. Otherwise the minute must exceed the floor's
                        // minute. With MinimalTime 08:30, 09:00 can step to 08:59 and 08:31 to
                        // 08:30, but 08:30 is refused. With a zero floor, 00:00 is refused.
                        canExecute = ((m_TimeToSet.Minutes > (m_TimeToSet.Hours > m_MinimalTime.Hours ? -1 : m_MinimalTime.Minutes)));
                        break;
                    case "s+":
                        canExecute = (m_TimeToSet < OneSecondToMidnight);
                        break;
                    case "s-":
                        canExecute = (m_TimeToSet > m_MinimalTime);
                        break;
                }
            }

            return canExecute;
        }

        private void SetTime(string parameter)
        {
            if (!string.IsNullOrEmpty(parameter))
            {
                TimeSpan currentTime = m_TimeToSet;

                switch (parameter.ToLower())
                {
                    case "h+":
                        currentTime = m_TimeToSet.Add(TimeSpan.FromHours(1));
                        break;
                    case "h-":
                        currentTime = m_TimeToSet.Add(TimeSpan.FromHours(-1));
                        break;
                    case "m+":
                        currentTime = m_TimeToSet.Add(TimeSpan.FromMinutes(1));
                        break;
                    case "m-":
                        currentTime = m_TimeToSet.Add(TimeSpan.FromMinutes(-1));
                        break;
                    case "s+":
                        currentTime = m_TimeToSet.Add(TimeSpan.FromSeconds(1));
                        break;
                    case "s-":
                        currentTime = m_TimeToSet.Add(TimeSpan.FromSeconds(-1));
                        break;
                }

                // Only the lower bound is clamped here, so upper bounds hold only where CanSetTime
                // is consulted before execution.
                if (currentTime < m_MinimalTime)
                {
                    currentTime = m_MinimalTime;
                }

                TimeToSet = currentTime;
            }
        }
        #endregion

    }
}
