namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// Switches weather comfort on or off, plus an error slot.
    /// </summary>
    [DataContract]
    public class WeatherComfortActivationDataContract
    {
        /// <summary>
        /// Weather Comfort Activation Value (true/false)
        /// </summary>
        [DataMember]
        public Boolean WeatherComfortActivationValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
