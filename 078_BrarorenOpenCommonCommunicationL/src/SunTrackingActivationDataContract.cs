namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// Sends a sun tracking command as text.
    /// </summary>
    [DataContract]
    public class SunTrackingActivationDataContract
    {
        /// <summary>
        /// Sun Tracking Activation Value (reset/start/stop)
        /// </summary>
        [DataMember]
        public String SunTrackingCommand;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
