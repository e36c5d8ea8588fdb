/*
 * Holds the XML description of a camera model: image and video URLs, preset URLs, pan/tilt and
 * zoom commands, PTZ position query settings, and default stream, rotation and compression
 * choices. Simple URLs map straight to elements. Related values sit in separate fields behind
 * XmlIgnore properties and reach XML only through grouped helper properties such as
 * PanTilt_Serializer and Zoom_Serializer. Each helper getter builds a nested object and returns
 * null when none of its fields is set, so the element is left out; each setter unpacks the helper
 * back into the fields. CameraType is computed from the pan/tilt fields rather than stored.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [XmlRoot("CameraTemplate")]
    public class CameraTemplate
    {
        private string m_ID;
        private string m_StillImageUrl;
        private string m_MotionImageUrl;
        private string m_PanTiltUrl;
        private string m_Up;
        private string m_Down;
        private string m_Left;
        private string m_Right;
        private string m_ZoomUrl;
        private string m_ZoomIn;
        private string m_ZoomOut;
        /// <summary>
        /// Plain integer written as a DisplayMode element; nothing here gives its values a meaning,
        /// and a missing element leaves it 0.
        /// </summary>
        private int m_DisplayMode;
        private CameraModelType m_CameraType;
        /// <summary>
        /// Only the TemplateID of this stream is persisted, as the StreamTemplate attribute; the
        /// rest of the stream exists in memory only.
        /// </summary>
        private CameraStream m_DefaultStream;
        private string m_ResolutionUrlParam;
        private string m_FramerateUrlParam;
        private string m_ChannelUrlParam;
        /// <summary>
        /// As with m_DefaultRotation, only the TemplateID and UrlValue of this object reach XML,
        /// through CompressionUrlParam_Serializer.
        /// </summary>
        private CameraCompression m_DefaultCompression;
        private string m_CompressionUrlParam;
        private CameraRotation m_DefaultRotation;
        private string m_RotationUrlParam;
        private string m_SavePreset;
        private string m_GotoPreset;
        private string m_DeletePreset;
        private string m_QueryPTZInfoUrl;
        private string m_QueryPTZInfoRegex;
        /// <summary>
        /// These four positions are 0 on a new instance but become 1 when QueryPTZInfo_Serializer
        /// is assigned null.
        /// </summary>
        private int m_QueryPTZInfoChannelPos;
        private int m_QueryPTZInfoPanPos;
        private int m_QueryPTZInfoTiltPos;
        private int m_QueryPTZInfoZoomPos;
        /// <summary>
        /// Serialized only as the Type attribute of the QueryPTZInfo element, never on its own.
        /// </summary>
        private CameraPresetMode m_PresetMode;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; every string and object field starts
        /// null, and ints and enums start at zero.
        /// </summary>
        public CameraTemplate()
        {
        }

        /// <summary>
        /// Sets every stored field except the query-PTZ URL, regex and four positions, which stay
        /// null and 0 until set through their properties or QueryPTZInfo_Serializer.
        /// </summary>
        public CameraTemplate(String id, String stillImageUrl, String motionImageUrl, String panTilt, String up, String down, String left, String right, String zoomUrl, String zoomIn, String zoomOut, int displayMode, CameraModelType cameraType, String savePreset, String gotoPreset, String deletePreset, CameraStream defaultStream, String resolutionUrlParam, String framerateUrlParam, String channelUrlParam, CameraCompression defaultCompression, string compressionUrlParam, CameraRotation defaultRotation, string rotationUrlParam, CameraPresetMode presetMode)
        {
            m_ID = id;
            m_StillImageUrl = stillImageUrl;
            m_MotionImageUrl = motionImageUrl;
            m_PanTiltUrl = panTilt;
            m_Up = up;
            m_Down = down;
            m_Left = left;
            m_Right = right;
            m_ZoomUrl = zoomUrl;
            m_ZoomIn = zoomIn;
            m_ZoomOut = zoomOut;
            m_DisplayMode = displayMode;
            m_CameraType = cameraType;
            m_DefaultStream = defaultStream;
            m_ResolutionUrlParam = resolutionUrlParam;
            m_FramerateUrlParam = framerateUrlParam;
            m_ChannelUrlParam = channelUrlParam;
            m_DefaultCompression = defaultCompression;
            m_CompressionUrlParam = compressionUrlParam;
            m_DefaultRotation = defaultRotation;
            m_RotationUrlParam = rotationUrlParam;
            m_SavePreset = savePreset;
            m_GotoPreset = gotoPreset;
            m_DeletePreset = deletePreset;
            m_PresetMode = presetMode;
        }

        #region XML serializer bindings

        /// <summary>
        /// Id of template, exported as [@id].
        /// </summary>
        [XmlAttribute("id")]
        public String ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        /// <summary>
        /// URL of the camera's still image provider, imported as [StillImageUrl]
        /// </summary>
        public String StillImageUrl
        {
            // With no XML attribute, the element takes the property name, StillImageUrl. The same
            // rule names the SavePresetUrl, GotoPresetUrl, DeletePresetUrl, DisplayMode,
            // ChannelUrlParam, FramerateUrlParam and ResolutionUrlParam elements.
            get { return m_StillImageUrl; }
            set { m_StillImageUrl = value; }
        }

        /// <summary>
        /// URL of the camera's motion video provider, imported as [MotionImageUrl]
        /// </summary>
        [XmlElement("VideoUrl")]
        public String MotionImageUrl
        {
            // The element is named VideoUrl in XML, so files must use that name even though the
            // property is MotionImageUrl.
            get { return m_MotionImageUrl; }
            set { m_MotionImageUrl = value; }
        }

        /// <summary>
        /// Parameterised URL to save preset, exported as [SavePresetUrl].
        /// </summary>
        public String SavePresetUrl
        {
            // Written as a SavePresetUrl element rather than under the field name; a null value
            // drops the element from the output.
            get { return m_SavePreset; }
            set { m_SavePreset = value; }
        }

        /// <summary>
        /// Parameterised URL to display preset, exported as [GotoPresetUrl].
        /// </summary>
        public String GotoPresetUrl
        {
            get { return m_GotoPreset; }
            set { m_GotoPreset = value; }
        }

        /// <summary>
        /// Parameterised URL to delete preset, exported as [DeletePresetUrl]
        /// </summary>
        public String DeletePresetUrl
        {
            get { return m_DeletePreset; }
            set { m_DeletePreset = value; }
        }

        /// <summary>
        /// The zoom URL for controlling the camera, exported via Zoom_Serializer.
        /// </summary>
        [XmlIgnore]
        public String ZoomUrl
        {
            // Stored separately, but read and written only as the Url attribute of the Zoom
            // element built by Zoom_Serializer.
            get { return m_ZoomUrl; }
            set { m_ZoomUrl = value; }
        }

        [XmlIgnore]
        public String ZoomIn
        {
            // Travels as the ZoomIn child of the Zoom element; setting only this value is enough
            // for Zoom to be written.
            get { return m_ZoomIn; }
            set { m_ZoomIn = value; }
        }

        [XmlIgnore]
        public String ZoomOut
        {
            // Travels as the ZoomOut child of the Zoom element.
            get { return m_ZoomOut; }
            set { m_ZoomOut = value; }
        }

        public int DisplayMode
        {
            get { return m_DisplayMode; }
            set { m_DisplayMode = value; }
        }

        /// <summary>
        /// Camera type (for device dependent features)
        /// </summary>
        [XmlAttribute("type")]
        public CameraModelType CameraType
        {
            // Derived only from the pan/tilt data and has no setter, so the stored m_CameraType
            // and the constructor argument never affect it. The result is Ptz only when
            // the pan/tilt URL is non-empty.
            get
            {
                // valid if pan tilt exists and if a non empty pan/tilt url exists
                if (PanTilt_Serializer == null || String.IsNullOrEmpty(this.PanTiltUrl))
                {
                    return CameraModelType.Basic;
                }
                else
                {
                    return CameraModelType.Ptz;
                }
            }
        }

        /// <summary>
        /// Id of the parameterised URL string for changing to a video channel.
        /// </summary>
        public String ChannelUrlParam
        {
            // Written as a ChannelUrlParam element. Unlike rotation and compression, channel,
            // frame rate and resolution have no default value or template attribute here, only
            // this parameter id string.
            get { return m_ChannelUrlParam; }
            set { m_ChannelUrlParam = value; }
        }

        /// <summary>
        /// Id of the parameterised URL string for changing the frame rate via a setting.
        /// </summary>
        public String FramerateUrlParam
        {
            get { return m_FramerateUrlParam; }
            set { m_FramerateUrlParam = value; }
        }

        /// <summary>
        /// Id of the parameterised URL for changing the video resolution via a setting.
        /// </summary>
        public String ResolutionUrlParam
        {
            get { return m_ResolutionUrlParam; }
            set { m_ResolutionUrlParam = value; }
        }

        /// <summary>
        /// Id of the default video stream type available for this camera. Called 'DefaultStreamTemplateID' for serialisation purposes.
        /// </summary>
        [XmlAttribute("StreamTemplate")]
        public string DefaultStreamTemplateID
        {
            get
            {
                // Returns null when there is no default stream, and XmlSerializer then omits the
                // StreamTemplate attribute.
                if (m_DefaultStream == null)
                    return null;
                return m_DefaultStream.TemplateID;
            }
            set
            {
                // Loading creates a bare CameraStream to hold the id, so after deserialization
                // DefaultStream is non-null but its name, URL value and flags are unset. An
                // existing stream keeps its other values, and only its TemplateID changes.
                if (m_DefaultStream == null) m_DefaultStream = new CameraStream();
                m_DefaultStream.TemplateID = value;
            }
        }

        [XmlIgnore]
        public CameraStream DefaultStream
        {
            // Replacing the stream changes what DefaultStreamTemplateID reports, because that
            // property reads through this object.
            get { return m_DefaultStream; }
            set { m_DefaultStream = value; }
        }

        [XmlIgnore]
        public CameraRotation DefaultRotation
        {
            // Persisted only through RotationUrlParam_Serializer, which keeps TemplateID and
            // UrlValue. Name and Level are not written, and loading sets Level to NOT_DEFINED.
            get { return m_DefaultRotation; }
            set { m_DefaultRotation = value; }
        }

        [XmlIgnore]
        public string RotationUrlParam
        {
            // Forms the text of the RotationUrlParam element.
            get { return m_RotationUrlParam; }
            set { m_RotationUrlParam = value; }
        }

        [XmlIgnore]
        public CameraCompression DefaultCompression
        {
            // Persisted through CompressionUrlParam_Serializer, which keeps only its TemplateID
            // and UrlValue.
            get { return m_DefaultCompression; }
            set { m_DefaultCompression = value; }
        }

        [XmlIgnore]
        public string CompressionUrlParam
        {
            get { return m_CompressionUrlParam; }
            set { m_CompressionUrlParam = value; }
        }

        [XmlIgnore]
        public String PanTiltUrl
        {
            // Becomes the Url attribute of the PanTilt element; a null or empty value makes
            // CameraType report Basic even when direction commands are set.
            get { return m_PanTiltUrl; }
            set { m_PanTiltUrl = value; }
        }

        [XmlIgnore]
        public String Up
        {
            // Up, Down, Left and Right become same-named child elements of PanTilt; if any one of
            // them is non-null, that element is written.
            get { return m_Up; }
            set { m_Up = value; }
        }

        [XmlIgnore]
        public String Down
        {
            get { return m_Down; }
            set { m_Down = value; }
        }

        [XmlIgnore]
        public String Left
        {
            get { return m_Left; }
            set { m_Left = value; }
        }

        [XmlIgnore]
        public String Right
        {
            get { return m_Right; }
            set { m_Right = value; }
        }

        [XmlIgnore]
        public String QueryPTZInfoUrl
        {
            // This URL and the regex below decide whether the QueryPTZInfo element is written at
            // all; the positions and PresetMode travel only inside it.
            get { return m_QueryPTZInfoUrl; }
            set { m_QueryPTZInfoUrl = value; }
        }

        [XmlIgnore]
        public String QueryPTZInfoRegex
        {
            // Written as the QueryParsingRegex child element of QueryPTZInfo.
            get { return m_QueryPTZInfoRegex; }
            set { m_QueryPTZInfoRegex = value; }
        }

        [XmlIgnore]
        public int QueryPTZInfoChannelPos
        {
            // The four position ints map to the ChannelPos, PanPos, TiltPos and ZoomPos elements
            // of QueryPTZInfo.
            get { return m_QueryPTZInfoChannelPos; }
            set { m_QueryPTZInfoChannelPos = value; }
        }

        [XmlIgnore]
        public int QueryPTZInfoPanPos
        {
            get { return m_QueryPTZInfoPanPos; }
            set { m_QueryPTZInfoPanPos = value; }
        }

        [XmlIgnore]
        public int QueryPTZInfoTiltPos
        {
            get { return m_QueryPTZInfoTiltPos; }
            set { m_QueryPTZInfoTiltPos = value; }
        }

        [XmlIgnore]
        public int QueryPTZInfoZoomPos
        {
            get { return m_QueryPTZInfoZoomPos; }
            set { m_QueryPTZInfoZoomPos = value; }
        }

        [XmlIgnore]
        public CameraPresetMode PresetMode
        {
            // A preset mode set without a query URL or regex is not written, because it lives in
            // the Type attribute of QueryPTZInfo.
            get { return m_PresetMode; }
            set { m_PresetMode = value; }
        }

        [XmlElement("RotationUrlParam")]
        public SettingTemplate_SerializeHelper RotationUrlParam_Serializer
        {
            get
            {
                // Builds a helper when either a default rotation or a parameter id exists; with
                // both null it returns null and the RotationUrlParam element is omitted.
                SettingTemplate_SerializeHelper settingTemplate = null;
                if (m_DefaultRotation != null || m_RotationUrlParam != null)
                {
                    settingTemplate = new SettingTemplate_SerializeHelper();
                    if (m_DefaultRotation != null)
                    {
                        settingTemplate.Template = m_DefaultRotation.TemplateID;
                        settingTemplate.UrlValue = m_DefaultRotation.UrlValue;
                    }
                    // The parameter id is copied even without a default rotation. Template and
                    // UrlValue then stay null and are omitted as attributes, leaving only the
                    // element text.
                    settingTemplate.UrlParam = m_RotationUrlParam;
                }

                return settingTemplate;
            }
            set
            {
                if (value != null)
                {
                    // Rebuilds the rotation from the element: Template becomes TemplateID,
                    // UrlValue fills both ID and UrlValue, Name is null and Level is NOT_DEFINED.
                    // For example, Template R1, UrlValue 90 and text rot give TemplateID R1, ID
                    // and UrlValue 90, and RotationUrlParam rot.
                    m_DefaultRotation = new CameraRotation(value.Template, null, value.UrlValue, value.UrlValue, CameraSettingLevel.NOT_DEFINED);
                    m_RotationUrlParam = value.UrlParam;
                }
                else
                {
                    // Assigning null from code clears both the default rotation and its parameter
                    // id. XmlSerializer does not call the setter for a missing element, so loading
                    // leaves them unchanged.
                    m_DefaultRotation = null;
                    m_RotationUrlParam = null;
                }
            }
        }

        [XmlElement("CompressionUrlParam")]
        public SettingTemplate_SerializeHelper CompressionUrlParam_Serializer
        {
            get
            {
                SettingTemplate_SerializeHelper settingTemplate = null;
                // Same rule as for rotation: the element is written when a default compression or
                // a compression parameter id exists.
                if (m_DefaultCompression != null || m_CompressionUrlParam != null)
                {
                    settingTemplate = new SettingTemplate_SerializeHelper();
                    if (m_DefaultCompression != null)
                    {
                        settingTemplate.Template = m_DefaultCompression.TemplateID;
                        settingTemplate.UrlValue = m_DefaultCompression.UrlValue;
                    }
                    settingTemplate.UrlParam = m_CompressionUrlParam;
                }

                return settingTemplate;
            }
            set
            {
                if (value != null)
                {
                    // Recreates the default compression from Template, NOT_DEFINED, a null
                    // argument and UrlValue passed twice. The argument order differs from the
                    // CameraRotation constructor, so do not assume one layout when editing the
                    // other.
                    m_DefaultCompression = new CameraCompression(value.Template, CameraSettingLevel.NOT_DEFINED, null, value.UrlValue, value.UrlValue);
                    m_CompressionUrlParam = value.UrlParam;
                }
                else
                {
                    // Null clears both values together, mirroring the rotation setter.
                    m_DefaultCompression = null;
                    m_CompressionUrlParam = null;
                }
            }
        }

        /// <summary>
        /// Pan Tilt URL, exported via PanTilt_Serializer.
        /// </summary>
        [XmlElement("PanTilt")]
        public PanTilt_SerializeHelper PanTilt_Serializer
        {
            get
            {
                PanTilt_SerializeHelper panTilt = null;
                // Any non-null field, including an empty string, creates the helper. For example,
                // setting only Up yields a PanTilt element with an Up child and no Url attribute,
                // and CameraType then returns Basic.
                if (m_PanTiltUrl != null || m_Up != null || m_Down != null || m_Left != null || m_Right != null)
                {
                    panTilt = new PanTilt_SerializeHelper();
                    panTilt.PanTiltUrl = m_PanTiltUrl;
                    panTilt.Up = m_Up;
                    panTilt.Down = m_Down;
                    panTilt.Left = m_Left;
                    panTilt.Right = m_Right;
                }
                return panTilt;
            }
            set
            {
                if (value != null)
                {
                    // Copies all five values as given, so directions missing from the XML become
                    // null and replace any earlier values.
                    this.m_PanTiltUrl = value.PanTiltUrl;
                    this.m_Up = value.Up;
                    this.m_Down = value.Down;
                    this.m_Left = value.Left;
                    this.m_Right = value.Right;
                }
                else
                {
                    // Null clears all five values, which also makes CameraType return Basic.
                    this.m_PanTiltUrl = null;
                    this.m_Up = null;
                    this.m_Down = null;
                    this.m_Left = null;
                    this.m_Right = null;
                }
            }
        }

        /// <summary>
        /// Zoom URL, exported via Zoom_Serializer.
        /// </summary>
        [XmlElement("Zoom")]
        public Zoom_SerializeHelper Zoom_Serializer
        {
            get
            {
                Zoom_SerializeHelper zoom = null;
                // Created when the URL or either command is non-null, the same any-field rule as
                // for PanTilt.
                if (m_ZoomUrl != null || m_ZoomIn != null || m_ZoomOut != null)
                {
                    zoom = new Zoom_SerializeHelper();
                    zoom.ZoomUrl = m_ZoomUrl;
                    zoom.In = m_ZoomIn;
                    zoom.Out = m_ZoomOut;
                }
                return zoom;
            }
            set
            {
                if (value != null)
                {
                    // Copies the URL and both commands, replacing earlier values with null where
                    // the helper lacks them.
                    this.m_ZoomUrl = value.ZoomUrl;
                    this.m_ZoomIn = value.In;
                    this.m_ZoomOut = value.Out;
                }
                else
                {
                    this.m_ZoomUrl = null;
                    this.m_ZoomIn = null;
                    this.m_ZoomOut = null;
                }
            }
        }

        /// <summary>
        /// QueryPTZInfo URL, exported via QueryPTZInfo_Serializer.
        /// </summary>
        [XmlElement("QueryPTZInfo")]
        public QueryPTZInfo_SerializeHelper QueryPTZInfo_Serializer
        {
            get
            {
                QueryPTZInfo_SerializeHelper queryPTZInfo = null;
                // Only the URL and regex are tested, so positions and PresetMode alone never
                // produce the element. When it is produced, all four positions are written as
                // numbers, including 0.
                if (m_QueryPTZInfoRegex != null || m_QueryPTZInfoUrl != null)
                {
                    queryPTZInfo = new QueryPTZInfo_SerializeHelper();
                    queryPTZInfo.Channel = m_QueryPTZInfoChannelPos;
                    queryPTZInfo.Pan = m_QueryPTZInfoPanPos;
                    queryPTZInfo.Regex = m_QueryPTZInfoRegex;
                    queryPTZInfo.Tilt = m_QueryPTZInfoTiltPos;
                    queryPTZInfo.Url = m_QueryPTZInfoUrl;
                    queryPTZInfo.Zoom = m_QueryPTZInfoZoomPos;
                    queryPTZInfo.PresetMode = m_PresetMode;
                }
                return queryPTZInfo;
            }
            set
            {
                if (value != null)
                {
                    // Copies positions, regex, URL and preset mode; a position element missing
                    // from the XML arrives as the helper's default of 0.
                    this.m_QueryPTZInfoChannelPos = value.Channel;
                    this.m_QueryPTZInfoPanPos = value.Pan;
                    this.m_QueryPTZInfoRegex = value.Regex;
                    this.m_QueryPTZInfoTiltPos = value.Tilt;
                    this.m_QueryPTZInfoUrl = value.Url;
                    this.m_QueryPTZInfoZoomPos = value.Zoom;
                    this.m_PresetMode = value.PresetMode;
                }
                else
                {
                    // Null resets the positions to 1 rather than the 0 a fresh instance has,
                    // clears the URL and regex, and sets PresetMode to NONE.
                    this.m_QueryPTZInfoChannelPos = 1;
                    this.m_QueryPTZInfoPanPos = 1;
                    this.m_QueryPTZInfoRegex = null;
                    this.m_QueryPTZInfoTiltPos = 1;
                    this.m_QueryPTZInfoUrl = null;
                    this.m_QueryPTZInfoZoomPos = 1;
                    this.m_PresetMode = CameraPresetMode.NONE;
                }
            }
        }

        #endregion

        /// <summary>
        /// Shape of the RotationUrlParam and CompressionUrlParam elements: Template and UrlValue
        /// attributes, with the URL parameter id as element text.
        /// </summary>
        public class SettingTemplate_SerializeHelper
        {
            private string m_Template;
            private string m_UrlParam;
            private string m_UrlValue;

            [XmlAttribute("Template")]
            public string Template
            {
                get { return m_Template; }
                set { m_Template = value; }
            }

            [XmlText]
            public string UrlParam
            {
                get { return m_UrlParam; }
                set { m_UrlParam = value; }
            }

            [XmlAttribute("UrlValue")]
            public string UrlValue
            {
                get { return m_UrlValue; }
                set { m_UrlValue = value; }
            }

            public override bool Equals(object obj)
            {
                // Equal only for another helper of this type or a derived type whose three strings
                // match by ordinal value. Two nulls count as equal, and a null argument or any
                // other type gives false.
                bool isEqual = true;
                if (obj != null && obj is SettingTemplate_SerializeHelper)
                {
                    if (((SettingTemplate_SerializeHelper)obj).Template != this.Template) isEqual = false;
                    if (((SettingTemplate_SerializeHelper)obj).UrlParam != this.UrlParam) isEqual = false;
                    if (((SettingTemplate_SerializeHelper)obj).UrlValue != this.UrlValue) isEqual = false;
                }
                else
                {
                    isEqual = false;
                }
                return isEqual;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Shape of the PanTilt element: a Url attribute plus Up, Down, Left and Right child
        /// elements named after the properties.
        /// </summary>
        public class PanTilt_SerializeHelper
        {
            private string m_PanTiltUrl;
            private string m_Up;
            private string m_Down;
            private string m_Left;
            private string m_Right;

            [XmlAttribute("Url")]
            public String PanTiltUrl
            {
                get { return m_PanTiltUrl; }
                set { m_PanTiltUrl = value; }
            }

            /// <summary>
            /// Pan Tilt up childelement, exported as 'Up'
            /// </summary>
            public String Up
            {
                get { return m_Up; }
                set { m_Up = value; }
            }

            /// <summary>
            /// Pan Tilt down childelement, exported as 'Down'
            /// </summary>
            public String Down
            {
                get { return m_Down; }
                set { m_Down = value; }
            }

            /// <summary>
            /// Pan Tilt left childelement, exported as 'Left'
            /// </summary>
            public String Left
            {
                get { return m_Left; }
                set { m_Left = value; }
            }

            /// <summary>
            /// Pan Tilt right childelement, exported as 'Right'
            /// </summary>
            public String Right
            {
                get { return m_Right; }
                set { m_Right = value; }
            }

            public override bool Equals(object obj)
            {
                // Compares all five strings by value; a null argument or a different type gives
                // false.
                bool isEqual = true;
                if (obj != null && obj is PanTilt_SerializeHelper)
                {
                    if (((PanTilt_SerializeHelper)obj).PanTiltUrl != this.PanTiltUrl) isEqual = false;
                    if (((PanTilt_SerializeHelper)obj).Up != this.Up) isEqual = false;
                    if (((PanTilt_SerializeHelper)obj).Down != this.Down) isEqual = false;
                    if (((PanTilt_SerializeHelper)obj).Left != this.Left) isEqual = false;
                    if (((PanTilt_SerializeHelper)obj).Right != this.Right) isEqual = false;
                }
                else
                {
                    isEqual = false;
                }
                return isEqual;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }            
        }

        /// <summary>
        /// Shape of the Zoom element: a Url attribute plus ZoomIn and ZoomOut children, whose names
        /// differ from the In and Out properties.
        /// </summary>
        public class Zoom_SerializeHelper
        {
            private String m_ZoomUrl;
            private String m_In;
            private String m_Out;

            [XmlAttribute("Url")]
            public String ZoomUrl
            {
                get { return m_ZoomUrl; }
                set { m_ZoomUrl = value; }
            }

            /// <summary>
            /// Zoom in URL
            /// </summary>
            [XmlElement("ZoomIn")]
            public String In
            {
                get { return m_In; }
                set { m_In = value; }
            }

            /// <summary>
            /// Zoom out URL
            /// </summary>
            [XmlElement("ZoomOut")]
            public String Out
            {
                get { return m_Out; }
                set { m_Out = value; }
            }

            public override bool Equals(object obj)
            {
                // Equal when the URL, In and Out all match by value.
                bool isEqual = true;
                if (obj != null && obj is Zoom_SerializeHelper)
                {
                    if (((Zoom_SerializeHelper)obj).ZoomUrl != this.ZoomUrl) isEqual = false;
                    if (((Zoom_SerializeHelper)obj).In != this.In) isEqual = false;
                    if (((Zoom_SerializeHelper)obj).Out != this.Out) isEqual = false;
                }
                else
                {
                    isEqual = false;
                }
                return isEqual;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }

        /// <summary>
        /// Shape of the QueryPTZInfo element: Url, QueryParsingRegex and four position children,
        /// plus the preset mode as a Type attribute.
        /// </summary>
        public class QueryPTZInfo_SerializeHelper
        {
            private string m_Url;
            private string m_Regex;
            private int m_Channel;
            private int m_Pan;
            private int m_Tilt;
            private int m_Zoom;
            private CameraPresetMode m_PresetMode;

            [XmlElement("Url")]
            public String Url
            {
                get { return m_Url; }
                set { m_Url = value; }
            }

            [XmlElement("QueryParsingRegex")]
            public String Regex
            {
                get { return m_Regex; }
                set { m_Regex = value; }
            }

            [XmlElement("ChannelPos")]
            public int Channel
            {
                get { return m_Channel; }
                set { m_Channel = value; }
            }

            [XmlElement("PanPos")]
            public int Pan
            {
                get { return m_Pan; }
                set { m_Pan = value; }
            }

            [XmlElement("TiltPos")]
            public int Tilt
            {
                get { return m_Tilt; }
                set { m_Tilt = value; }
            }

            [XmlElement("ZoomPos")]
            public int Zoom
            {
                get { return m_Zoom; }
                set { m_Zoom = value; }
            }

            [XmlAttribute("Type")]
            public CameraPresetMode PresetMode
            {
                get { return m_PresetMode; }
                set { m_PresetMode = value; }
            }

            public override bool Equals(object obj)
            {
                // Compares the two strings by value, the four ints numerically and the preset mode
                // enum; all seven must match.
                bool isEqual = true;
                if (obj != null && obj is QueryPTZInfo_SerializeHelper)
                {
                    if (((QueryPTZInfo_SerializeHelper)obj).Url != this.Url) isEqual = false;
                    if (((QueryPTZInfo_SerializeHelper)obj).Regex != this.Regex) isEqual = false;
                    if (((QueryPTZInfo_SerializeHelper)obj).Channel != this.Channel) isEqual = false;
                    if (((QueryPTZInfo_SerializeHelper)obj).Pan != this.Pan) isEqual = false;
                    if (((QueryPTZInfo_SerializeHelper)obj).Tilt != this.Tilt) isEqual = false;
                    if (((QueryPTZInfo_SerializeHelper)obj).Zoom != this.Zoom) isEqual = false;
                    if (((QueryPTZInfo_SerializeHelper)obj).PresetMode != this.PresetMode) isEqual = false;
                }
                else
                {
                    isEqual = false;
                }
                return isEqual;
            }

            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
        }
    }

}
