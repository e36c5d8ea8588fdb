namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract que will exchange the Sequence instance between client and server.
    /// </summary>
    [DataContract]
    public class SequenceInstanceDataContract
    {
        /// <summary>
        /// Sequence Id
        /// </summary>
        [DataMember]
        public int SequenceId;

        /// <summary>
        /// Task instance
        /// </summary>
        [DataMember]
        public ScheduledTaskInstanceDataContract ScheduledTaskInstance;

        /// <summary>
        /// Error / Result of the operation
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
