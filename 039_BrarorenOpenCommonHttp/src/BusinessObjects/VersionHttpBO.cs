using System;
using System.Xml;
using System.Xml.Serialization;
using Braroren.Framework.Serialization.GenericSerialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// Model that represent a version
    /// </summary>
    [Serializable]
    public class VersionHttpBO
    {
        /// <summary>
        /// Identification of the version
        /// </summary>
        [XmlAttribute("Id")]
        [JsonProperty("Id")]
        public string Id { get; set; }
    }
}
