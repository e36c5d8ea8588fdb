/*
 * Represents one compression setting with a name, a level, a template ID and a URL value that
 * doubles as its ID. XmlSerializer sees only the Level attribute, a Name child element and the
 * text content. ID, TemplateID and UrlValue are ignored by the serializer; they are set through
 * UrlValue_Serializer or by the owning template's InitializeTemplatesID.
 */
using System;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [Serializable()]
    public class CameraCompression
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
        public CameraCompression() { }
        public CameraCompression(string id, CameraSettingLevel level)
        {
            this.m_ID = id;
            this.m_Level = level;
        }
        /// <summary>
        /// The argument order differs from CameraChannel's constructor: template ID, level, name,
        /// ID, then URL value.
        /// </summary>
        public CameraCompression(string templateID,
                                    CameraSettingLevel level,
                                    string name,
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

        #region Properties
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [XmlAttribute("Level")]
        public CameraSettingLevel Level
        {
            set { m_Level = value; }
            get { return m_Level; }
        }
        /// <summary>
        /// Element text sets both UrlValue and ID, so the text "q1" gives ID "q1"; only UrlValue is
        /// written back out.
        /// </summary>
        [XmlText()]
        public string UrlValue_Serializer
        {
            get { return this.UrlValue; }
            set
            {
                this.UrlValue = value;
                this.ID = value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Shows the URL value rather than the name, unlike the channel and framerate classes.
        /// </summary>
        public override string ToString()
        {
            return this.UrlValue;
        }
        #endregion
    }
}
