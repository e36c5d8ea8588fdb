namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using ErrorContract;
    using Open.Common.BusinessLayer.BusinessObjects;
    
    /// <summary>
    /// Data contrat used to get the collection of resoucres for a page.
    /// </summary>
    [DataContract]
    public class PageResourcesCollectionDataContract
    {
        /// <summary>
        /// Guid of a page.
        /// </summary>
        [DataMember]
        public Guid PageGuid;
        /// <summary>
        /// Content of a page.
        /// </summary>
        [DataMember]
        public List<ResourceBO> Resources;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    } 
}
