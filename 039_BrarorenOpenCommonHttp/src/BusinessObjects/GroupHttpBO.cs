/*
 * Carries a group's data for HTTP exchange as flat attributes, each written under the same name in
 * XML and JSON so both formats share one shape; it holds no logic, only auto-properties read and
 * written by the serializers.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    [Serializable]
    public class GroupHttpBO: 
        IHttpBO
    {
        [XmlAttribute("Id")]
        [JsonProperty("Id")]
        public int Id { get; set; }

        [XmlAttribute("Description")]
        [JsonProperty("Description")]
        public string Description { get; set; }

        [XmlAttribute("Name")]
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// ParentId is a plain int, so an XML document without this attribute leaves it at 0.
        /// </summary>
        [XmlAttribute("ParentId")]
        [JsonProperty("ParentId")]
        public int ParentId { get; set; }

        [XmlAttribute("Icon")]
        [JsonProperty("Icon")]
        public string Icon { get; set; }

        [XmlAttribute("Background")]
        [JsonProperty("Background")]
        public string Background { get; set; }

        /// <summary>
        /// XmlSerializer writes these two flags as the text true or false.
        /// </summary>
        [XmlAttribute("ContainsLights")]
        [JsonProperty("ContainsLights")]
        public bool ContainsLights { get; set; }

        [XmlAttribute("ContainsShutters")]
        [JsonProperty("ContainsShutters")]
        public bool ContainsShutters { get; set; }
    }
}
