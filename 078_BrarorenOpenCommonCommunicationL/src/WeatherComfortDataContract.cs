namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// Sun tracking text, and whether weather comfort is enabled and whether it is currently
    /// running.
    /// </summary>
    [DataContract]
    public class WeatherComfortDataContract
    {
        /// <summary>
        /// Sun tracking status
        /// </summary>
        [DataMember]
        public String SunTrackingState;

        /// <summary>
        /// Weather comfort status
        /// </summary>
        [DataMember]
        public Boolean WeatherComfort;

        /// <summary>
        /// Weather comfort running status
        /// </summary>
        [DataMember]
        public Boolean WeatherComfortRunning;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
