using System;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// DateTimeDataContract.
    /// </summary>
    [DataContract]
    public class DateTimeDataContract
    {
        /// <summary>
        /// DateTimeValue (Type: DateTime)
        /// </summary>
        [DataMember]
        public DateTime DateTimeValue;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
