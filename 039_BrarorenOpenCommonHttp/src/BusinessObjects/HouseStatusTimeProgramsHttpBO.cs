/*
 * Groups a list of time programs under one program state for HTTP exchange; HouseStatusHttpBO
 * holds a list of these.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    [Serializable]
    public class HouseStatusTimeProgramsHttpBO :
        IHttpBO
    {
        /// <summary>
        /// Identification
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public int Id { get; set; }

        /// <summary>
        /// With Id ignored by both serializers, State and TimePrograms are all this object sends.
        /// XmlSerializer writes State as its enum member name.
        /// </summary>
        [XmlAttribute("State")]
        [JsonProperty("State")]
        public ProgramState State { get; set; }

        /// <summary>
        /// List of time programs
        /// </summary>
        [XmlArray("TimePrograms")]
        [XmlArrayItem("TimeProgram")]
        [JsonProperty("TimePrograms")]
        public List<TimeProgramHttpBO> TimePrograms { get; set; }
    }
}
