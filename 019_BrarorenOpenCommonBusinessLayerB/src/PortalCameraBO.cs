/*
 * Describes a camera for the portal and is shaped for XmlSerializer: most scalar values are
 * written as XML attributes, presets as a nested list, and the model id is left out. Instances
 * come from the parameterless constructor, from an 18-argument constructor that fills the core
 * fields, from a 24-argument one that chains to it and adds the doorphone values, or from a
 * CameraBO. The CameraBO path chains into the 18-argument constructor with remote access off and
 * empty URLs, then replaces the preset list and, for a CameraBOV2, copies the doorphone values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Représente les données d'une camera exposée sur le protal
    /// </summary>
    public class PortalCameraBO
        : IConfigurationObject
    {
        private string m_urn;
        private string m_name;
        private string m_description;
        private string m_basicType;

        /// <summary>
        /// Leaves every property at its default, with CameraPreset null; XmlSerializer needs a
        /// parameterless constructor to rebuild instances.
        /// </summary>
        public PortalCameraBO()
        { }

        /// <summary>
        /// Stores the arguments unchanged; cameraPresets is kept as the same list reference, so
        /// later changes to the caller's list show through CameraPreset. Doorphone properties stay
        /// false or null.
        /// </summary>
        public PortalCameraBO(int id, string urn, string name, string basicType, string description, 
            bool isZoomEnabled, bool isPanEnabled, bool isTiltEnabled, string iconId, 
            string cameraModelId, bool authenticate, string login, string password, 
            bool distantAccessActivated, string distantStillImageUrl, string distantStreamUrl,
            List<PortalCameraPresetBO> cameraPresets, bool isPresetEnabled)
        {
            Id = id;
            m_urn = urn;
            m_name = name;
            m_basicType = basicType;
            m_description = description;
            IsZoomEnabled = isZoomEnabled;
            IsPanEnabled = isPanEnabled;
            IsTiltEnabled = isTiltEnabled;
            IconId = iconId;
            ModelId = cameraModelId;
            Authenticate = authenticate;
            m_Login = login;
            m_Password = password;
            DistantAccessActivated = distantAccessActivated;
            m_DistantStillImageUrl = distantStillImageUrl;
            m_DistantStreamUrl = distantStreamUrl;
            m_CameraPresets = cameraPresets;
            IsPresetEnabled = isPresetEnabled;
        }

        /// <summary>
        /// Runs the 18-argument constructor first, then sets the six doorphone values.
        /// </summary>
        public PortalCameraBO(int id, string urn, string name, string basicType, string description,
            bool isZoomEnabled, bool isPanEnabled, bool isTiltEnabled, string iconId,
            string cameraModelId, bool authenticate, string login, string password,
            bool distantAccessActivated, string distantStillImageUrl, string distantStreamUrl,
            List<PortalCameraPresetBO> cameraPresets, bool isPresetEnabled,
            bool isDoorphone, string bellUrn, bool displayPulseButton, string pulseButtonUrn, bool displayLightButton, string lightUrn)
            : this(id, urn, name, basicType, description,
            isZoomEnabled, isPanEnabled, isTiltEnabled, iconId,
            cameraModelId, authenticate, login, password,
            distantAccessActivated, distantStillImageUrl, distantStreamUrl,
            cameraPresets, isPresetEnabled)
        {
            IsDoorPhone = isDoorphone;
            BellUrn = bellUrn;
            DisplayPulseButton = displayPulseButton;
            PulseButtonUrn = pulseButtonUrn;
            DisplayLightButtons = displayLightButton;
            LightUrn = lightUrn;
        }

        /// <summary>
        /// A null camera throws a NullReferenceException while the chained arguments are read. The
        /// remote access values are fixed to false and empty strings, and the preset list starts
        /// empty so it is never null afterwards.
        /// </summary>
        public PortalCameraBO(CameraBO camera)
            : this(
                camera.ID, 
                camera.Urn, 
                camera.Name, 
                camera.BaseType, 
                camera.Description,
                camera.ZoomEnabled, 
                camera.PanEnabled, 
                camera.TiltEnabled, 
                camera.Icon,
                camera.CameraModelID, 
                camera.Authenticate, 
                camera.Login, 
                camera.Password,
                false, //DistantAccessActivated = false
                string.Empty, //DistantStillImageUrl
                string.Empty, //DistantStreamUrl
                new List<PortalCameraPresetBO>(),
                camera.PresetEnabled
                )
        {
            // When camera.Presets is null the empty list from the chained call is kept; otherwise
            // each preset becomes a new PortalCameraPresetBO with the same ID, Name, CameraID and
            // Order, in the same order, so the result never shares the source list.
            if (camera.Presets != null)
            {
                m_CameraPresets = camera.Presets.ConvertAll<PortalCameraPresetBO>((preset) =>
                {
                    return new PortalCameraPresetBO(preset.ID, preset.Name, preset.CameraID, preset.Order);
                }
                    );
            }

            // Only a CameraBOV2 carries doorphone data; for a plain CameraBO those properties keep
            // false and null.
            if(camera is CameraBOV2)
            {
                var camV2 = (CameraBOV2)camera;
                IsDoorPhone = camV2.IsDoorPhone;
                BellUrn = camV2.BellUrn;
                DisplayPulseButton = camV2.DisplayPulseButton;
                PulseButtonUrn = camV2.PulseButtonUrn;
                DisplayLightButtons = camV2.DisplayLightButtons;
                LightUrn = camV2.LightUrn;
            }
        }

        /// <summary>
        /// Cet Id est l'Id du périphérique dans l'installation Open
        /// </summary>
        [XmlAttribute]
        public int Id { get; set; }
        [XmlAttribute]
        public string Urn
        {
            get { return m_urn; }
            set { m_urn = value; }
        }
        [XmlAttribute]
        public string Name
        {
            get { return m_name; }
            set { m_name = value; }
        }
        [XmlAttribute]
        public string Description
        {
            get { return m_description; }
            set { m_description = value; }
        }
        [XmlAttribute]
        public string BasicType
        {
            get { return m_basicType; }
            set { m_basicType = value; }
        }
        [XmlAttribute]
        public bool IsZoomEnabled { get; set; }
        [XmlAttribute]
        public bool IsPanEnabled { get; set; }
        [XmlAttribute]
        public bool IsTiltEnabled { get; set; }
        [XmlAttribute]
        public string IconId { get; set; }
        /// <summary>
        /// Excluded from XML, so a deserialized instance has ModelId null.
        /// </summary>
        [XmlIgnore]
        public string ModelId { get; set; }

        private List<PortalCameraPresetBO> m_CameraPresets;

        /// <summary>
        /// These six properties have no Xml attribute, so XmlSerializer writes them as child
        /// elements rather than attributes.
        /// </summary>
        public bool IsDoorPhone { get; set; }
        public string BellUrn { get; set; }
        public bool DisplayPulseButton { get; set; }
        public string PulseButtonUrn { get; set; }
        public bool DisplayLightButtons { get; set; }
        public string LightUrn { get; set; }

        /// <summary>
        /// Written as a CameraPresets element holding one CameraPreset element per item; a null
        /// list writes no element.
        /// </summary>
        [XmlArrayItem(typeof(PortalCameraPresetBO), ElementName = "CameraPreset")]
        [XmlArray(ElementName = "CameraPresets")]
        public List<PortalCameraPresetBO> CameraPreset
        {
            get { return m_CameraPresets; }
            set { m_CameraPresets = value; }
        }

        [XmlAttribute]
        public bool IsPresetEnabled { get; set; }

        /// <summary>
        /// Authenticate, Login and Password are all written as XML attributes, so they travel with
        /// the rest of the camera data.
        /// </summary>
        [XmlAttribute]
        public bool Authenticate { get; set; }
        private string m_Login;
        [XmlAttribute]
        public string Login
        {
            get { return m_Login; }
            set { m_Login = value; }
        }
        private string m_Password;
        [XmlAttribute]
        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }

        /// <summary>
        /// The CameraBO constructor always sets this false with empty URLs; only the explicit
        /// constructors or setters supply remote access values.
        /// </summary>
        [XmlAttribute]
        public bool DistantAccessActivated { get; set; }

        private string m_DistantStillImageUrl;
        [XmlAttribute]
        public string DistantStillImageUrl
        {
            get { return m_DistantStillImageUrl; }
            set { m_DistantStillImageUrl = value; }
        }
        private string m_DistantStreamUrl;
        [XmlAttribute]
        public string DistantStreamUrl
        {
            get { return m_DistantStreamUrl; }
            set { m_DistantStreamUrl = value; }
        }
    }
}
