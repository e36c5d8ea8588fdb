/*
 * Represents an image resolution setting: width, height, level, template ID, a URL value used as
 * its ID, and an optional default framerate. In XML it is an element with a Level attribute, a
 * Resolution child and an optional Framerate child. The Resolution child carries width, height and
 * the URL text; the Framerate child references a framerate by template and ID. The
 * serializer-facing properties rebuild the plain fields on load. The default framerate comes back
 * only as a reference holding TemplateID and ID.
 */
using System;
using Braroren.Open.Common.Enumerations;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [Serializable()]
    public class CameraResolution
    {
        #region Members

        private string m_ID;
        private string m_UrlValue;
        private string m_TemplateID;
        private CameraSettingLevel m_Level;
        private int m_Width;
        private int m_Height;
        private CameraFramerate m_DefaultFramerate;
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
        public CameraResolution() { }
        public CameraResolution(string id, CameraSettingLevel level)
        {
            this.m_ID = id;
            this.m_Level = level;
        }

        /// <summary>
        /// Parameters come in a different order from the fields they fill: the ID and URL value
        /// come last.
        /// </summary>
        public CameraResolution(string templateID, CameraSettingLevel level, CameraFramerate defaultFramerate,
                                int width,
                                int height,
                                string id,
                                string urlValue)
        {
            this.m_TemplateID = templateID;
            this.m_ID = id;
            this.m_UrlValue = urlValue;
            this.m_Level = level;
            this.m_Width = width;
            this.m_Height = height;
            this.m_DefaultFramerate = defaultFramerate;
        }
        #endregion
        #region Properties
        [XmlAttribute("Level")]
        public CameraSettingLevel Level
        {
            get { return this.m_Level; }
            set { this.m_Level = value; }
        }
        [XmlIgnore]
        public int Width
        {
            set { this.m_Width = value; }
            get { return this.m_Width; }
        }
        [XmlIgnore]
        public int Height
        {
            set { this.m_Height = value; }
            get { return this.m_Height; }
        }
        [XmlIgnore]
        public CameraFramerate DefaultFramerate
        {
            get { return this.m_DefaultFramerate; }
            set { this.m_DefaultFramerate = value; }
        }
        #endregion
        #region Proberty as String
        /// <summary>
        /// Formats as width x height, so 640 and 480 give "640x480"; a resolution with no size
        /// loaded gives "0x0".
        /// </summary>
        public override string ToString()
        {
            return this.m_Width.ToString() + "x" + this.m_Height.ToString();
        }
        #endregion
        #region Serializing Proberties
        [XmlElement("Resolution")]
        public ImageResolution_SerializeHelper ImageResolution_Serializer
        {
            get
            {
                // Always returns a helper, so a Resolution element is written even for a 0x0
                // resolution with no URL value.
                ImageResolution_SerializeHelper resolutionHelper = new ImageResolution_SerializeHelper();
                resolutionHelper.Height = this.m_Height;
                resolutionHelper.Width = this.m_Width;
                resolutionHelper.URLValue = this.UrlValue;
                return resolutionHelper;
            }
            set
            {
                // Reading <Resolution Width="640" Height="480">r1</Resolution> sets the size to
                // 640x480 and both UrlValue and ID to "r1".
                if (value != null)
                {
                    this.m_Width = value.Width;

                    this.m_Height = value.Height;
                    
                    this.UrlValue = value.URLValue;
                    this.ID = value.URLValue;
                }
                else
                {
                    // A null helper clears the size to 0x0 and the URL value and ID to null.
                    this.m_Width = 0;
                    this.m_Height = 0;
                    this.UrlValue = null;
                    this.ID = null;
                }
            }
        }
        [XmlElement("Framerate")]
        public Framerate_SerializeHelper Framerate_Serializer
        {
            get
            {
                // Returns null when there is no default framerate, which omits the Framerate
                // element; otherwise only the framerate's ID and TemplateID are written.
                Framerate_SerializeHelper framerateHelper = null;
                if (this.m_DefaultFramerate != null)
                {
                    framerateHelper = new Framerate_SerializeHelper();
                    framerateHelper.SettingID = this.m_DefaultFramerate.ID;
                    framerateHelper.TemplateID = this.m_DefaultFramerate.TemplateID;
                }
                return framerateHelper;
            }
            set
            {
                if (value != null)
                {
                    // A new CameraFramerate is created on every load, holding only TemplateID and
                    // ID. Its name, level and URL value stay unset, so <Framerate
                    // Template="F1">25</Framerate> gives a framerate with ID "25" under template
                    // "F1".
                    this.m_DefaultFramerate = new CameraFramerate();
                    this.m_DefaultFramerate.TemplateID = value.TemplateID;
                    this.m_DefaultFramerate.ID = value.SettingID;
                }
                else
                {
                    this.m_DefaultFramerate = null;
                }
            }
        }
        /// <summary>
        /// Carries width and height as attributes and the URL value as text for the Resolution
        /// element.
        /// </summary>
        public class ImageResolution_SerializeHelper
        {
            private int m_Width;
            private int m_Height;
            private string m_URLValue;

            [XmlAttribute("Width")]
            public int Width
            {
                set { m_Width = value; }
                get { return m_Width; }
            }
            [XmlAttribute("Height")]
            public int Height
            {
                set { m_Height = value; }
                get { return m_Height; }
            }
            [XmlText]
            public string URLValue
            {
                set { m_URLValue = value; }
                get { return m_URLValue; }
            }

            /// <summary>
            /// Equal only when width, height and URL value all match; a null or differently typed
            /// argument is never equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                bool ret = true;
                if (obj != null && obj is ImageResolution_SerializeHelper)
                {
                    if (((ImageResolution_SerializeHelper)obj).Width != this.Width)
                    {
                        ret = false;
                    }
                    if (((ImageResolution_SerializeHelper)obj).Height != this.Height)
                    {
                        ret = false;
                    }
                    if (((ImageResolution_SerializeHelper)obj).URLValue != this.URLValue)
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
        /// References a framerate by its template ID as an attribute and its ID as text.
        /// </summary>
        public class Framerate_SerializeHelper
        {
            private string m_TemplateID;
            private string m_SettingID;

            [XmlAttribute("Template")]
            public string TemplateID
            {
                set { m_TemplateID = value; }
                get { return m_TemplateID; }
            }
            [XmlText]
            public string SettingID
            {
                set { m_SettingID = value; }
                get { return m_SettingID; }
            }
            /// <summary>
            /// Equal when the template ID and setting ID both match by ordinal comparison.
            /// </summary>
            public override bool Equals(object obj)
            {
                bool ret = true;
                if (obj != null && obj is Framerate_SerializeHelper)
                {
                    if (((Framerate_SerializeHelper)obj).TemplateID != this.TemplateID)
                    {
                        ret = false;
                    }
                    if (((Framerate_SerializeHelper)obj).SettingID != this.SettingID)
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
    }
}
