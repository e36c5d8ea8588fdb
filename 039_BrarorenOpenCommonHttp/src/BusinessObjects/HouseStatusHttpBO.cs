/*
 * Carries a house status, its publication scope and its time programs for HTTP exchange. The
 * XmlRoot attribute makes a standalone XML document start with a HouseStatus element rather than
 * the class name.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    [Serializable]
    [XmlRoot("HouseStatus")]
    public class HouseStatusHttpBO :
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

        [XmlAttribute("Icon")]
        [JsonProperty("Icon")]
        public string Icon { get; set; }

        [XmlAttribute("PublicationScope")]
        [JsonProperty("PublicationScope")]
        public int PublicationScope { get; set; }

        /// <summary>
        /// The XML and JSON names differ here: XML wraps the entries in HouseStatusTimePrograms
        /// with one HouseStatusTimeProgram element each, while JSON names the array TimePrograms.
        /// </summary>
        [XmlArray("HouseStatusTimePrograms")]
        [XmlArrayItem("HouseStatusTimeProgram")]
        [JsonProperty("TimePrograms")]
        public List<HouseStatusTimeProgramsHttpBO> TimePrograms { get; set; }
    }
}
