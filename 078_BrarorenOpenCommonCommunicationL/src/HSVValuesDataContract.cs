namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// Hue, saturation and luminosity sent together; the ranges are left to the producer.
    /// </summary>
    [DataContract]
    public class HSVValuesDataContract
    {
        /// <summary>
        /// Hue value
        /// </summary>
        [DataMember]
        public Int32 HueValue;

        /// <summary>
        /// Saturation value
        /// </summary>
        [DataMember]
        public Int32 SaturationValue;

        /// <summary>
        /// Luminosity value
        /// </summary>
        [DataMember]
        public Int32 LuminosityValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
