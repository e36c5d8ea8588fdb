using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// Time programs for one day of a week model. Id is excluded from both XML and JSON, so it
    /// never travels over the wire and is zero after deserialization.
    /// </summary>
    [Serializable]
    public class DayTimeProgramsHttpBO : IHttpBO
    {
        /// <summary>
        /// Identification
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int Id { get; set; }

        /// <summary>
        /// Day of the week
        /// </summary>
        [XmlAttribute("Day")]
        [JsonProperty("Day")]
        public int Day { get; set; }

        /// <summary>
        /// List of time programs by day
        /// </summary>
        [XmlArray("TimePrograms")]
        [XmlArrayItem("TimeProgram")]
        [JsonProperty("TimePrograms")]
        public List<TimeProgramHttpBO> TimePrograms { get; set; }
    }
}
