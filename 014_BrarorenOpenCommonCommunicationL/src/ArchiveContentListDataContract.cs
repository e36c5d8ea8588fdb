namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Open.Common.DataBaseArchive;

    /// <summary>
    /// Data contract used to get a list of ContentsDataContract.
    /// </summary>
    [DataContract]
    public class ArchiveContentListDataContract
    {
        /// <summary>
        /// List of ContentsDataContract,
        /// </summary>
        [DataMember]
        public List<DataBaseArchive.Content> ArchivesContent;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error; 
    }
}
