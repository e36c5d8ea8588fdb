using System;
using System.Xml;
using System.Xml.Serialization;
using Braroren.Framework.Serialization.GenericSerialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// Sunrise and sunset times for a date. Each DateTime is paired with a string property that is
    /// the only one serialized; setting either side updates the other through the invariant culture
    /// serializer.
    /// </summary>
    [Serializable]
    public class EphemerisHttpBO :
        IHttpBO
    {
        /// <summary>
        /// Used for string serialization
        /// </summary>
        InvariantCultureStringSerializer m_Serializer = new InvariantCultureStringSerializer();
        /// <summary>
        /// Identification
        /// </summary>
        [XmlAttribute("Id")]
        [JsonProperty("Id")]
        public int Id { get; set; }

        #region CurrentDate

        /// <summary>
        /// Current date used by the system
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public DateTime CurrentDate
        {
            // The DateTime is for code only; it is ignored by both serializers.
            get
            {
                return m_CurrentDate;
            }
            set
            {
                // Skipping equal values avoids reformatting the string; it also means a string
                // field stays null while the date is left at its MinValue default.
                if (m_CurrentDate == value)
                {
                    return;
                }

                m_CurrentDate = value;
                // Keeps the serialized form in step so the attribute written out matches the date
                // just set.
                m_CurrentDateString = m_Serializer.Serialize(m_CurrentDate);
            }
        }
        /// <summary>
        /// MinValue marks a date never set; its string stays null, so the attribute is left out of
        /// the output.
        /// </summary>
        DateTime m_CurrentDate = DateTime.MinValue;
        /// <summary>
        /// Current date used by the system used by xml serialization
        /// </summary>
        [XmlAttribute("CurrentDate")]
        [JsonProperty("CurrentDate")]
        public string CurrentDateString
        {
            get
            {
                return m_CurrentDateString;
            }
            // Called by the serializers on input; the text must parse as a DateTime under the
            // invariant culture or the deserializer will fail.
            set
            {
                if (m_CurrentDateString == value)
                {
                    return;
                }

                // The string is stored before parsing, so a parse failure leaves the string
                // changed while the date keeps its old value.
                m_CurrentDateString = value;
                m_CurrentDate = m_Serializer.Deserialize<DateTime>(m_CurrentDateString);
            }
        }
        private string m_CurrentDateString;

        #endregion

        #region SunriseDate

        /// <summary>
        /// Sunrise date calculated by the server for the current date
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public DateTime SunriseDate
        {
            get
            {
                return m_SunriseDate;
            }
            // Same pairing as CurrentDate: the setter refreshes the serialized string.
            set
            {
                if (m_SunriseDate == value)
                {
                    return;
                }

                m_SunriseDate = value;
                m_SunriseDateString = m_Serializer.Serialize(m_SunriseDate);
            }
        }
        /// <summary>
        /// MinValue means not yet computed; the attribute stays absent until a value is set.
        /// </summary>
        DateTime m_SunriseDate = DateTime.MinValue;

        /// <summary>
        /// Sunrise date calculated by the server for the current date used by xml serialization
        /// </summary>
        [XmlAttribute("SunriseDate")]
        [JsonProperty("SunriseDate")]
        public string SunriseDateString
        {
            get
            {
                return m_SunriseDateString;
            }
            // Parses the incoming text back into SunriseDate; an unparsable value throws after the
            // string is already stored.
            set
            {
                if (m_SunriseDateString == value)
                {
                    return;
                }

                m_SunriseDateString = value;
                m_SunriseDate = m_Serializer.Deserialize<DateTime>(m_SunriseDateString);
            }
        }
        private string m_SunriseDateString;


        #endregion

        #region SunsetDate

        /// <summary>
        /// Sunset date calculated by the server for the current date
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        public DateTime SunsetDate
        {
            get
            {
                return m_SunsetDate;
            }
            // Same pairing as CurrentDate: the setter refreshes the serialized string.
            set
            {
                if (m_SunsetDate == value)
                {
                    return;
                }

                m_SunsetDate = value;
                m_SunsetDateString = m_Serializer.Serialize(m_SunsetDate);
            }
        }
        DateTime m_SunsetDate = DateTime.MinValue;

        /// <summary>
        /// Sunset date calculated by the server for the current date used by xml serialization
        /// </summary>
        [XmlAttribute("SunsetDate")]
        [JsonProperty("SunsetDate")]
        public string SunsetDateString
        {
            get
            {
                return m_SunsetDateString;
            }
            // Parses the incoming text back into SunsetDate; an unparsable value throws after the
            // string is already stored.
            set
            {
                if (m_SunsetDateString == value)
                {
                    return;
                }

                m_SunsetDateString = value;
                m_SunsetDate = m_Serializer.Deserialize<DateTime>(m_SunsetDateString);
            }
        }
        private string m_SunsetDateString;


        #endregion
    }
}
