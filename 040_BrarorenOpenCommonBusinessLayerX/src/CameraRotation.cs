/*
 * Describes one camera rotation choice as it appears in XML, with Level and Name as attributes and
 * the URL value as element text. ID, TemplateID and UrlValue are not serialized themselves, and
 * loading fills ID and UrlValue from the element text.
 */
namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    using System.Xml.Serialization;
    using Braroren.Open.Common.Enumerations;

    public class CameraRotation
    {
        private string m_ID;
        private string m_UrlValue;
        private string m_TemplateID;
        private CameraSettingLevel m_Level;
        private string m_Name;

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

        public CameraRotation()
        {
        }

        public CameraRotation(string id, CameraSettingLevel level)
        {
            m_ID = id;
            m_Level = level;
        }

        public CameraRotation(string templateID, string name, string id, string urlValue, CameraSettingLevel level)
        {
            m_ID = id;
            m_TemplateID = templateID;
            m_UrlValue = urlValue;
            m_Name = name;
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
                // Setting both keeps ID and UrlValue identical after loading; text such as 180
                // makes both 180. Writing emits only UrlValue, so an ID set differently in code
                // does not survive a round trip.
                UrlValue = value;
                ID = value;
            }
        }

        public override string ToString()
        {
            // Returns the display name, which is null when the rotation was built by the
            // two-argument constructor or loaded without a Name attribute.
            return m_Name;
        }
    }
}
