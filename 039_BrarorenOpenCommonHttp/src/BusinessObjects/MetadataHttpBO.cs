using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// Named group of key value pairs attached to a device.
    /// </summary>
    [Serializable]
    public class MetadataHttpBO
    {
        /// <summary>
        /// Name of the metadata
        /// </summary>
        [XmlAttribute("Name")]
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Values of the metadata
        /// </summary>
        [XmlArray("Values")]
        [XmlArrayItem("Value")]
        [JsonProperty("Values")]
        public List<KeyValueHttpBO> Values { get; set; }
    }
}
