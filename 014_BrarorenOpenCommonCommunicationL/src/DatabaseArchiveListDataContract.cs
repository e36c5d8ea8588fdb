namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract used to get a DatabaseArchiveDataContract list.
    /// </summary>
    public class DatabaseArchiveListDataContract
    {
        /// <summary>
        /// List of DatabaseArchiveDataContract
        /// </summary>
        [DataMember]
        public List<DatabaseArchiveDataContract> ArchiveList;

        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        /// <summary>
        /// Archive containing the current database
        /// </summary>
        [DataMember]
        public DatabaseArchiveDataContract CurrentDatabaseMetaData;
    }
}
