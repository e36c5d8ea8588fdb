/*
 * Carries an error code, name and description as plain settable properties that serialize under
 * those same names, as XML attributes or as JSON fields through Newtonsoft.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace Braroren.Open.Common.Http.Handlers
{
    [Serializable]
    public class HttpException
    {
        [XmlAttribute("Code")]
        [JsonProperty(PropertyName = "Code")]
        public string Code { get; set; }

        [XmlAttribute("Name")]
        [JsonProperty(PropertyName = "Name")]
        public string Name { get; set; }
        
        [XmlAttribute("Description")]
        [JsonProperty(PropertyName = "Description")]
        public string Description { get; set; }
    }
}
