/*
 * Represents one channel entry of a camera, with a name, a type, a setting level, its template ID
 * and a URL value that also serves as its ID. XmlSerializer maps it to the Level, name and type
 * attributes and to its text content. ID, TemplateID and UrlValue are hidden from the serializer.
 * The first two are filled in through UrlValue_Serializer, and TemplateID is stamped by
 * CameraSettingTemplate.InitializeTemplatesID on the owning template.
 */
using System;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    public class CameraChannel
    {
        #region Members
        private string m_ID;
        private string m_UrlValue;
        // <xmlCameraTemplate>
        private string m_TemplateID;
        private CameraChannelType m_Type;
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
        public CameraChannel()
        {
        }

        /// <summary>
        /// Only the ID and level are given; name, type, template ID and URL value stay unset.
        /// </summary>
        public CameraChannel(string id, CameraSettingLevel level)
        {
            this.m_ID = id;
            this.m_Level = level;
        }
        public CameraChannel(string templateID,
                            CameraChannelType type,
                            string name,
                            string id,
                            string urlValue, 
                            CameraSettingLevel level)
        {
            this.m_ID = id;
            this.m_TemplateID = templateID;
            this.m_UrlValue = urlValue;
            this.m_Level = level;
            this.m_Type = type;
            this.m_Name = name;
        }
        #endregion

        #region Properites
        [XmlAttribute("Level")]
        public CameraSettingLevel Level
        {
            set { m_Level = value; }
            get { return m_Level; }
        }
        [XmlAttribute("name")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        [XmlAttribute("type")]
        public CameraChannelType Type 
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// On load the element text becomes both UrlValue and ID, so &lt;Channel
        /// name="A"&gt;2&lt;/Channel&gt; yields ID "2" and UrlValue "2". On save only UrlValue is
        /// written, so an ID set in code to something else is lost on a round trip.
        /// </summary>
        [XmlText()]
        public string UrlValue_Serializer
        {
            get { return this.UrlValue; }
            set { 
                this.UrlValue = value;
                this.ID = value;
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Returns the name, which is null for channels built without one.
        /// </summary>
        public override string ToString()
        {
            return this.m_Name;
        }
        #endregion
    }
}
