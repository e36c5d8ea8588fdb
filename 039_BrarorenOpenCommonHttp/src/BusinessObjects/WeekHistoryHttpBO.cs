/*
 * Pairs a start date with a week model id for HTTP exchange. Start is a DateTime hidden from both
 * serializers, and StartString is the form that XML and JSON carry. Each setter refreshes the
 * other through the InvariantCultureStringSerializer, so either side can be assigned first.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Braroren.Framework.Serialization.GenericSerialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    [Serializable]
    public class WeekHistoryHttpBO :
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

        #region Start

        [XmlIgnore]
        [JsonIgnore]
        public DateTime Start
        {
            get
            {
                return m_Start;
            }
            set
            {
                // A fresh object holds DateTime.MinValue with a null string, so setting Start to
                // MinValue returns here and StartString stays null.
                if (m_Start == value)
                {
                    return;
                }

                m_Start = value;
                // Refreshing StartString keeps the serialized form equal to the date last set in
                // code.
                m_StartString = m_Serializer.Serialize(m_Start);
            }
        }
        DateTime m_Start = DateTime.MinValue;
        [XmlAttribute("Start")]
        [JsonProperty("Start")]
        public string StartString
        {
            get
            {
                return m_StartString;
            }
            set
            {
                if (m_StartString == value)
                {
                    return;
                }

                m_StartString = value;
                // Deserialize runs whenever a different string is assigned, so Start reflects the
                // wire value as soon as deserialization sets this attribute.
                m_Start = m_Serializer.Deserialize<DateTime>(m_StartString);
            }
        }
        private string m_StartString;
        #endregion

        /// <summary>
        /// WeekModelId is a plain int, so a document without this attribute leaves it at 0.
        /// </summary>
        [XmlAttribute("WeekModelId")]
        [JsonProperty("WeekModelId")]
        public int WeekModelId { get; set; }
    }
}
