namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.Enumerations;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the Sequence Mode between client and server.
    /// </summary>
    [DataContract]
    public class SequenceModeDataContract
    {
        /// <summary>
        /// Sequence mode
        /// </summary>
        [DataMember]
        public SequenceMode Mode;

        /// <summary>
        /// OID des Ablaufs (string Format)
        /// </summary>
        [DataMember]
        public string SequenceID;

        /// <summary>
        /// Sequence name
        /// </summary>
        [DataMember]
        public string Name;

        /// <summary>
        /// Sequence icon
        /// </summary>
        [DataMember]
        public string Icon;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
