namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract containing the weather comfort data.
    /// </summary>
    [DataContract]
    public class WeatherComfortDataContract
    {
        /// <summary>
        /// Contains the Sun Tracking Front 1 state.
        /// </summary>
        [DataMember]
        public bool SunTrackingFront1;

        /// <summary>
        /// Contains the Sun Tracking Front 2 state.
        /// </summary>
        [DataMember]
        public bool SunTrackingFront2;
        /// <summary>
        /// Contains the Sun Tracking Front 3 state.
        /// </summary>
        [DataMember]
        public bool SunTrackingFront3;
        /// <summary>
        /// Contains the Sun Tracking Front 4 state.
        /// </summary>
        [DataMember]
        public bool SunTrackingFront4;
        /// <summary>
        /// Contains the Weather Comfort device state.
        /// </summary>
        [DataMember]
        public bool WeatherComfort;
        /// <summary>
        /// Contains the occured error while processing the request.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
