namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// Sets or reports activation for one front, picked out by its identifier.
    /// </summary>
    [DataContract]
    public class FrontActivationDataContract
    {
        /// <summary>
        /// Front Activation Identifier
        /// </summary>
        [DataMember]
        public Int32 FrontActivationId;

        /// <summary>
        /// Front Activation Value (true/false)
        /// </summary>
        [DataMember]
        public Boolean FrontActivationValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
