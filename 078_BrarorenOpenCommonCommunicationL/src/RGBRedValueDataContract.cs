/*
 * Carries a red channel value as an Int32 with an Error contract. No range is enforced here, so
 * any int is accepted.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class RGBRedValueDataContract
    {
        /// <summary>
        /// Red value
        /// </summary>
        [DataMember]
        public Int32 RedValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
