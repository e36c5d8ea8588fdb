/*
 * Carries a week model for HTTP exchange: its id, name, description, a week colour string and a
 * list of day entries, each holding time programs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    [Serializable]
    public class WeekModelHttpBO :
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
        /// In XML each entry is a ProgramByDay element with a Day attribute and its TimePrograms;
        /// the entries' own Id is never serialized.
        /// </summary>
        [XmlArray("ProgramIdsByDays")]
        [XmlArrayItem("ProgramByDay")]
        [JsonProperty("ProgramIdsByDays")]
        public List<DayTimeProgramsHttpBO> ProgramIdsByDays { get; set; }

        [XmlAttribute("WeekColor")]
        [JsonProperty("WeekColor")]
        public string WeekColor { get; set; }
    }
}
