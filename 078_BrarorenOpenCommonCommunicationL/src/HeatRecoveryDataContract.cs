namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// Heat or cool recovery, chosen by one flag.
    /// </summary>
    [DataContract]
    public class HeatRecoveryDataContract
    {
        /// <summary>
        /// if true get heat Recovery else get cool recovery
        /// </summary>
        [DataMember]
        public Boolean HeatRecoveryValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
