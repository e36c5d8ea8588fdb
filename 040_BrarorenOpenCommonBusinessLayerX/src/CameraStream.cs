/*
 * Describes one video stream a camera offers, as read from and written to XML. Level, Name, type,
 * DefaultCapture and DefaultVideo are attributes, and the element text is the stream's URL value.
 * ID, TemplateID and UrlValue sit outside the XML mapping; loading the text through
 * UrlValue_Serializer sets both UrlValue and ID. TemplateID is filled only by the eight-argument
 * constructor or by assigning it, as CameraTemplate.DefaultStreamTemplateID does.
 */
using System;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    public class CameraStream
    {
        private string m_ID;
        private string m_UrlValue;
        private string m_TemplateID;
        private string m_Name;
        private CameraStreamType m_Type;
        private bool m_DefaultCapture;
        private bool m_DefaultVideo;
        private CameraSettingLevel m_Level;

        [XmlIgnore]
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        [XmlIgnore]
        public string TemplateID
        {
            get { return m_TemplateID; }
            set { m_TemplateID = value; }
        }

        [XmlIgnore]
        public string UrlValue
        {
            get { return m_UrlValue; }
            set { m_UrlValue = value; }
        }

        public CameraStream()
        {
        }

        /// <summary>
        /// Leaves Name, UrlValue and TemplateID null, Type at its enum default value and both
        /// default flags false.
        /// </summary>
        public CameraStream(string id, CameraSettingLevel level)
        {
            m_ID = id;
            m_Level = level;
        }

        public CameraStream(string templateID, string name, CameraStreamType type, string id, string urlValue, bool defaultCapture, bool defaultVideo, CameraSettingLevel level)
        {
            m_ID = id;
            m_TemplateID = templateID;
            m_UrlValue = urlValue;
            m_Name = name;
            m_Type = type;
            m_DefaultCapture = defaultCapture;
            m_DefaultVideo = defaultVideo;
            m_Level = level;
        }

        [XmlAttribute("Level")]
        public CameraSettingLevel Level
        {
            get { return m_Level; }
            set { m_Level = value; }
        }
        
        [XmlAttribute("Name")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [XmlText]
        public string UrlValue_Serializer
        {
            get { return UrlValue; }
            set 
            {
                UrlValue = value;
                // Loading text such as stream1 sets UrlValue and ID alike. Writing emits only
                // UrlValue, so an ID set separately in code is lost on a round trip.
                ID = value;
            }
        }

        [XmlAttribute("type")]
        public CameraStreamType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// Written as true or false; a missing attribute leaves the flag false.
        /// </summary>
        [XmlAttribute("DefaultCapture")]
        public bool DefaultCapture
        {
            get { return m_DefaultCapture; }
            set { m_DefaultCapture = value; }
        }

        [XmlAttribute("DefaultVideo")]
        public bool DefaultVideo
        {
            get { return m_DefaultVideo; }
            set { m_DefaultVideo = value; }
        }

        /// <summary>
        /// Unlike CameraRotation, which shows its Name, a stream is shown by its URL value, which
        /// is null if none was set.
        /// </summary>
        public override string ToString()
        {
            return UrlValue;
        }

    }
}
