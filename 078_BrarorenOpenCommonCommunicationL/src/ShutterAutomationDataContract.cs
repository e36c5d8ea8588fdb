namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// Whether shutter automation is enabled, plus an error slot.
    /// </summary>
    [DataContract]
    public class ShutterAutomationDataContract
    {
        /// <summary>
        /// Get shutter automation enables / disabled
        /// </summary>
        [DataMember]
        public Boolean ShutterAutomationValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
