using System;
using System.Xml.Serialization;

using Braroren.Open.Common.Enumerations;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// Program Calendar Entity object
    /// </summary>
    [Serializable]
    public class ProgramCalendarHttpBO :
        IHttpBO
    {

        /// <summary>
        /// Identification
        /// </summary>
        [XmlAttribute("Id")]
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Current week
        /// </summary>
        [XmlAttribute("CurrentWeek")]
        [JsonProperty("CurrentWeek")]
        public int CurrentWeek { get; set; }

        /// <summary>
        /// Default week
        /// </summary>
        [XmlAttribute("DefaultWeek")]
        [JsonProperty("DefaultWeek")]
        public int DefaultWeek { get; set; }

        /// <summary>
        /// State of the program calendar
        /// </summary>
        [XmlAttribute("State")]
        [JsonProperty("State")]
        public CalendarState State { get; set; }
    }
}
