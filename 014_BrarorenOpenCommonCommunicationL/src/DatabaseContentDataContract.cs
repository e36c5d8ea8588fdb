namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;

    /// <summary>
    /// Datacontract used to transfert the database content
    /// </summary>
    [DataContract]
    public class DatabaseContentDataContract
    {
        /// <summary>
        /// Archive chunk
        /// </summary>
        [DataMember]
        public byte[] DatabaseContent;

        /// <summary>
        /// Indicates that is the first chunk of the archive
        /// </summary>
        [DataMember]
        public bool BeginBackup;

        /// <summary>
        /// Indicates that is the last chunk of the archive
        /// </summary>
        [DataMember]
        public bool EndBackup;

        /// <summary>
        /// Current archive backup session offset
        /// </summary>
        [DataMember]
        public int CurrentBackupOffset;

        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
