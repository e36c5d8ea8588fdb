using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Alarm Cause Data Contract
    /// </summary>
    [DataContract]
    public class AlarmDefaultCauseDataContract
    {
        /// <summary>
        /// Default alarm cause
        /// </summary>
        [DataMember]
        public String AlarmDefaultCause;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
