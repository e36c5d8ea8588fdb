namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Data contract used to get a list of Content.
    /// </summary>
    [DataContract]
    public class ContentsDataContract
    {
        /// <summary>
        /// List of Content,
        /// </summary>
        [DataMember]
        public List<DataBaseArchive.Content> Contents;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error; 
    }
}
