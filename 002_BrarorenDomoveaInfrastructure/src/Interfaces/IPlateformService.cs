using System;
using Braroren.Domovea.Business.Profiles.Enums;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Define the plateform parameter services.
    /// </summary>
    public interface IPlateformService
    {
        /// <summary>
        /// Gets or Sets the Led enabling.
        /// </summary>
        bool LedEnabled { get; set; }

        /// <summary>
        /// Gets or Sets the Led brightness level.
        /// </summary>
        double LedBrightnessLevel { get; set; }

        /// <summary>
        /// Gets or Sets the Auto brightness enabling.
        /// </summary>
        bool AutoBrightnessEnabled { get; set; }

        /// <summary>
        /// Gets or Sets the brightness level.
        /// </summary>
        double BrightnessLevel { get; set; }

        /// <summary>
        /// Gets or Sets the Detection sensisitivity level.
        /// </summary>
        DetectionThreshold DetectionLevel { get; set; }

        /// <summary>
        /// Gets or Sets the Detection enabling level.
        /// </summary>
        bool DetectionEnabled { get; set; }

        /// <summary>
        /// Gets a value indicating whether the wake-up timer is enabled.
        /// </summary>
        bool WakeUpTimerIsEnabled { get; }

        /// <summary>
        /// Gets or Sets the Wake Up timer value.
        /// </summary>
        TimeSpan WakeUpTimerValue { get; set; }

        /// <summary>
        /// Gets or Sets the screen saver timeout delay.
        /// </summary>
        int ScreenSaverTimeOutDelay { get; set; }

        /// <summary>
        /// Gets or Sets the Display off timer value.
        /// </summary>
        TimerDelay DisplayOffTimeOutDelay { get; set; }

        /// <summary>
        /// Gets or Sets the StandBy timer value.
        /// </summary>
        TimerDelay StandbyTimeOutDelay { get; set; }

        /// <summary>
        /// Run the touch screen calibration.
        /// </summary>
        /// <returns>A value indicating if the calibration was well done.</returns>
        bool Calibrate();

        /// <summary>
        /// Disable the current wake-up timer.
        /// </summary>
        void DisableWakeUpTimer();

        /// <summary>
        /// Set the display power off.
        /// </summary>
        void DisplayOff();

        /// <summary>
        /// Hibernate the tablet.
        /// </summary>
        void Hibernate();

        /// <summary>
        /// Shutdown the tablet.
        /// </summary>
        void Shutdown();

        /// <summary>
        /// Standby the tablet.
        /// </summary>
        void StandBy();
    }
}
