namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;
    /// <summary>
    /// Data contract to get a configuration archive file.
    /// </summary>
    [DataContract]
    public class ArchiveDataContract
    {
        ///<summary>
        /// Configuration archive file.
        ///</summary>
        [DataMember]
        public byte[] Archive;
        ///<summary>
        /// DataContract used to send error.
        ///</summary>
        [DataMember]
        public ErrorDataContract Error; 
    }
}
