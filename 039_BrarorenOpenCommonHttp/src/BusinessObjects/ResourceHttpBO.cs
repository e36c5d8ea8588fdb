using System;
using System.Xml.Serialization;

using Braroren.Open.Common.Enumerations;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// A resource file entry described by path, type and kind, all sent as attributes.
    /// </summary>
    [Serializable]
    public class ResourceHttpBO :
        IHttpBO
    {
        /// <summary>
        /// Identification
        /// </summary>
        [XmlAttribute("Id")]
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Name of the resource
        /// </summary>
        [XmlAttribute("Name")]
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Path of the resource
        /// </summary>
        [XmlAttribute("Path")]
        [JsonProperty("Path")]
        public string Path { get; set; }

        /// <summary>
        /// Type of the resource
        /// </summary>
        [XmlAttribute("Type")]
        [JsonProperty("Type")]
        public ResourceType Type { get; set; }

        /// <summary>
        /// Kind of the resource
        /// </summary>
        [XmlAttribute("Kind")]
        [JsonProperty("Kind")]
        public ResourceKind Kind { get; set; }
    }
}
