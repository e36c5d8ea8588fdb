namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines data payload for archive file upload and download transfer operations.
    /// </summary>
    [DataContract]
    public class ArchiveFileContract
    {
        /// <summary>
        /// Represents archive file binary data payload.
        /// </summary>
        [DataMember]
        public byte[] File;

        /// <summary>
        /// Represents archive file path data payload.
        /// </summary>
        [DataMember]
        public string Path;

        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
