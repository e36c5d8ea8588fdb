/*
 * Describes a step for HTTP exchange: a time value, a mode, a state and a list of step actions.
 * The time is held as a TimeSpan that both serializers skip, mirrored by HourString, which XML and
 * JSON carry. Each setter converts through the InvariantCultureStringSerializer, so the two forms
 * cannot drift apart.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Enumerations;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    [Serializable]
    public class StepHttpBO :
        IHttpBO
    {
        /// <summary>
        /// Used for string serialization
        /// </summary>
        InvariantCultureStringSerializer m_Serializer = new InvariantCultureStringSerializer();

        [JsonProperty("Id")]
        [XmlAttribute("Id")]
        public int Id { get; set; }

        #region Hour
        [XmlIgnore]
        [JsonIgnore]
        public TimeSpan Hour
        {
            get
            {
                return m_Hour;
            }
            set
            {
                // m_Hour starts at TimeSpan.MinValue, so assigning MinValue to a fresh object
                // returns here and HourString stays null.
                if (m_Hour == value)
                {
                    return;
                }

                m_Hour = value;
                // Updating HourString here is what lets a time set in code reach the serialized
                // output.
                m_HourString = m_Serializer.Serialize(m_Hour);
            }
        }
        TimeSpan m_Hour = TimeSpan.MinValue;

        [JsonProperty("Hour")]
        [XmlAttribute("Hour")]
        public string HourString
        {
            get
            {
                return m_HourString;
            }
            set
            {
                if (m_HourString == value)
                {
                    return;
                }

                m_HourString = value;
                // A TimeSpan is parsed for every distinct string assigned, including the one
                // written during XML or JSON deserialization.
                m_Hour = m_Serializer.Deserialize<TimeSpan>(m_HourString);
            }
        }
        private string m_HourString;
        #endregion

        [XmlAttribute("Mode")]
        [JsonProperty("Mode")]
        public StepMode Mode { get; set; }

        [XmlAttribute("State")]
        [JsonProperty("State")]
        public StepActionState State { get; set; }

        /// <summary>
        /// Each entry is a StepActionHttpBO, written in XML as a StepAction element inside
        /// StepActions.
        /// </summary>
        [XmlArray("StepActions")]
        [XmlArrayItem("StepAction")]
        [JsonProperty("StepActions")]
        public List<StepActionHttpBO> StepActions { get; set; }
    }
}
