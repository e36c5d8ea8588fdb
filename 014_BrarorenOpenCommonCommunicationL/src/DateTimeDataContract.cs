namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract use to get value date time
    /// </summary>

    [DataContract]
    public class DateTimeDataContract
    {
        /// <summary>
        /// Date time value
        /// </summary>
        [DataMember]
        public DateTime DateTimeValue;

        /// <summary>
        /// DataContract use to send error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
