namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;

    /// <summary>
    /// Data contrat used to get the database size.
    /// </summary>
    [DataContract]
    public class DatabaseSizeDataContract
    {
        /// <summary>
        /// The database size.
        /// </summary>
        [DataMember]
        public long DatabaseSize;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
