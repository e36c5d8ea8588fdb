namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// Weather comfort state in one message: sun tracking as text, and three independent flags.
    /// </summary>
    [DataContract]
    public class WeatherComfort531DataContract
    {
        /// <summary>
        /// Sun tracking status
        /// </summary>
        [DataMember]
        public String SunTrackingState;

        /// <summary>
        /// Presence / absence information
        /// </summary>
        [DataMember]
        public Boolean PresenceAbsence;

        /// <summary>
        /// Heat protection information
        /// </summary>
        [DataMember]
        public Boolean HeatProtection;

        /// <summary>
        /// Heat recovery information
        /// </summary>
        [DataMember]
        public Boolean HeatRecovery;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
