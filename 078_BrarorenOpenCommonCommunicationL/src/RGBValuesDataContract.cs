namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// All three RGB channels sent together, so a colour can be read in one call.
    /// </summary>
    [DataContract]
    public class RGBValuesDataContract
    {
        /// <summary>
        /// Red value
        /// </summary>
        [DataMember]
        public Int32 RedValue;

        /// <summary>
        /// Green value
        /// </summary>
        [DataMember]
        public Int32 GreenValue;

        /// <summary>
        /// Blue value
        /// </summary>
        [DataMember]
        public Int32 BlueValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
