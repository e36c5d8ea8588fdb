/*
 * Carries a boolean wind alarm indication with an Error contract, in the same single-flag shape as
 * the frost alarm contract.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class WindAlarmIndicationDataContract
    {
        /// <summary>
        /// Wind Alarm Indication
        /// </summary>
        [DataMember]
        public Boolean WindAlarmIndicationValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
