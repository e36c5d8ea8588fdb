/*
 * Represents one frame-rate setting with a name, a level, a template ID, a URL parameter value and
 * an ID. In XML it is an element with Level and FrameRate attributes and text. The FrameRate
 * attribute supplies both Name and ID, while the text supplies only the URL value. This is the
 * reverse of the channel and compression classes, where the text becomes the ID.
 */
using System;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [Serializable()]
    public class CameraFramerate
    {
        #region Members
        // <CameraModel>
        private string m_ID;
        private string m_UrlValue;
        // <xmlCameradatabase>
        private string m_TemplateID;
        private string m_Name;

        private CameraSettingLevel m_Level;
        #endregion
        #region Properties
        [XmlIgnore]
        public string ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }
        [XmlIgnore]
        public string TemplateID
        {
            set { m_TemplateID = value; }
            get { return m_TemplateID; }
        }

        [XmlIgnore]
        public string UrlValue
        {
            set { m_UrlValue = value; }
            get { return m_UrlValue; }
        }
        #endregion
        #region Constructors
        public CameraFramerate() { }
        public CameraFramerate(string id, CameraSettingLevel level)
        {
            this.m_ID = id;
            this.m_Level = level;
        }
        /// <summary>
        /// Takes the name first and the template ID third, unlike the other setting constructors.
        /// </summary>
        public CameraFramerate(string name,
                                CameraSettingLevel level,
                                string templateID,
                                string id,
                                string urlValue)
        {
            this.m_ID = id;
            this.m_TemplateID = templateID;
            this.m_UrlValue = urlValue;
            this.m_Level = level;
            this.m_Name = name;
        }
        #endregion
        #region Serialization Properties
        [XmlAttribute("Level")]
        public CameraSettingLevel Level
        {
            set { m_Level = value; }
            get { return m_Level; }
        }
        [XmlIgnore]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        [XmlAttribute("FrameRate")]
        public string NameID_Serializer
        {
            // Writes the name, falling back to the ID when the name is null or empty, so a
            // framerate built from only an ID and level still gets a FrameRate attribute.
            get 
            {
                if (!String.IsNullOrEmpty(m_Name))
                    return m_Name;
                else
                    return this.m_ID; 
            }
            set 
            { 
                // Reading FrameRate="25" sets both Name and ID to "25", so this attribute is the
                // framerate's identifier.
                this.m_Name = value;
                this.ID = value;
            }
        }
        [XmlText()]
        public string UrlParamValue
        {
            get { return this.m_UrlValue; }
            set { this.m_UrlValue = value; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns the name, which is null for a framerate built from an ID only.
        /// </summary>
        public override string ToString()
        {
            return this.m_Name;
        }
        #endregion
    }
}
