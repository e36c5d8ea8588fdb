/*
 * Describes one step action for HTTP exchange: a method name and parameter string, a target
 * string, an item type and a state, each under the same name in XML and JSON.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    [Serializable]
    public class StepActionHttpBO :
        IHttpBO
    {
        [JsonProperty("Id")]
        [XmlAttribute("Id")]
        public int Id { get; set; }

        [XmlAttribute("Method")]
        [JsonProperty("Method")]
        public string Method { get; set; }

        [XmlAttribute("Param")]
        [JsonProperty("Param")]
        public string Param { get; set; }

        /// <summary>
        /// State and Type are enums that XmlSerializer writes as member names, and it throws on an
        /// XML value that matches no member.
        /// </summary>
        [XmlAttribute("State")]
        [JsonProperty("State")]
        public StepActionState State { get; set; }

        [XmlAttribute("Target")]
        [JsonProperty("Target")]
        public string Target { get; set; }

        [XmlAttribute("Type")]
        [JsonProperty("Type")]
        public ItemType Type { get; set; }
    }
}
