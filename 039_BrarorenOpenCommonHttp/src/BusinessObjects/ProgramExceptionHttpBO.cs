/*
 * Describes a program exception for HTTP exchange: a begin and end date, a target string and a
 * time program type. Each date is kept as a pair, a DateTime that both serializers skip and a
 * string that XML and JSON read and write. Each setter updates its partner through the
 * InvariantCultureStringSerializer, so whichever side a caller or a deserializer assigns, both
 * stay in step.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Enumerations;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    [Serializable]
    public class ProgramExceptionHttpBO :
        IHttpBO
    {
        /// <summary>
        /// Used for string serialization
        /// </summary>
        InvariantCultureStringSerializer m_Serializer = new InvariantCultureStringSerializer();

        /// <summary>
        /// Identification
        /// </summary>
        [JsonProperty("Id")]
        [XmlAttribute("Id")]
        public int Id { get; set; }

        #region BeginDate

        /// <summary>
        /// Begin date of the time program
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public DateTime BeginDate
        {
            get
            {
                return m_BeginDate;
            }
            set
            {
                // The early return skips re-serializing an unchanged value. Because m_BeginDate
                // starts at DateTime.MinValue, assigning MinValue to a fresh object returns here
                // and BeginDateString stays null.
                if (m_BeginDate == value)
                {
                    return;
                }

                m_BeginDate = value;
                // Refreshing the string partner here is what makes BeginDateString carry the new
                // date the next time the object is serialized.
                m_BeginDateString = m_Serializer.Serialize(m_BeginDate);
            }
        }
        DateTime m_BeginDate = DateTime.MinValue;
        /// <summary>
        /// Begin date of the time program using for xml serialization
        /// </summary>
        [JsonProperty("BeginDate")]
        [XmlAttribute("BeginDate")]
        public string BeginDateString
        {
            get
            {
                return m_BeginDateString;
            }
            set
            {
                // On a fresh object, assigning null matches the initial null and returns before
                // any parse is attempted.
                if (m_BeginDateString == value)
                {
                    return;
                }

                m_BeginDateString = value;
                // The parse runs at assignment time, during XML or JSON deserialization, not when
                // BeginDate is later read.
                m_BeginDate = m_Serializer.Deserialize<DateTime>(m_BeginDateString);
            }
        }
        private string m_BeginDateString;

        #endregion

        #region EndtDate

        /// <summary>
        /// End date of the time program
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public DateTime EndDate
        {
            get
            {
                return m_EndDate;
            }
            set
            {
                // Same guard as BeginDate: assigning MinValue to a fresh object returns here and
                // EndDateString stays null.
                if (m_EndDate == value)
                {
                    return;
                }

                m_EndDate = value;
                // Keeps EndDateString in step so the new end date reaches the wire.
                m_EndDateString = m_Serializer.Serialize(m_EndDate);
            }
        }
        DateTime m_EndDate = DateTime.MinValue;

        /// <summary>
        /// End date of the time program using for xml serialization
        /// </summary>
        [XmlAttribute("EndDate")]
        [JsonProperty("EndDate")]
        public string EndDateString
        {
            get
            {
                return m_EndDateString;
            }
            set
            {
                if (m_EndDateString == value)
                {
                    return;
                }

                m_EndDateString = value;
                // Converts the wire string back into EndDate as soon as a different value is
                // assigned.
                m_EndDate = m_Serializer.Deserialize<DateTime>(m_EndDateString);
            }
        }
        private string m_EndDateString;

        #endregion

        /// <summary>
        /// Target of the exception
        /// </summary>
        [JsonProperty("Target")]
        [XmlAttribute("Target")]
        public string Target { get; set; }

        /// <summary>
        /// Type of the exception
        /// </summary>
        [JsonProperty("Type")]
        [XmlAttribute("Type")]
        public TimeProgramType Type { get; set; }
    }
}
