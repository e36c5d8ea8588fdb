/*
 * Holds the touch-panel settings that sit on top of the shared profile data inherited from
 * ProfileExtended: screen-saver, screen-off and sleep delays, an alarm clock, user detection,
 * screen luminosity and a LED. The parameterless constructor fixes the profile kind to
 * ProfileType.Domotouch through the base constructor, so callers only fill in properties
 * afterwards. Each property setter compares the incoming value with its backing field and returns
 * early when they are equal. Otherwise it stores the value and then calls the inherited
 * RaisePropertyChanged, so bound views hear only about real changes.
 */
using System;
using System.Linq.Expressions;
using Braroren.Domovea.Business.Profiles.Enums;

namespace Braroren.Domovea.Business.Profiles.Model
{
    /// <summary>
    /// Model pour le profile de type touchpad
    /// </summary>
    public class DomotouchProfileExtended : ProfileExtended
    {
        /// <summary>
        /// Backing fields keep their type defaults until a setter runs: the bools are false, the
        /// ints 0 and m_AlarmClockTime is TimeSpan.Zero.
        /// </summary>
        TimerDelay m_ScreenSaverDelay;
        TimerDelay m_TurnOffScreenDelay;
        TimerDelay m_ComputerSleepDelay;
        bool m_AlarmClockState;
        TimeSpan m_AlarmClockTime;
        bool m_UserDetectionState;
        DetectionThreshold m_UserDetectionThreshold;
        bool m_ScreenLuminosityState;
        int m_ScreenLuminosityValue;
        bool m_LedState;
        int m_LedValue;


        /// <summary>
        /// This is where the profile kind is chosen; the base class exposes ProfileType with a
        /// private setter, so it cannot be changed afterwards.
        /// </summary>
        public DomotouchProfileExtended()
            : base(ProfileType.Domotouch)
        {
        }

        public TimerDelay ScreenSaverDelay 
        {
            get { return m_ScreenSaverDelay; }
            set
            {
                // The early return means writing the same value twice raises at most one
                // notification; what counts as equal depends on the == that TimerDelay defines.
                if (m_ScreenSaverDelay == value)
                    return;

                m_ScreenSaverDelay = value;
                // The lambda names the property for the inherited RaisePropertyChanged; the field
                // is updated first, so handlers that read ScreenSaverDelay already see the new
                // value.
                RaisePropertyChanged(() => ScreenSaverDelay);
            }
        }

        public TimerDelay TurnOffScreenDelay 
        {
            get { return m_TurnOffScreenDelay; }
            set
            {
                if (m_TurnOffScreenDelay == value)
                    return;

                m_TurnOffScreenDelay = value;
                RaisePropertyChanged(() => TurnOffScreenDelay);
            }
        }

        public TimerDelay ComputerSleepDelay 
        {
            get { return m_ComputerSleepDelay; }
            set
            {
                if (m_ComputerSleepDelay == value)
                    return;

                m_ComputerSleepDelay = value;
                RaisePropertyChanged(() => ComputerSleepDelay);
            }
        }

        public bool AlarmClockState 
        {
            get { return m_AlarmClockState; }
            set
            {
                if (m_AlarmClockState == value)
                    return;

                m_AlarmClockState = value;
                RaisePropertyChanged(() => AlarmClockState);
            }
        }

        public TimeSpan AlarmClockTime 
        {
            get { return m_AlarmClockTime; }
            set
            {
                // TimeSpan equality compares ticks, so setting 07:00:00 when 07:00:00 is already
                // stored returns here without notifying.
                if (m_AlarmClockTime == value)
                    return;

                m_AlarmClockTime = value;
                RaisePropertyChanged(() => AlarmClockTime);
            }
        }

        public bool UserDetectionState 
        {
            get { return m_UserDetectionState; }
            set
            {
                if (m_UserDetectionState == value)
                    return;

                m_UserDetectionState = value;
                RaisePropertyChanged(() => UserDetectionState);
            }
        }

        public DetectionThreshold UserDetectionThreshold 
        {
            get { return m_UserDetectionThreshold; }
            set
            {
                if (m_UserDetectionThreshold == value)
                    return;

                m_UserDetectionThreshold = value;
                RaisePropertyChanged(() => UserDetectionThreshold);
            }
        }

        public bool ScreenLuminosityState 
        { 
            get { return m_ScreenLuminosityState; }
            set
            {
                if (m_ScreenLuminosityState == value)
                    return;

                m_ScreenLuminosityState = value;
                RaisePropertyChanged(() => ScreenLuminosityState);
            }
        }

        public int ScreenLuminosityValue 
        {
            get { return m_ScreenLuminosityValue; }
            set
            {
                // Any int is stored as given, with no range check; for example going from 0 to 80
                // stores 80 and raises a change for ScreenLuminosityValue, while setting 80 again
                // does nothing.
                if (m_ScreenLuminosityValue == value)
                    return;

                m_ScreenLuminosityValue = value;
                RaisePropertyChanged(() => ScreenLuminosityValue);
            }
        }

        public bool LedState 
        { 
            get { return m_LedState; }
            set
            {
                if (m_LedState == value)
                    return;

                m_LedState = value;
                RaisePropertyChanged(() => LedState);
            }
        }

        public int LedValue 
        { 
            get { return m_LedValue; }
            set 
            { 
                if (m_LedValue == value)
                    return;

                m_LedValue = value;
                RaisePropertyChanged(() => LedValue);
            }
        }
    }
}
