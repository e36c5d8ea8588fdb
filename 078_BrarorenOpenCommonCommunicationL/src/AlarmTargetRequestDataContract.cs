using System;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Alarm Target request Data Contract
    /// </summary>
    [DataContract]
    public class AlarmTargetRequestDataContract
    {
        /// <summary>
        /// Target state of the alarm
        /// </summary>
        [DataMember]
        public Boolean TargetValue;

        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public String Code;
    }
}
