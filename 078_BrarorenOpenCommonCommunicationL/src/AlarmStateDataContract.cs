using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Alarm State Data Contract
    /// </summary>
    [DataContract]
    public class AlarmStateDataContract
    {
        /// <summary>
        /// State of the alarm
        /// </summary>
        [DataMember]
        public Boolean StateValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
