using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// How the KNX controller sends the clock on the bus: on or off, date and time together or
    /// apart, to which group addresses and how often.
    /// </summary>
    [DataContract]
    public class KnxClockConfigurationBO
    {
        public KnxClockConfigurationBO()
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public KnxClockConfigurationBO(KnxClockConfigurationBO source)
        {
            ClockEnabled = source.ClockEnabled;
            ClockFormat = source.ClockFormat;
            KnxAddressDate = source.KnxAddressDate;
            KnxAddressTime = source.KnxAddressTime;
            ClockFrequency = source.ClockFrequency;
        }

        [DataMember]
        public bool ClockEnabled { get; set; }

        [DataMember]
        public KNXClockSendFormat ClockFormat { get; set; }

        /// <summary>
        /// Group address of the date, or of date and time when they are sent together.
        /// </summary>
        [DataMember]
        public string KnxAddressDate { get; set; }

        /// <summary>
        /// Group address of the time when date and time are sent apart.
        /// </summary>
        [DataMember]
        public string KnxAddressTime { get; set; }

        [DataMember]
        public KNXClockFrequency ClockFrequency { get; set; }
    }
}
