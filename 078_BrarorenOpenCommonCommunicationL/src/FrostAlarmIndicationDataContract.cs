/*
 * Carries whether a frost alarm is indicated, as a boolean with an Error contract. It has the same
 * shape as the wind alarm and other single-flag contracts here.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class FrostAlarmIndicationDataContract
    {
        /// <summary>
        /// Frost alarm indication
        /// </summary>
        [DataMember]
        public Boolean FrostAlarmIndicationValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
