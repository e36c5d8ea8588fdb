/*
 * Carries a blue channel value as an Int32 with an Error contract. No range is enforced here, so
 * any int is accepted.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class RGBBlueValueDataContract
    {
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
