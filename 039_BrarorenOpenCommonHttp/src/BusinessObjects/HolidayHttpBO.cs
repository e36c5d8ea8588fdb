/*
 * Carries a holiday's id, name and description for HTTP exchange, each written as an XML attribute
 * and a JSON property of the same name.
 */
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    [Serializable]
    public class HolidayHttpBO :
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
    }
}
