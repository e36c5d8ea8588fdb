namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// Whether heat protection is active, plus an error slot.
    /// </summary>
    [DataContract]
    public class HeatProtectionDataContract
    {
        /// <summary>
        /// Get active heat protection value
        /// </summary>
        [DataMember]
        public Boolean HeatProtectionValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
