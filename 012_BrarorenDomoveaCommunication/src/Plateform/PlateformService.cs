using System;
using System.Windows;
using System.Windows.Interop;
using Braroren.Domovea.Business.Profiles.Enums;
using Braroren.Domovea.Helpers.Enumerations;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Client.SystemManagement.Common;
using Braroren.Open.Client.SystemManagement.Common.Energy;
using Braroren.Open.Client.SystemManagement.Domotouch;
using Braroren.Open.Client.SystemManagement.Domotouch.Power;
using Braroren.Open.Client.SystemManagement.Domotouch.Settings;

namespace Braroren.Domovea.Communication.Plateform
{
    /// <summary>
    /// Represents the service to provide technical informations form all device used on newbox.
    /// </summary>
    public class PlateformService : BrarorenServiceBase, IPlateformService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlateformService"/> class.
        /// </summary>
        public PlateformService()
        {
            // The shared Domotouch instance is initialized once per process, so a second service
            // instance skips subscribing and initializing again; only the first instance logs
            // device events.
            if (DomotouchSystemManager.DomotouchInstance.Power.Initialized)
                return;

            // Handlers are attached before Init so that events and errors raised during
            // initialization are logged too.
            DomotouchSystemManager.DomotouchInstance.Event += OnDomotouchInstanceEvent;
            DomotouchSystemManager.DomotouchInstance.ErrorEvent += OnDomotouchInstanceErrorEvent;
            DomotouchSystemManager.DomotouchInstance.Init();
        }

        #region IPlateformService Members

        /// <summary>
        /// Gets or sets a value indicating whether LED indicator should be on or not
        /// </summary>
        public bool LedEnabled
        {
            // Any LED behaviour other than AutomaticOnOff, including values set outside this
            // service, reads as disabled.
            get { return DomotouchSystemManager.DomotouchInstance.Settings.LedBehaviour == ELedBehaviours.AutomaticOnOff; }
            set
            {
                // Disabling maps to AlwaysOff, so a previous behaviour other than these two is not
                // restored when re-enabled.
                DomotouchSystemManager.DomotouchInstance.Settings.LedBehaviour = value ? ELedBehaviours.AutomaticOnOff : ELedBehaviours.AlwaysOff;
            }
        }

        /// <summary>
        /// Gets or sets the LED brightness level.
        /// </summary>
        /// <remarks>OpenDomotouchManager: percentage from 0 (fully off) to 100 (fully on)</remarks>
        public double LedBrightnessLevel
        {
            get { return DomotouchSystemManager.DomotouchInstance.Settings.LedValue; }
            set
            {
                // The value is passed through unchanged, so the caller keeps it within the
                // percentage range the device accepts.
                DomotouchSystemManager.DomotouchInstance.Settings.LedValue = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating which brightess mode is selected. True if LCD brightness is set automatically according to ambiance.
        /// </summary>
        public bool AutoBrightnessEnabled
        {
            // Automatic brightness is the ambient light sensor state; any status other than On
            // reads as manual mode.
            get { return DomotouchSystemManager.DomotouchInstance.Settings.AmbientLightSensorStatus == ESensorStatus.On; }
            set
            {
                DomotouchSystemManager.DomotouchInstance.Settings.AmbientLightSensorStatus = value ? ESensorStatus.On : ESensorStatus.Off;
            }
        }

        /// <summary>
        /// Gets or sets the brightness level if manual brightness mode is selected.
        /// </summary>
        public double BrightnessLevel
        {
            get { return DomotouchSystemManager.DomotouchInstance.Settings.BrightnessPercentCurrentValue; }
            set { DomotouchSystemManager.DomotouchInstance.Settings.BrightnessPercentCurrentValue = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating the current approach detection level to wake up device.
        /// </summary>
        public DetectionThreshold DetectionLevel
        {
            // Maps between the device proximity levels and the application thresholds, so both
            // enums need matching members for the mapping to hold in both directions.
            get { return EnumerationsHelper.Map<EProximityLevels, DetectionThreshold>(DomotouchSystemManager.DomotouchInstance.Settings.ProximityLevelDisplayThreshold); }
            set { DomotouchSystemManager.DomotouchInstance.Settings.ProximityLevelDisplayThreshold = EnumerationsHelper.Map<DetectionThreshold, EProximityLevels>(value); }
        }

        /// <summary>
        /// Gets a value indicating whether approach detection is activated or not.
        /// </summary>
        public bool DetectionEnabled
        {
            // Any sensor status other than On reads as detection disabled.
            get { return DomotouchSystemManager.DomotouchInstance.Settings.ProximitySensorStatus == ESensorStatus.On; }
            set { DomotouchSystemManager.DomotouchInstance.Settings.ProximitySensorStatus = value ? ESensorStatus.On : ESensorStatus.Off; }
        }

        /// <summary>
        /// Gets a value indicating whether Wake up timer is enabled.
        /// </summary>
        public bool WakeUpTimerIsEnabled
        {
            get { return DomotouchSystemManager.DomotouchInstance.Power.WakeUpTimerIsEnabled; }
        }

        /// <summary>
        /// Gets and sets the Wake up timer value.
        /// </summary>
        public TimeSpan WakeUpTimerValue
        {
            get { return DomotouchSystemManager.DomotouchInstance.Power.WakeUpTimerValue; }
            set { DomotouchSystemManager.DomotouchInstance.Power.WakeUpTimerValue = value; }
        }

        /// <summary>
        /// Gets and sets the time out delay to trigger the screen saver.
        /// </summary>
        public int ScreenSaverTimeOutDelay
        {
            get
            {
                // Zero means the screen saver is inactive, whatever timeout is still stored.
                return !EnergyManager.GetScreenSaverActive() ? 0 : EnergyManager.GetScreenSaverTimeout() / 60;
            }
            set
            {
                // Zero turns the screen saver off and leaves the stored timeout untouched.
                if (value == 0)
                {
                    EnergyManager.SetScreenSaverActive(false);
                    return;
                }

                EnergyManager.SetScreenSaverActive(true);
                // The value is in minutes and the stored timeout in seconds: 5 is stored as 300. A
                // negative value is not rejected here.
                EnergyManager.SetScreenSaverTimeout(value * 60);
            }
        }

        /// <summary>
        /// Gets and sets the time out delay to trigger the standby mode.
        /// </summary>
        public TimerDelay DisplayOffTimeOutDelay
        {
            // Both delays go through the same mapping between ETimerDelayValues and TimerDelay.
            get { return EnumerationsHelper.Map<ETimerDelayValues, TimerDelay>(DomotouchSystemManager.DomotouchInstance.Power.DisplayOffTimeOutDelay); }
            set { DomotouchSystemManager.DomotouchInstance.Power.DisplayOffTimeOutDelay = EnumerationsHelper.Map<TimerDelay, ETimerDelayValues>(value); }
        }

        /// <summary>
        /// Gets and sets the time out delay to turn off the display.
        /// </summary>
        public TimerDelay StandbyTimeOutDelay
        {
            get { return EnumerationsHelper.Map<ETimerDelayValues, TimerDelay>(DomotouchSystemManager.DomotouchInstance.Power.StandbyTimeOutDelay); }
            set { DomotouchSystemManager.DomotouchInstance.Power.StandbyTimeOutDelay = EnumerationsHelper.Map<TimerDelay, ETimerDelayValues>(value); }
        }

        /// <summary>
        /// Starts the calibration procedure.
        /// </summary>
        /// <returns>True is calibration is possible. False otherwise.</returns>
        /// <remarks>The calibration procedure can fail if the screen is not calibrable or if another calibration is already in progress.</remarks>
        public bool Calibrate()
        {
            // Stays false unless calibration is available, initializes and launches.
            var result = false;
            if (DomotouchSystemManager.DomotouchInstance.Touchscreen.IsCalibrationAvailable)
            {
                Logger.Log("Calibration available", Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.None);
                // Calibration is bound to the handle of the application main window, so it needs a
                // shown main window and must run on the UI thread to read
                // Application.Current.MainWindow.
                var calibInit = DomotouchSystemManager.DomotouchInstance.Touchscreen.InitCalibration(new WindowInteropHelper(Application.Current.MainWindow).Handle);
                if (calibInit)
                {
                    Logger.Log("Calibration initialized", Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.None);
                    // The result of the launch is returned as is; a failed initialization returns
                    // false without launching.
                    result = DomotouchSystemManager.DomotouchInstance.Touchscreen.LaunchCalibration();
                }
            }
            return result;
        }

        /// <summary>
        /// Cancels the wake up timer.
        /// </summary>
        public void DisableWakeUpTimer()
        {
            DomotouchSystemManager.DomotouchInstance.Power.DisableWakeUpTimer();
        }

        /// <summary>
        /// Turns off the screen.
        /// </summary>
        public void DisplayOff()//Turns off the screen. 
        {
            DomotouchSystemManager.DomotouchInstance.Power.DisplayOff();
        }

        /// <summary>
        /// Turns off screen and disks, keeps radio on.
        /// </summary>
        public void Hibernate()//Turns off screen and disks, keeps radio on.
        {
            DomotouchSystemManager.DomotouchInstance.Power.Hibernate();
        }

        /// <summary>
        /// Shuts down Braroren Domovea.
        /// </summary>
        public void Shutdown()//Shuts down Braroren Domovea.
        {
            DomotouchSystemManager.DomotouchInstance.Power.Shutdown();
        }

        /// <summary>
        /// Same as Hibernate (Hardware dependent).
        /// </summary>
        public void StandBy()//Same as Hibernate (Hardware dependent)
        {
            DomotouchSystemManager.DomotouchInstance.Power.StandBy();
        }

        #endregion

        /// <summary>
        /// Called when [domotouch instance error event].
        /// </summary>
        /// <param name="e">The <see cref="Braroren.Open.Client.SystemManagement.Common.SystemManagerErrorEventArgs"/> instance containing the event data.</param>
        void OnDomotouchInstanceErrorEvent(Braroren.Open.Client.SystemManagement.Common.SystemManagerErrorEventArgs e)
        {
            // Errors are logged with medium priority and the event is not rethrown.
            Logger.Log(e.EventSource.Message + " - " + e.EventSource.Source, Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.Medium);
        }

        /// <summary>
        /// Called when domotouch instance event is sent
        /// </summary>
        /// <param name="e">The <see cref="Braroren.Open.Client.SystemManagement.Common.SystemManagerEventArgs"></see> instance containing the event data.</param>
        void OnDomotouchInstanceEvent(Braroren.Open.Client.SystemManagement.Common.SystemManagerEventArgs e)
        {
            Logger.Log(e.EventSource.Source, Microsoft.Practices.Prism.Logging.Category.Debug, Microsoft.Practices.Prism.Logging.Priority.Medium);
        }
    }
}
