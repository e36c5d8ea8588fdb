using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Alarm Target Data Contract
    /// </summary>
    [DataContract]
    public class AlarmTargetDataContract
    {
        /// <summary>
        /// Target state of the alarm
        /// </summary>
        [DataMember]
        public Boolean TargetValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
