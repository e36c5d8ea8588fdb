/*
 * Models a pan-tilt-zoom network camera as a server device built around one CameraBOV4. When the
 * object is constructed or Camera is assigned, its command URLs are filled in from the XML camera
 * model and template tables held by XmlDeviceSerializer, and its resolution size is copied from
 * the resolution templates. Move, Zoom and GotoPreset then pick one of those prepared URLs and
 * send it through CameraUtils. Presets are stored through DALAccessor, and adding or updating one
 * first asks the camera for its current position and parses the reply with the template's regular
 * expression. After every preset change, the typed properties' preset list is rebuilt from the
 * data layer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Framework.NetUtils.IPCameraUtils;
using log4net;
using System.Xml;

namespace Braroren.Open.Server.Devices.CameraDevices
{
    /// <summary>
    /// Every action reads the camera through m_CameraBO, so all URLs and credentials come from the
    /// business object prepared at construction or in the Camera setter.
    /// </summary>
    public class PTZCamera : ABasicDevice, ICameraPreset, IStillImageService, IPTZControlService, ICameraPresetService
    {
        protected const string FIRMWAREVERSION = "v0.1";
        protected const string SERIALNUMBER = "v0.1";
        /// <summary>
        /// The logger is static, so all camera instances write to the same log category.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.Camera");

        /// <summary>
        /// Used as the name whenever a preset is requested without one. GetValidPresetName then
        /// always gives it a numeric suffix, for example PRESET_1.
        /// </summary>
        protected const string DEFAULTPRESETNAME = "PRESET";

        protected CameraBOV4 m_CameraBO;
        /// <summary>
        /// Assigning a camera rebuilds everything derived from it. The property bag keeps the same
        /// object and only its values are replaced.
        /// </summary>
        public CameraBOV4 Camera { 
            get { return m_CameraBO; }
            set 
            { 
                // URLs are resolved before values, and both helpers change and return the instance
                // passed in. UpdatePresetsProperty needs m_TypedProperties, which only the
                // constructor's InitializeDeviceProperties creates.
                m_CameraBO = InitCameraValues(InitCameraUrls(value));
                UpdateDeviceProperties();
                UpdatePresetsProperty();
            } 
        }
        /// <summary>
        /// This is the same object as m_Properties, cast to its concrete type so the preset list
        /// can be set. It stays null if no camera object was present when the properties were
        /// built.
        /// </summary>
        protected PTZCameraProperties m_TypedProperties;

        #region Constructors
        /// <summary>
        /// The base constructor receives the camera name, or null when cameraBO is null. It runs
        /// before the explicit null check in this body.
        /// </summary>
        public PTZCamera(Int32 deviceID, string urn, CameraBOV4 cameraBO)
            : base(deviceID, urn, cameraBO == null? null : cameraBO.Name)
        {
            if (cameraBO == null)
                throw new ArgumentNullException("cameraBO");

            // InitCameraUrls returns the same instance it was given. After the next line,
            // m_CameraBO is cameraBO with its URLs and resolution size filled in.
            m_CameraBO = InitCameraUrls(cameraBO);
            m_CameraBO = InitCameraValues(cameraBO);
            // Must come after m_CameraBO is assigned, because every property value is read from
            // it.
            InitializeDeviceProperties();
        }

        /// <summary>
        /// Takes the ID from the business object and a freshly generated URN.
        /// </summary>
        public PTZCamera(CameraBOV4 cameraBO)
            : this(cameraBO == null? 0 : cameraBO.ID, GenerateUrn(), cameraBO)
        {
            if (cameraBO == null)
                throw new ArgumentNullException("cameraBO");
        }

        /// <summary>
        /// Starts from an empty CameraBOV4 with ID 0. With that ID, the preset methods treat the
        /// camera as unsaved: the name lookup returns null and the preset list is empty.
        /// </summary>
        public PTZCamera()
            : this(0, GenerateUrn(), new CameraBOV4())
        { }
        #endregion


        #region Camera model and template
        /// <summary>
        /// Initialize CameraBO ressources template urls
        /// </summary>
        /// <param name="cameraBO"></param>
        private CameraBOV4 InitCameraUrls(CameraBOV4 cameraBO)
        {
            #region Init urls
            // Follows the chain model ID, then CameraModel, then template ID, then CameraTemplate.
            // If any link is missing, the camera's existing URLs are left as they are.
            if (!String.IsNullOrEmpty(cameraBO.CameraModelID) && XmlDeviceSerializer.CameraModels != null && XmlDeviceSerializer.CameraModels.ContainsKey(cameraBO.CameraModelID)) {
                CameraModel cameraModel = XmlDeviceSerializer.CameraModels[cameraBO.CameraModelID];
                CameraTemplate cameraTemplate = null;
                if (cameraModel != null && !String.IsNullOrEmpty(cameraModel.CameraTemplateID) && XmlDeviceSerializer.CameraTemplates != null && XmlDeviceSerializer.CameraTemplates.ContainsKey(cameraModel.CameraTemplateID)) {
                    cameraTemplate = XmlDeviceSerializer.CameraTemplates[cameraModel.CameraTemplateID];
                    if(cameraTemplate != null) {
                        #region PTZ Camera
                        if(cameraTemplate.PanTiltUrl != null) {
                            cameraBO.PanLeftUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Left);
                            cameraBO.PanRightUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Right);
                            cameraBO.TiltUpUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Up);
                            cameraBO.TiltDownUrl = cameraTemplate.PanTiltUrl.Replace("{URLVALUE}", cameraTemplate.Down);
                        }
                        if(cameraTemplate.ZoomUrl != null) {
                            cameraBO.ZoomInUrl = cameraTemplate.ZoomUrl.Replace("{URLVALUE}", cameraTemplate.ZoomIn);
                            cameraBO.ZoomOutUrl = cameraTemplate.ZoomUrl.Replace("{URLVALUE}", cameraTemplate.ZoomOut);
                        }
                        // Second pass replaces the address, port and channel placeholders in the
                        // six movement URLs. Resolution, compression, rotation and frame rate are
                        // passed as null, so StringBuilder.Replace removes those placeholders. A
                        // movement URL that is still null becomes an empty string, and Move and
                        // Zoom then skip it.
                        GetPTZUrl(cameraBO, cameraBO.AddressIP, cameraBO.Port, null, null, null, null, 
                            cameraBO.Channel == null ? null : cameraBO.Channel.UrlValue, cameraBO.PanLeftUrl, 
                            cameraBO.PanRightUrl, cameraBO.TiltUpUrl, cameraBO.TiltDownUrl, 
                            cameraBO.ZoomInUrl, cameraBO.ZoomOutUrl);
                        #endregion
                        #region Preset Camera Init
                        // The preset URLs are built straight from the template's Goto, Save and
                        // Delete strings. The position placeholders such as {PANPOSITION} are not
                        // in ReplaceUrlValueParam's list, so they survive for GotoPreset to fill.
                        GetPresetUrls(cameraBO, cameraBO.AddressIP, cameraBO.Port, 
                            cameraTemplate, null, null, null, null,
                            cameraBO.Channel == null ? null : cameraBO.Channel.UrlValue); 
                        #endregion
                    }
                }
            }
            #endregion
            return cameraBO;
        }

        /// <summary>
        /// Applies the same placeholder substitution as GetPTZUrl to the three preset URL
        /// templates. cameraTemplate must be non-null, since its strings are read directly.
        /// </summary>
        private void GetPresetUrls(CameraBOV4 cameraBO, string ip, int port, CameraTemplate cameraTemplate,
            string resolutionUrlParam, string compressionUrlParam,
            string rotationUrlParam, string framerateUrlParam,
            string channelUrlParam) {

            #region Gotopreset url
            // A null template string produces an empty StringBuilder, so the stored URL becomes ""
            // rather than null.
            cameraBO.GotoPresetUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(cameraTemplate.GotoPresetUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString()); 
            #endregion
            #region Savepreset url
            cameraBO.SavePresetUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(cameraTemplate.SavePresetUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
            #endregion
            #region Deletepreset url
            cameraBO.DeletePresetUrl = CleanUrl(ReplaceUrlValueParam(ip, port, new System.Text.StringBuilder(cameraTemplate.DeletePresetUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, framerateUrlParam, channelUrlParam).ToString());
            #endregion
        }
        /// <summary>
        /// Rewrites each of the six movement URLs in place on cameraBO. The argument values are the
        /// partly filled strings from the first pass.
        /// </summary>
        private void GetPTZUrl(CameraBOV4 cameraBO, string ip, int port,
                    string resolutionUrlParam, string compressionUrlParam,
                    string rotationUrlParam, string framerateUrlParam,
                    string channelUrlParam, string panLeftUrl, string panRightUrl, string tiltUpUrl,
                    string tiltDownUrl, string zoomInUrl, string zoomOutUrl) {
            cameraBO.PanLeftUrl = CleanUrl(ReplaceUrlValueParam(ip, port, 
                new System.Text.StringBuilder(panLeftUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, 
                framerateUrlParam, channelUrlParam).ToString());
            cameraBO.PanRightUrl = CleanUrl(ReplaceUrlValueParam(ip, port, 
                new System.Text.StringBuilder(panRightUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, 
                framerateUrlParam, channelUrlParam).ToString());
            cameraBO.TiltUpUrl = CleanUrl(ReplaceUrlValueParam(ip, port, 
                new System.Text.StringBuilder(tiltUpUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, 
                framerateUrlParam, channelUrlParam).ToString());
            cameraBO.TiltDownUrl = CleanUrl(ReplaceUrlValueParam(ip, port,
                new System.Text.StringBuilder(tiltDownUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, 
                framerateUrlParam, channelUrlParam).ToString());
            cameraBO.ZoomInUrl = CleanUrl(ReplaceUrlValueParam(ip, port, 
                new System.Text.StringBuilder(zoomInUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, 
                framerateUrlParam, channelUrlParam).ToString());
            cameraBO.ZoomOutUrl = CleanUrl(ReplaceUrlValueParam(ip, port, 
                new System.Text.StringBuilder(zoomOutUrl),
                resolutionUrlParam, compressionUrlParam, rotationUrlParam, 
                framerateUrlParam, channelUrlParam).ToString());
        }

        private System.Text.StringBuilder ReplaceUrlValueParam(string ip, int port, 
            System.Text.StringBuilder streamUrl, string resolutionUrlParam,
            string compressionUrlParam, string rotationUrlParam,
            string framerateUrlParam, string channelUrlParam) {

            streamUrl = streamUrl.Replace("{ADDRESS}", ip);
            streamUrl = streamUrl.Replace("{PORT}", port.ToString());
            streamUrl = streamUrl.Replace("{RESOLUTION}", resolutionUrlParam);
            streamUrl = streamUrl.Replace("{COMPRESSION}", compressionUrlParam);
            streamUrl = streamUrl.Replace("{ROTATION}", rotationUrlParam);
            streamUrl = streamUrl.Replace("{FRAMERATE}", framerateUrlParam);
            streamUrl = streamUrl.Replace("{CHANNEL}", channelUrlParam);

            return streamUrl;
        }

        /// <summary>
        /// Returns the URL exactly as given. Every built command URL passes through here before it
        /// is stored.
        /// </summary>
        private string CleanUrl(string captureUrl) {
            return captureUrl;
        }
        /// <summary>
        /// Looks up the camera's resolution ID in every resolution template and copies width and
        /// height from the first match, then stops. If nothing matches, or Resolution or its ID is
        /// empty, the size is left unchanged.
        /// </summary>
        private CameraBOV4 InitCameraValues(CameraBOV4 cameraBO) {
            #region Resolution
            if (cameraBO.Resolution != null && !String.IsNullOrEmpty(cameraBO.Resolution.ID)) {
                foreach (CameraResolutionTemplate resolutionTemplate in 
                    XmlDeviceSerializer.CameraResolutionFPSTemplates.Values) {
                    if (resolutionTemplate.ResolutionList != null) {
                        System.Collections.Generic.List<CameraResolution> listReso = resolutionTemplate.ResolutionList;
                        CameraResolution resolo = listReso.Find(
                            delegate(CameraResolution reso) {
                                return reso.ID == cameraBO.Resolution.ID;
                            });
                        if (resolo != null) {
                            cameraBO.Resolution.Width = resolo.Width;
                            cameraBO.Resolution.Height = resolo.Height;
                            break;
                        }
                    }

                }
            }
            #endregion
            return cameraBO;
        }
        #endregion

        /// <summary>
        /// Returns the still-image URL from the business object, not image data.
        /// </summary>
        public string GetStillImage()
        {
            return m_CameraBO.StillImageURL;
        }

        /// <summary>
        /// Copies a snapshot of the current camera settings into a new CameraSettingsData. Width
        /// and height are only set when a resolution object exists.
        /// </summary>
        public CameraSettingsData GetCameraSettings()
        {
            // Build the CameraSettingsData structure
            CameraSettingsData cameraSettingsData = new CameraSettingsData();

            cameraSettingsData.Urn = m_CameraBO.Urn;
            cameraSettingsData.MotionImageURL = m_CameraBO.VideoURL;
            cameraSettingsData.PanEnabled = m_CameraBO.PanEnabled;
            cameraSettingsData.TiltEnabled = m_CameraBO.TiltEnabled;
            cameraSettingsData.ZoomEnabled = m_CameraBO.ZoomEnabled;
            cameraSettingsData.PresetEnabled = m_CameraBO.PresetEnabled;
            cameraSettingsData.PresetNumber = m_CameraBO.PresetNumber;
            cameraSettingsData.PatrolEnabled = m_CameraBO.PatrolEnabled;
            cameraSettingsData.AuthenticateNeeded = m_CameraBO.Authenticate;
            cameraSettingsData.Login = m_CameraBO.Login;
            cameraSettingsData.Password = m_CameraBO.Password;
            // Without a Resolution, Width and Height are left as the new CameraSettingsData had
            // them.
            if (m_CameraBO.Resolution != null)
            {
                cameraSettingsData.Width = m_CameraBO.Resolution.Width;
                cameraSettingsData.Height = m_CameraBO.Resolution.Height;
            }
            return cameraSettingsData;
        }

        # region IBasicDevice implementation

        /// <summary>
        /// Configuration is carried by the CameraBOV4 instead, so reading XML, updating and testing
        /// do nothing here.
        /// </summary>
        public override void ReadConfiguration(System.Xml.XmlDocument xmlDoc)
        {
        }

        public override void UpdateDevice(string friendlyName, XmlDocument config)
        {
        }

        public override void TestDevice()
        {

        }

        public override DeviceReadingIndication DeviceReadingIndication
        {
            // The camera is never polled for readings, and any value assigned to this property is
            // ignored.
            get { return DeviceReadingIndication.Never; }
            set { }
        }

        #endregion IBasicDevice implementation

        #region Methods

        /// <summary>
        /// Maps a pan or tilt action to one prepared URL and sends it. Returns false when no URL
        /// applies, when the camera object is missing, or when sending throws; the exception is
        /// logged in that last case.
        /// </summary>
        [DeviceAction("Move")]
        public bool Move(PanTiltZoomAction moveAction)
        {
            String actionUrl = string.Empty;
            bool ret = false;
            try
            {
                if (m_CameraBO != null)
                {
                    // DIAGONALDOWNLEFT shares the tilt-down URL. If that URL is empty, nothing is
                    // sent, because this branch does not fall through to the others. Any action
                    // not listed leaves actionUrl empty.
                    if (moveAction == PanTiltZoomAction.Down || moveAction == PanTiltZoomAction.DIAGONALDOWNLEFT)
                    {
                        if (!string.IsNullOrEmpty(m_CameraBO.TiltDownUrl))
                            actionUrl = m_CameraBO.TiltDownUrl;
                    }
                    else if (moveAction == PanTiltZoomAction.Left && !string.IsNullOrEmpty(m_CameraBO.PanLeftUrl))
                        actionUrl = m_CameraBO.PanLeftUrl;
                    else if (moveAction == PanTiltZoomAction.Right && !string.IsNullOrEmpty(m_CameraBO.PanRightUrl))
                        actionUrl = m_CameraBO.PanRightUrl;
                    else if (moveAction == PanTiltZoomAction.Up && !string.IsNullOrEmpty(m_CameraBO.TiltUpUrl))
                        actionUrl = m_CameraBO.TiltUpUrl;

                    // Credentials are only passed when the camera is flagged as requiring
                    // authentication. The return value is whatever SendOrderToCamera reports.
                    if (!string.IsNullOrEmpty(actionUrl))
                    {
                        if (m_CameraBO.Authenticate)
                            ret = CameraUtils.SendOrderToCamera(actionUrl, m_CameraBO.Login, m_CameraBO.Password);
                        else
                            ret = CameraUtils.SendOrderToCamera(actionUrl);
                    }
                }
            }
            catch (Exception ex) 
            {
                ret = false;
                logger.Error("PTZCamera Move", ex);
            }
            return ret;
        }

        /// <summary>
        /// Works like Move, but for zoom. ZoomIn uses ZoomInUrl; ZoomOut and ZOOMOUTMAX both send
        /// the same ZoomOutUrl.
        /// </summary>
        [DeviceAction("Zoom")]
        public bool Zoom(ZoomAction zoomAction)
        {
            String actionUrl = string.Empty;
            bool ret = false;
            try
            {
                if (m_CameraBO != null)
                {
                    if (zoomAction == ZoomAction.ZoomIn && !String.IsNullOrEmpty(m_CameraBO.ZoomInUrl))
                        actionUrl = m_CameraBO.ZoomInUrl;
                    else if (zoomAction == ZoomAction.ZoomOut || zoomAction == ZoomAction.ZOOMOUTMAX)
                        if (!String.IsNullOrEmpty(m_CameraBO.ZoomOutUrl))
                            actionUrl = m_CameraBO.ZoomOutUrl;

                    if (!string.IsNullOrEmpty(actionUrl))
                    {
                        if (m_CameraBO.Authenticate)
                            ret = CameraUtils.SendOrderToCamera(actionUrl, m_CameraBO.Login, m_CameraBO.Password);
                        else
                            ret = CameraUtils.SendOrderToCamera(actionUrl);
                    }
                }
            }
            catch (Exception ex) 
            {
                ret = false;
                logger.Error("PTZCamera Move", ex);
            }
            return ret;
        }
        #endregion

        #region ICameraPresetService implementation

        /// <summary>
        /// Copies the file into a MemoryStream in 1 KB chunks and rewinds it to position 0, so the
        /// caller can read from the start. Returns null when the file does not exist. I/O errors
        /// are logged and rethrown, and the caller owns the returned stream.
        /// </summary>
        private Stream GetCameraPresetImage(string imagePath)
        {
            Stream bytesImageRetVal = null;
            try
            {
                if (File.Exists(imagePath))
                {
                    using (FileStream stream = File.OpenRead(imagePath))
                    {
                        bytesImageRetVal = new System.IO.MemoryStream();
                        byte[] buffer = new byte[1024];
                        System.Text.UTF8Encoding utfEncoder = new System.Text.UTF8Encoding(true);
                        int bytesRead;
                        while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            bytesImageRetVal.Write(buffer, 0, bytesRead);
                        }
                        bytesImageRetVal.Position = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("PTZPesetCamera.GetCameraPresetImage()", ex); throw;
            }
            return bytesImageRetVal;
        }

        /// <summary>
        /// Fetches the stored preset names of this camera that start with the given name, or with
        /// PRESET when none is given. A '%' is appended to the name before the query. Returns null
        /// for a camera not yet saved (ID ≤ 0), and GetValidPresetName accepts that null.
        /// </summary>
        private List<string> GetPresetNameList(string presetName) {
            if (m_CameraBO == null)
                throw new ArgumentNullException("m_CameraBO");

            if (String.IsNullOrEmpty(presetName)) {
                presetName = DEFAULTPRESETNAME;
            }
            List<string> presetList = null;
            if (m_CameraBO.ID > 0) {
                presetList = DALAccessor.Instance.DataLayer.GetCameraPresetNameList(m_CameraBO.ID, presetName+"%");
            }
            return presetList;
        }

        /// <summary>
        /// Makes a name unique against presetList, which is expected to hold existing names of the
        /// form name or name_N. Example: "Door" with ["Door", "Door_2", "Doorbell"] counts 1 for
        /// the exact match, then Door_2 raises the count to 3, and Doorbell is ignored; the result
        /// is "Door_3". "Door" with no clashes comes back unchanged.
        /// </summary>
        private string GetValidPresetName(string name, List<string> presetList) {
            int uniqueNumber = 0;
            bool postFix = false;
            if (String.IsNullOrEmpty(name)) {
                postFix = true;
                name = DEFAULTPRESETNAME;
            }
            if (presetList != null) {
                foreach (string presetName in presetList) {
                    int currentNumber = 0;
                    // An exact match bumps the counter by one. A suffixed name only counts if its
                    // underscore is neither the first nor the last character and its prefix equals
                    // name exactly.
                    if (presetName == name) {
                        ++uniqueNumber;
                    } else if(!String.IsNullOrEmpty(presetName) 
                        && presetName.LastIndexOf('_') > 0 
                        && presetName.LastIndexOf('_') < presetName.Length - 1 
                        && presetName.Substring(0, presetName.LastIndexOf('_')) == name) {

                        // The substring starts at the underscore, which TrimStart removes before
                        // parsing. A non-numeric suffix such as Door_x is ignored. A numeric
                        // suffix lifts the counter past itself, so the new number ends above every
                        // suffix seen.
                        if (Int32.TryParse(presetName.Substring(presetName.LastIndexOf('_')).TrimStart(new char[] { '_' }), out currentNumber)
                            && currentNumber >= uniqueNumber) {
                            uniqueNumber = currentNumber + 1;
                        }
                    }
                }
            }
            // A suffix is added on any clash, and always for a defaulted name. The counter can
            // only be 0 here in the defaulted case, which is why an empty name with no stored
            // presets becomes PRESET_1.
            if (uniqueNumber > 0 || postFix) {
                if (uniqueNumber == 0) {
                    uniqueNumber = 1;
                }
                name = name + "_" + uniqueNumber;
            }
            return name;            
        }

        /// <summary>
        /// Builds a preset from the camera's current position as reported by the camera. newPreset
        /// is always assigned, even on failure, but callers must only use it when true is returned.
        /// Success requires a template in CameraPreset mode that has both a query URL and a regex.
        /// </summary>
        private bool CreateNewPreset(CameraBO camera, string presetName, out CameraPresetBO newPreset) {
            CameraTemplate cameraTemplate = GetCameraTemplate(camera);

            // The camera ID is stored as a string, and the order starts at -1. Positions stay null
            // unless the query below fills them.
            newPreset = new CameraPresetBO(0, camera.ID.ToString(), presetName, CameraPresetMode.CameraPreset, null, null, null, -1, null, null);

            bool result = false;
            if (cameraTemplate != null && 
                    cameraTemplate.PresetMode == CameraPresetMode.CameraPreset &&
                    !String.IsNullOrEmpty(cameraTemplate.QueryPTZInfoUrl) &&
                    !String.IsNullOrEmpty(cameraTemplate.QueryPTZInfoRegex)) {
                newPreset.Type = CameraPresetMode.CameraPreset;
                // Only address, port and channel are substituted in the query URL. A camera
                // without a channel gets an empty channel value.
                string url = cameraTemplate.QueryPTZInfoUrl.Replace("{ADDRESS}", camera.AddressIP).Replace("{PORT}", camera.Port.ToString());
                url = url.Replace("{CHANNEL}",camera.Channel == null ? String.Empty : camera.Channel.UrlValue);

                // Safe mode fetches over HTTP first and falls back to a raw socket request if that
                // throws.
                string queryString = WGet(url, camera.Authenticate, camera.Login, camera.Password, true);
                if (!String.IsNullOrEmpty(queryString)) {
                    Regex regex = new Regex(cameraTemplate.QueryPTZInfoRegex);
                    if (regex != null) {
                        Match match = regex.Match(queryString);
                        if (match != null && match.Success && match.Groups != null) {
                            // Group 0 is the whole match, so numbering starts at 1. The template's
                            // position settings map group indexes to fields. For example, regex
                            // "pan=(\d+)&tilt=(\d+)&zoom=(\d+)" with Pan 1, Tilt 2, Zoom 3 and
                            // reply "pan=10&tilt=20&zoom=3" yields PositionX "10", PositionY "20"
                            // and Zoom "3".
                            for (int i=1; i<match.Groups.Count;i++) {
                                if (i == cameraTemplate.QueryPTZInfoChannelPos) {
                                    newPreset.CameraChannel = new CameraChannel() { ID = match.Groups[i].Value.TrimEnd(new char[] { '\r', '\n' }) };
                                } else if (i == cameraTemplate.QueryPTZInfoPanPos) {
                                    newPreset.PositionX = match.Groups[i].Value.TrimEnd(new char[] { '\r', '\n' });
                                } else if (i == cameraTemplate.QueryPTZInfoTiltPos) {
                                    newPreset.PositionY = match.Groups[i].Value.TrimEnd(new char[] { '\r', '\n' });
                                } else if (i == cameraTemplate.QueryPTZInfoZoomPos) {
                                    newPreset.Zoom = match.Groups[i].Value.TrimEnd(new char[] { '\r', '\n' });
                                }
                            }
                            // Success only requires a regex match. Fields whose position setting
                            // matches no group simply stay null.
                            result = true;
                        }
                    }
                }
            }

            // A failure is logged at Info level and names the model and template, or NULL when
            // absent.
            if (!result) {
                logger.Info("Error with the camera template preset configuration : model " + (camera.CameraModelID == null ? "NULL" : camera.CameraModelID) + ", template " + (cameraTemplate == null || cameraTemplate.ID == null ? "NULL" : cameraTemplate.ID) + ", or the camera is not correctly configured to use PTZ.");
            }

            return result;
        }

        /// <summary>
        /// Follows the same model-to-template chain as InitCameraUrls. Returns null when the model
        /// ID is null or unknown, or when the template is missing.
        /// </summary>
        private CameraTemplate GetCameraTemplate(CameraBO camera) {
            CameraTemplate cameraTemplate = null;
            if (camera.CameraModelID != null && XmlDeviceSerializer.CameraModels.ContainsKey(camera.CameraModelID)) {
                CameraModel cameraModel = XmlDeviceSerializer.CameraModels[camera.CameraModelID];
                if (cameraModel != null && cameraModel.CameraTemplateID != null && XmlDeviceSerializer.CameraTemplates != null && XmlDeviceSerializer.CameraTemplates.ContainsKey(cameraModel.CameraTemplateID)) {
                    cameraTemplate = XmlDeviceSerializer.CameraTemplates[cameraModel.CameraTemplateID];
                }
            }
            return cameraTemplate;
        }

        /// <summary>
        /// Accepts a plain object, casts it to WGetParams and discards the reply. An argument of
        /// any other type throws InvalidCastException.
        /// </summary>
        private void WGet(object cameraParams) {
            if (cameraParams != null) {
                WGet(((WGetParams)cameraParams).Url, ((WGetParams)cameraParams).Authenticate, ((WGetParams)cameraParams).Login, ((WGetParams)cameraParams).Password, true);
            }
        }
        /// <summary>
        /// Bundles the four WGet arguments into one object for the object-typed WGet overload.
        /// </summary>
        private class WGetParams {
            public string Url;
            public bool Authenticate;
            public string Login;
            public string Password;
            public WGetParams(string url, bool authenticate, string login, string password) {
                this.Url = url;
                this.Authenticate = authenticate;
                this.Login = login;
                this.Password = password;
            }
        }
        /// <summary>
        /// Returns the camera's reply as a string, or null for an empty URL or total failure. Safe
        /// mode tries CameraUtils.GetSnapShot with 3000 as the timeout argument. On any exception
        /// it retries once over SocketSendReceive, and that retry runs with safeMode false, so it
        /// cannot recurse again.
        /// </summary>
        private string WGet(string url, bool authenticate, string login, string password, bool safeMode) {
            if (!String.IsNullOrEmpty(url)) {
                try {
                    if (safeMode) {
                        byte[] jpegResult = null;
                        if (authenticate) {
                            jpegResult = CameraUtils.GetSnapShot(url, login, password, 3000);
                        } else {
                            jpegResult = CameraUtils.GetSnapShot(url, null, null, 3000);
                        }
                        // The raw response bytes are decoded as ASCII, so any non-ASCII byte
                        // becomes '?'. This is fine for the text replies the regex parses.
                        return jpegResult == null?null:System.Text.Encoding.ASCII.GetString(jpegResult, 0, jpegResult.Length);
                    } else {
                        return Braroren.Framework.NetUtils.IPCameraUtils.CameraUtils.SocketSendReceive(url);
                    }
                } catch (System.Net.WebException ex) {
                    // The error is logged only when the fallback also returns nothing. In non-safe
                    // mode exceptions are swallowed and null is returned.
                    string result = safeMode ? WGet(url, authenticate, login, password, false) : null;
                    if (result == null) {
                        logger.Error("Camera unreachable (WGet)", ex);
                    }
                    return result;
                } catch (Exception ex) { 
                    string result = safeMode ? WGet(url, authenticate, login, password, false) : null;
                    if (result == null) {
                        logger.Error("Camera unreachable (WGet)", ex);
                    }
                    return result;
                }
            } else {
                return null;
            }
        }

        #region Adding a preset

        /// <summary>
        /// The steps run in this order: read existing names, make the name unique, query the
        /// camera's position, attach the preview, persist, and refresh the property list. Returns
        /// the object stored by the data layer, or null when the camera query fails. Exceptions are
        /// logged and rethrown, including the ArgumentNullException raised when no camera is set.
        /// </summary>
        public CameraPresetBO AddPreset(string presetName, byte[] previewImage)
        {
            CameraPresetBO presetResult = null;

            try
            {
                List<string> presetList = GetPresetNameList(presetName);
                presetName = this.GetValidPresetName(presetName, presetList);
                if (this.CreateNewPreset(m_CameraBO, presetName, out presetResult)) {
                    presetResult.PreviewImage = previewImage;
                    presetResult = DALAccessor.Instance.DataLayer.AddCameraPreset(presetResult);
                    this.UpdatePresetsProperty();
                } else {
                    presetResult = null;
                }
            }
            catch (Exception ex) { logger.Error("PTZPresetCamera.AddPreset()", ex); throw; }

            return presetResult;
        }

        #endregion

        #region Updating a preset

        /// <summary>
        /// Finds the stored preset by ID and then re-reads the camera's current position. The
        /// updated preset therefore takes its pan, tilt and zoom from where the camera is now,
        /// while name, order and image come from the argument. Returns null if the preset is not
        /// found or the camera query fails.
        /// </summary>
        public CameraPresetBO UpdatePreset(CameraPresetBO preset)
        {
            CameraPresetBO returnPreset = null; 
            try
            {
                if (m_CameraBO != null && preset != null)
                {
                    CameraPresetBO existingPreset = DALAccessor.Instance.DataLayer.GetCameraPresetByID(preset.ID);
                    if (existingPreset != null) {
                        CameraPresetBO newPreset = null;
                        if (this.CreateNewPreset(m_CameraBO, preset.Name, out newPreset)) {
                            existingPreset.Name = preset.PresetName;
                            existingPreset.Order = preset.Order;
                            existingPreset.PreviewImage = preset.PreviewImage;
                            existingPreset.PositionX = newPreset.PositionX;
                            existingPreset.PositionY = newPreset.PositionY;
                            existingPreset.Zoom = newPreset.Zoom;

                            returnPreset = DALAccessor.Instance.DataLayer.SetCameraPreset(existingPreset);
                            this.UpdatePresetsProperty();
                        }
                    }
                }
            }
            catch (Exception ex) { logger.Error("PTZPresetCamera.UpdatePreset()", ex); throw; }

            return returnPreset;
        }

        #endregion

        #region Goto a preset
        /// <summary>
        /// Delegates by ID, so the stored record is reloaded and any positions held in the argument
        /// are not used. A null preset returns false.
        /// </summary>
        public bool GotoPreset(CameraPresetBO preset) {
            bool result = false;
            if (preset != null) {
                result = GotoPreset(preset.ID);
            }
            return result;
        }

        /// <summary>
        /// Loads the preset and fills the position placeholders that GetPresetUrls left in
        /// GotoPresetUrl; null fields become empty strings. Returns false when the ID is ≤ 0, no
        /// record exists, or no goto URL is configured. Exceptions are logged and rethrown.
        /// </summary>
        [DeviceAction("GotoPreset")]
        public bool GotoPreset(int presetId)
        {
            try
            {
                if (m_CameraBO != null && presetId > 0)
                {
                    CameraPresetBO preset = DALAccessor.Instance.DataLayer.GetCameraPresetByID(presetId);

                    if (preset != null && preset.ID > 0 && !string.IsNullOrEmpty(m_CameraBO.GotoPresetUrl))
                    {
                        string presetUrl = m_CameraBO.GotoPresetUrl;
                        presetUrl = presetUrl.Replace("{CAMERACHANNEL}", preset.CameraChannel != null ? preset.CameraChannel.ID ?? String.Empty : String.Empty);
                        presetUrl = presetUrl.Replace("{PANPOSITION}", preset.PositionX ?? String.Empty);
                        presetUrl = presetUrl.Replace("{TILTPOSITION}", preset.PositionY ?? String.Empty);
                        presetUrl = presetUrl.Replace("{ZOOMPOSITION}", preset.Zoom ?? String.Empty);

                        // The camera's login and password are always passed here, whatever the
                        // Authenticate flag says.
                        return CameraUtils.SendOrderToCamera(presetUrl, m_CameraBO.Login, m_CameraBO.Password);
                    }
                }
            }
            catch (Exception ex) { logger.Error("PTZPresetCamera.GotoPreset()", ex); throw; }
            return false;
        }
        #endregion

        #region Deleting a preset

        /// <summary>
        /// Removes only the database record and refreshes the property list; no command is sent to
        /// the camera. Returns false for a null preset or an ID ≤ 0.
        /// </summary>
        public bool DeletePreset(CameraPresetBO preset)
        {
            try
            {
                if (preset != null && preset.ID > 0)
                {
                    DALAccessor.Instance.DataLayer.RemoveCameraPreset(preset.ID);
                    this.UpdatePresetsProperty();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex) { logger.Error("PTZPresetCamera.DeletePreset()", ex); throw; }
        }

        #endregion

        #region Getting list of presets

        public List<CameraPresetBO> GetPresetsList()
        {
            try
            {
                // If the camera ID is lower than 1, so this camera is not save in the database, just init preset list with blank list
                // Else get del preset list
                if (m_CameraBO != null && m_CameraBO.ID > 0)
                {
                    // The cached list on the business object is replaced on every call, so callers
                    // always see the current database state.
                    m_CameraBO.Presets = DALAccessor.Instance.DataLayer.GetCameraPresets(m_CameraBO.ID);
                }
                else
                {
                    m_CameraBO.Presets = new List<CameraPresetBO>(0);
                }

                return m_CameraBO.Presets;
            }
            catch (Exception ex) { logger.Error("PTZPresetCamera.GetPresetsList()", ex); throw; }
        }

        #endregion

        #endregion

        /// <summary>
        /// Carries the device URN and the requested action. Both snapshot and archive clearing are
        /// carried out by whoever subscribes, not by this class.
        /// </summary>
        public event Action<string, CameraAction> CameraActionEvent;

        /// <summary>
        /// Take a snapshot to the camera
        /// </summary>
        [DeviceAction("TakeCameraSnapshot")]
        public void TakeCameraSnapshot()
        {
            // When no handler is attached, the request is silently dropped.
            if (CameraActionEvent != null)
                CameraActionEvent(Urn, CameraAction.TakeSnapshot);
        }


        /// <summary>
        /// Clear the events from the camera archive in the server
        /// </summary>
        [DeviceAction("ClearCameraArchive")]
        public void ClearCameraArchive()
        {
            if (CameraActionEvent!=null)
                 CameraActionEvent(Urn, CameraAction.CleanArchives);

        }

        /// <summary>
        /// Builds the property bag with a fixed set of keys read from the camera object and an
        /// empty preset list, which UpdatePresetsProperty fills later. When m_CameraBO is null,
        /// neither m_Properties nor m_TypedProperties is created.
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            if (m_CameraBO != null) {
                m_Properties = new PTZCameraProperties(m_Urn, BasicType.PTZCamera,
                    new Dictionary<string, object>
                {               
                    {"StillImageUrl", m_CameraBO.StillImageURL},
                    {"MotionImageUrl", m_CameraBO.VideoURL},
                    {"BellUrn", m_CameraBO.BellUrn},
                    {"PulseButtonUrn", m_CameraBO.PulseButtonUrn},  
                    {"LightUrn", m_CameraBO.LightUrn},
                    {"IsDoorPhone", m_CameraBO.IsDoorPhone},
                    {"DisplayPulseButton", m_CameraBO.DisplayPulseButton},                         
                    {"DisplayLightButtons", m_CameraBO.DisplayLightButtons},
                    {"JumpDelay", m_CameraBO.JumpDelay},
                    {"Login", m_CameraBO.Login},                         
                    {"IpAddress", m_CameraBO.AddressIP},
                    {"Port", m_CameraBO.Port},
                    {"Password", m_CameraBO.Password},                    
                    {"PanEnabled", m_CameraBO.PanEnabled},
                    {"TiltEnabled", m_CameraBO.TiltEnabled}, 
                    {"ZoomEnabled", m_CameraBO.ZoomEnabled},
                    {"PresetsEnabled", m_CameraBO.PresetEnabled} 
                },
                new Dictionary<string, string>(),
                new List<CameraPresetProperties>()
                );
                // Keeps a typed reference to the same object so CameraPresets can be assigned
                // directly.
                m_TypedProperties = (PTZCameraProperties)m_Properties;
            }
        }

        /// <summary>
        /// Pushes fresh values for the same keys used in InitializeDeviceProperties, so a key added
        /// in one place should be added in the other. It requires m_Properties to exist already.
        /// </summary>
        protected void UpdateDeviceProperties()
        {
            m_Properties.ModifyPropertyValues(new Dictionary<string, object>
                {               
                    {"StillImageUrl", m_CameraBO.StillImageURL},
                    {"MotionImageUrl", m_CameraBO.VideoURL},
                    {"BellUrn", m_CameraBO.BellUrn},
                    {"PulseButtonUrn", m_CameraBO.PulseButtonUrn},  
                    {"LightUrn", m_CameraBO.LightUrn},
                    {"IsDoorPhone", m_CameraBO.IsDoorPhone},
                    {"DisplayPulseButton", m_CameraBO.DisplayPulseButton},                         
                    {"DisplayLightButtons", m_CameraBO.DisplayLightButtons},
                    {"JumpDelay", m_CameraBO.JumpDelay},
                    {"Login", m_CameraBO.Login},                         
                    {"IpAddress", m_CameraBO.AddressIP},
                    {"Port", m_CameraBO.Port},
                    {"Password", m_CameraBO.Password},                    
                    {"PanEnabled", m_CameraBO.PanEnabled},
                    {"TiltEnabled", m_CameraBO.TiltEnabled}, 
                    {"ZoomEnabled", m_CameraBO.ZoomEnabled},
                    {"PresetsEnabled", m_CameraBO.PresetEnabled} 
                });
        }

        /// <summary>
        /// Reloads presets through GetPresetsList and exposes only ID, order and name. It runs
        /// after every add, update and delete, in the Camera setter, and in GetProperties.
        /// </summary>
        protected void UpdatePresetsProperty()
        {
            List<CameraPresetBO> presets = GetPresetsList();
            m_TypedProperties.CameraPresets = presets.ConvertAll(ConvertToPresetProperties);
        }

        public override IDeviceProperties GetProperties()
        {
            // A refresh failure is logged, and the properties are still returned, with the
            // previous preset list.
            try {
                UpdatePresetsProperty();
            } catch (Exception ex) {
                logger.Error("PTZCamera GetProperties error", ex);
            }
            return m_Properties;
        }


        /// <summary>
        /// Positions, channel and preview image are deliberately left out of the exposed preset
        /// properties.
        /// </summary>
        private static CameraPresetProperties ConvertToPresetProperties(CameraPresetBO presetBo)
        {
            return new CameraPresetProperties(presetBo.ID,
                presetBo.Order,
                presetBo.PresetName);
        }
    }
}
