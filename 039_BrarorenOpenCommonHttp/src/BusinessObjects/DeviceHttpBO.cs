using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// A device as sent over the web interface. Metadata is written under Metadatas in XML but
    /// Metadata in JSON, so clients of the two formats see different names for the same list.
    /// </summary>
    [Serializable]
    public class DeviceHttpBO :
        IHttpBO
    {
        #region Identification

        /// <summary>
        /// Device Identification
        /// </summary>
        [XmlAttribute("Id")]
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Description of the device
        /// </summary>
        [XmlAttribute("Description")]
        [JsonProperty("Description")]
        public string Description { get; set; }

        /// <summary>
        /// Name of the device
        /// </summary>
        [XmlAttribute("Name")]
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Icon that represents the device
        /// </summary>
        [XmlAttribute("Icon")]
        [JsonProperty("Icon")]
        public string Icon { get; set; }

        /// <summary>
        /// Unique Resource Name
        /// </summary>
        [XmlAttribute("Urn")]
        [JsonProperty("Urn")]
        public string Urn { get; set; }

        #endregion

        #region Type

        /// <summary>
        /// Basic type of the device
        /// </summary>
        [XmlAttribute("BasicType")]
        [JsonProperty("BasicType")]
        public int BasicType { get; set; }


        #endregion

        #region Group

        /// <summary>
        /// Group ids
        /// </summary>
        [XmlArray("GroupIds")]
        [XmlArrayItem("GroupId")]
        [JsonProperty("GroupIds")]
        public List<int> GroupIds { get; set; }
        #endregion

        #region Metadatas

        /// <summary>
        /// Metadata
        /// </summary>
        [XmlArray("Metadatas")]
        [XmlArrayItem("Metadata")]
        [JsonProperty("Metadata")]
        public List<MetadataHttpBO> Metadata { get; set; }

        #endregion
    }
}
