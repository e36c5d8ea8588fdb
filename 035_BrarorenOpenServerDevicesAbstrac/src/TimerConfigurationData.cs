/*
 * Holds a timer duration and a TimerMode as public fields.
 */
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class TimerConfigurationData
    {
        /// <summary>
        /// Leaves the duration at TimeSpan.Zero and the mode at its enum default.
        /// </summary>
        public TimerConfigurationData()
        {
        }

        public TimerConfigurationData(System.TimeSpan timerDuration, TimerMode timerMode)
        {
            TimerDuration = timerDuration;
            TimerMode = timerMode;
        }

        public System.TimeSpan TimerDuration;

        public TimerMode TimerMode;
    }
}
