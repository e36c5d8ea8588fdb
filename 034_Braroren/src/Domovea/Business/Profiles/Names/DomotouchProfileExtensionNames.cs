namespace Braroren.Domovea.Business.Profiles.Names
{
    /// <summary>
    /// A class to centralize the names of the metadata properties for the Domotouch profiles.
    /// </summary>
    public static class DomotouchProfileExtensionNames
    {
        /// <summary>
        /// The name of the screensaver property.
        /// Property's type: <see cref="Braroren.Domovea.Business.Profiles.Enums.TimerDelay"/>.
        /// </summary>
        public const string ScreensaverDelayProperty = "screensaver";

        /// <summary>
        /// The property's name for the delay until the screen is turned off.
        /// Property's type: <see cref="Braroren.Domovea.Business.Profiles.Enums.TimerDelay"/>.
        /// </summary>
        public const string TurnOffScreenDelayProperty = "turnoffscreen";

        /// <summary>
        /// The property's name for the delay until the computer sleeps.
        /// Property's type: <see cref="Braroren.Domovea.Business.Profiles.Enums.TimerDelay"/>.
        /// </summary>
        public const string ComputerSleepDelayProperty = "computersleep";

        /// <summary>
        /// The property containing the state of the alarm clock.
        /// </summary>
        public const string AlarmClockStateProperty = "alarmclockauto";

        /// <summary>
        /// The property containing the time of the alarm clock.
        /// </summary>
        public const string AlarmClockTimeProperty = "alarmclocktime";

        /// <summary>
        /// The property containing the state of the proximity sensor.
        /// </summary>
        public const string UserDetectionStateProperty = "userdetection";

        /// <summary>
        /// The property containing the value of the threshold of the proximity sensor.
        /// Property's type: <see cref="Braroren.Domovea.Business.Profiles.Enums.DetectionThreshold"/>.
        /// </summary>
        public const string UserDetectionThresholdProperty = "userdetectionthreshold";

        /// <summary>
        /// The property indicating if the screen luminosity needs to be set automatically or not.
        /// </summary>
        public const string ScreenLuminosityAutomaticStateProperty = "screenluminosityautomatic";

        /// <summary>
        /// The property containing the value of the screen luminosity.
        /// </summary>
        public const string ScreenLuminosityValueProperty = "screenluminosityvalue";

        /// <summary>
        /// The property containing the state of the led.
        /// </summary>
        public const string LedStateProperty = "ledon";

        /// <summary>
        /// The property containing the selected color of the led.
        /// Property's type: <see cref="System.Windows.Media.Color"/>.
        /// </summary>
        public const string LedValueProperty = "ledvalue";
    }
}
