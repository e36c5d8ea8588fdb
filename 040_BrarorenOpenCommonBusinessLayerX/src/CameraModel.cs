/*
 * Represents one camera model as read from and written to XML: identity attributes, UPnP names, a
 * camera template reference, a default resolution and channel, a preset count and patrol-mode
 * settings. The default resolution and channel are not serialized directly. Channel_Serializer and
 * ResolutionFPS_Serializer flatten each into a helper with a Template attribute and URL text, and
 * rebuild it on load. Patrol fields travel together through PatrolMode_SerializeHelper.
 * ManufacturerName is not in the XML and is filled in by the owning manufacturer.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [Serializable()]
    [XmlRoot("CameraModel")]
    public class CameraModel
    {
        #region Members
        // <CameraModel id="48" name="Q6032-E" SIP="false" custom="false" deprecated="false">
        private string m_CameraTemplateID;
        private bool m_IsSIP;
        private string m_ID;
        private string m_ManufacturerName;
        private string m_Name;
        private CameraResolution m_DefaultResolution;
        private CameraChannel m_DefaultChannel;
        private int m_PresetNumber;
        private bool m_PatrolModeEnabled;
        private string m_PatrolSpeed;
        private string m_PatrolSpeedUrlParam;
        private bool m_CustomModel = false;

        // <UPnPNames>
        private List<string> m_UPnPNames;
        // </CameraModel>
        #endregion
        #region Proberties
        [XmlElement("CameraTemplate")]
        public string CameraTemplateID
        {
            set { this.m_CameraTemplateID = value; }
            get { return m_CameraTemplateID; }
        }

        [XmlAttribute("SIP")]
        public bool IsSIP
        {
            get { return this.m_IsSIP; }
            set { this.m_IsSIP = value; }
        }

        [XmlAttribute("id")]
        public string ID
        {
            set { m_ID = value; }
            get { return m_ID; }
        }

        /// <summary>
        /// Set by CameraManufacturer.InitializeCameraModelsManufacturerName, since the model's XML
        /// holds no manufacturer name.
        /// </summary>
        [XmlIgnore]
        public string ManufacturerName
        {
            set { m_ManufacturerName = value; }
            get { return m_ManufacturerName; }
        }

        [XmlAttribute("name")]
        public string Name
        {
            set { m_Name = value; }
            get { return m_Name; }
        }

        /// <summary>
        /// Written as the Custom attribute; unless that attribute or the constructor sets it, the
        /// value is false.
        /// </summary>
        [XmlAttribute("Custom")]
        public bool CustomModel
        {
            set
            {
                m_CustomModel = value;
            }
            get
            {
                return this.m_CustomModel;
            }
        }

        [XmlAttribute("deprecated")]
        public bool IsDeprecated { get; set; }
        

        /// <summary>
        /// Read from a UPnPNames element of UPnP items; stays null when the element is absent.
        /// </summary>
        [XmlArray("UPnPNames"), XmlArrayItem("UPnP", typeof(string))]
        public List<string> UPnPNames
        {
            set { m_UPnPNames = value; }
            get { return m_UPnPNames; }
        }

        /// <summary>
        /// Written only as a reference through Channel_Serializer, so the channel's name, type and
        /// level are not stored with the model.
        /// </summary>
        [XmlIgnore]
        public CameraChannel DefaultChannel
        {
            get { return this.m_DefaultChannel; }
            set { this.m_DefaultChannel = value; }
        }
        
        /// <summary>
        /// Written only through ResolutionFPS_Serializer, which carries the template ID and URL
        /// value; width, height, level and default framerate are not stored with the model.
        /// </summary>
        [XmlIgnore]
        public CameraResolution DefaultResolution
        {
            get { return this.m_DefaultResolution; }
            set { this.m_DefaultResolution = value; }
        }

        /// <summary>
        /// Written as a PresetNumber element; if the element is missing when loading, the value
        /// stays 0.
        /// </summary>
        [XmlElement("PresetNumber")]
        public int PresetNumber
        {
            get { return this.m_PresetNumber; }
            set { this.m_PresetNumber = value; }
        }

        /// <summary>
        /// Patrol fields are kept separately here but reach the XML only together, as attributes of
        /// the PatrolMode element.
        /// </summary>
        [XmlIgnore]
        public string PatrolSpeed
        {
            get { return this.m_PatrolSpeed; }
            set { this.m_PatrolSpeed = value; }
        }

        [XmlIgnore]
        public bool PatrolModeEnabled
        {
            get { return this.m_PatrolModeEnabled; }
            set { this.m_PatrolModeEnabled = value; }
        }

        [XmlIgnore]
        public string PatrolSpeedUrlParam
        {
            get { return this.m_PatrolSpeedUrlParam; }
            set { this.m_PatrolSpeedUrlParam = value; }
        }
        #endregion
        #region Serializing Proberties
        [XmlElement("ResolutionFPS")]
        public SettingTemplate_SerializeHelper ResolutionFPS_Serializer
        {
            get
            {
                // Returning null when there is no default resolution makes XmlSerializer omit the
                // ResolutionFPS element.
                SettingTemplate_SerializeHelper resHelper = null;
                if (this.m_DefaultResolution != null)
                {
                    resHelper = new SettingTemplate_SerializeHelper();
                    resHelper.Template = this.m_DefaultResolution.TemplateID;
                    resHelper.UrlValue = this.m_DefaultResolution.UrlValue;
                }
                return resHelper;
            }
            set
            {
                // Reading <ResolutionFPS Template="T1">640</ResolutionFPS> sets TemplateID "T1"
                // and both UrlValue and ID to "640". An existing resolution object is reused, so
                // its other fields survive; on a new object, width and height stay 0.
                if (value != null)
                {
                    if (this.m_DefaultResolution == null)
                    {
                        this.m_DefaultResolution = new CameraResolution();
                    }

                    this.m_DefaultResolution.TemplateID = value.Template;
                    this.m_DefaultResolution.UrlValue = value.UrlValue;
                    this.m_DefaultResolution.ID = value.UrlValue;
                }
                else
                {
                    // A null helper clears the default resolution.
                    this.m_DefaultResolution = null;
                }
            }
        }
        [XmlElement("Channel")]
        public SettingTemplate_SerializeHelper Channel_Serializer
        {
            get
            {
                // Mirrors ResolutionFPS_Serializer: null when there is no default channel, which
                // omits the Channel element, otherwise the channel's template ID and URL value.
                SettingTemplate_SerializeHelper channelHelper = null;
                if (this.DefaultChannel != null)
                {
                    channelHelper = new SettingTemplate_SerializeHelper();
                    channelHelper.Template = this.DefaultChannel.TemplateID;
                    channelHelper.UrlValue = this.DefaultChannel.UrlValue;
                }
                return channelHelper;
            }
            set
            {
                // Reading <Channel Template="C1">3</Channel> sets TemplateID "C1" and both
                // UrlValue and ID to "3", reusing any existing channel object.
                if (value != null)
                {
                    if (this.DefaultChannel == null)
                    {
                        this.DefaultChannel = new CameraChannel();
                    }

                    this.DefaultChannel.TemplateID = value.Template;
                    this.DefaultChannel.UrlValue = value.UrlValue;
                    this.DefaultChannel.ID = value.UrlValue;
                }
                else
                {
                    this.DefaultChannel = null;
                }
            }
        }

        [XmlElement("PatrolMode")]
        public PatrolMode_SerializeHelper Patrol_Serializer
        {
            // Always returns a helper, so a PatrolMode element is written even when patrol is
            // disabled and the speed values are null.
            get
            {
                PatrolMode_SerializeHelper patrolHelper = new PatrolMode_SerializeHelper();
                    patrolHelper.Available = this.m_PatrolModeEnabled;
                    patrolHelper.MoveSpeed = this.m_PatrolSpeed;
                    patrolHelper.UrlParam = this.m_PatrolSpeedUrlParam;
                return patrolHelper;
            }
            set
            {
                // A null helper resets patrol to disabled with no speed or URL parameter.
                if (value != null)
                {
                    this.m_PatrolModeEnabled = value.Available;

                    this.m_PatrolSpeed = value.MoveSpeed;
                    this.m_PatrolSpeedUrlParam = value.UrlParam;
                }
                else
                {
                    this.m_PatrolModeEnabled = false;
                    this.m_PatrolSpeed = null;
                    this.m_PatrolSpeedUrlParam = null;
                }
            }
        }
        /// <summary>
        /// Holds the Template attribute and text content that stand in for a default resolution or
        /// channel in the model's XML.
        /// </summary>
        public class SettingTemplate_SerializeHelper
        {
            private string m_Template;
            private string m_UrlValue;

            [XmlAttribute("Template")]
            public string Template
            {
                set { m_Template = value; }
                get { return m_Template; }
            }
            [XmlText]
            public string UrlValue
            {
                set { m_UrlValue = value; }
                get { return m_UrlValue; }
            }
            /// <summary>
            /// Equal when Template and UrlValue both match by ordinal string comparison; a null or
            /// differently typed argument is never equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                bool ret = true;
                if (obj != null && obj is SettingTemplate_SerializeHelper)
                {
                    if (((SettingTemplate_SerializeHelper)obj).Template != this.Template)
                    {
                        ret = false;
                    }
                    if (((SettingTemplate_SerializeHelper)obj).UrlValue != this.UrlValue)
                    {
                        ret = false;
                    }
                }
                else
                {
                    ret = false;
                }
                return ret;
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }
        /// <summary>
        /// Groups the three patrol fields as attributes of one PatrolMode element.
        /// </summary>
        public class PatrolMode_SerializeHelper
        {
            private bool m_Available;
            private string m_MoveSpeed;
            private string m_UrlParam;
            [XmlAttribute("Available")]
            public bool Available
            {
                set { m_Available = value; }
                get { return m_Available; }
            }
            [XmlAttribute("MoveSpeed")]
            public string MoveSpeed
            {
                set { m_MoveSpeed = value; }
                get { return m_MoveSpeed; }
            }
            [XmlAttribute("UrlParam")]
            public string UrlParam
            {
                set { m_UrlParam = value; }
                get { return m_UrlParam; }
            }
            /// <summary>
            /// Equal only when Available, MoveSpeed and UrlParam all match; a null or differently
            /// typed argument is never equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                bool ret = true;
                if (obj != null && obj is PatrolMode_SerializeHelper)
                {
                    if (((PatrolMode_SerializeHelper)obj).Available != this.Available)
                    {
                        ret = false;
                    }
                    if (((PatrolMode_SerializeHelper)obj).MoveSpeed != this.MoveSpeed)
                    {
                        ret = false;
                    }
                    if (((PatrolMode_SerializeHelper)obj).UrlParam != this.UrlParam)
                    {
                        ret = false;
                    }
                }
                else
                {
                    ret = false;
                }
                return ret;
            }
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Models built here already carry a manufacturer name; a later
        /// InitializeCameraModelsManufacturerName call on the owning manufacturer overwrites it.
        /// </summary>
        public CameraModel(string id,
                            string name,
                            string manufacturerName,
                            string cameraTemplateID,
                            CameraResolution defaultResolution,
                            CameraChannel defaultChannel,
                            int presetNumber,
                            bool patrolModeEnabled,
                            string patrolSpeed,
                            string patrolSpeedUrlParam,
                            bool customModel,
                            bool deprecated)
        {
            this.m_ID = id;
            this.m_CameraTemplateID = cameraTemplateID;
            this.m_Name = name;
            this.m_ManufacturerName = manufacturerName;
            this.m_DefaultResolution = defaultResolution;
            this.m_DefaultChannel = defaultChannel;
            this.m_PresetNumber = presetNumber;
            this.m_PatrolModeEnabled = patrolModeEnabled;

            this.m_PatrolSpeed = patrolSpeed;
            this.m_PatrolSpeedUrlParam = patrolSpeedUrlParam;
            this.m_CustomModel = customModel;
            this.IsDeprecated = deprecated;
        }
        /// <summary>
        /// Every field stays at its default until set, for example by XmlSerializer while loading.
        /// </summary>
        public CameraModel()
        { }
        #endregion

        #region Methods
        public override string ToString()
        {
            return this.m_Name;
        }
        #endregion
    }
}
