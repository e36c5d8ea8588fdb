using System;
using System.Xml.Serialization;

using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{           
    /// <summary>
    /// Key value pair entity object 
    /// </summary>
    [Serializable]
    public class KeyValueHttpBO
    {
        /// <summary>
        /// Key string key
        /// </summary>
        [XmlAttribute("Key")]
        [JsonProperty("Key")]
        public string Key { get; set; }
        /// <summary>
        /// String value for the key
        /// </summary>
        [XmlAttribute("Value")]
        [JsonProperty("Value")]
        public string Value { get; set; }
    }
}
