using System;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.Enumerations;
using System.Xml;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Server.Devices.AbstractDevices.ADevices;
using System.Threading;

namespace Braroren.Open.Server.Devices.CameraDevices
{
    /// <summary>
    /// Describe PTZ IP camera devices. Implement IMetaDataService that describe devices services. Camera devices implements IStillImageService.
    /// </summary>
    public class IPCamera : ABasicDevice, IIPCamera, IStillImageService, IDoorphoneSIPService
    {
        #region Variables

        /// <summary>
        /// Delay in ms after which the MissedCom field will be set back to false.
        /// </summary>
        private const int DELAY_UPDATE_MISSED_CALL = 1000;

        /// <summary>
        /// firmware version read from EEPROM
        /// </summary>
        protected const string FIRMWAREVERSION = "v0.1";

        /// <summary>
        /// serial number read from EEPROM
        /// </summary>
        protected const string SERIALNUMBER = "v0.1";

        /// <summary>
        /// class that maps a camera BO
        /// </summary>
        protected CameraBOV4 m_CameraBO;

        #endregion

        #region Public

        /// <summary>
        /// Camera BO.
        /// </summary>
        public CameraBOV4 Camera
        {
            set
            {
                // Unlike the constructor, the setter has no null check. A null value would fail in
                // InitCameraValues when it reads Resolution.
                m_CameraBO = InitCameraValues(value);
                // This updates the existing property list in place rather than building a new one.
                // It depends on InitializeDeviceProperties having already run in the constructor.
                UpdateDeviceProperties();
            }
            get { return m_CameraBO; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="deviceID">device ID</param>
        /// <param name="urn">Unique Resource Name</param>
        /// <param name="cameraBO">CameraBO object</param>
        public IPCamera(int deviceID, string urn, CameraBOV4 cameraBO)
            : base( deviceID, urn, cameraBO == null? null : cameraBO.Name )
        {
            // The base call receives a null name when cameraBO is null, because the base
            // initializer runs before this check.
            if (cameraBO == null) 
            {
                throw new ArgumentNullException("cameraBO");
            }

            // Width and height must be filled in before the properties are built, since
            // GetCameraSettings reads them from the same object.
            m_CameraBO = InitCameraValues(cameraBO);
            // m_CameraBO is never null here, so the property list is always created.
            // UpdateDeviceProperties, MissedCall and CallInProgress rely on m_Properties being
            // set.
            InitializeDeviceProperties();
        }//end constructor

        /// <summary>
        /// The null check in the body runs only after the chained constructor, which already throws
        /// for a null cameraBO. The ternaries in both initializers keep them from dereferencing
        /// null before those checks can run.
        /// </summary>
        public IPCamera(CameraBOV4 cameraBO)
            : this(cameraBO == null? 0 : cameraBO.ID, GenerateUrn(), cameraBO)
        {
            if (cameraBO == null) 
            {
                throw new ArgumentNullException("cameraBO");
            }
        }
        #endregion

        #region Private

        /// <summary>
        /// Init camera fields
        /// </summary>
        /// <param name="cameraBO">CameraBO</param>
        /// <returns>Initialized camera BO</returns>
        private CameraBOV4 InitCameraValues(CameraBOV4 cameraBO)
        {
            // Looks up the resolution ID in every FPS template and copies the first matching width
            // and height. If no template lists the ID, or the ID is null or empty, the existing
            // width and height are left unchanged.
            CameraResolution cameraRes = null;
            // init width and height for defined resolution
            if (cameraBO.Resolution != null && !string.IsNullOrEmpty(cameraBO.Resolution.ID))
            {
                foreach (CameraResolutionTemplate template in XmlDeviceSerializer.CameraResolutionFPSTemplates.Values)
                {
                    if (template.ResolutionList != null)
                    {
                        // The IDs are compared by value. The first template containing the ID
                        // wins, and the break skips any later template.
                        cameraRes = template.ResolutionList.Find(reso => reso.ID == cameraBO.Resolution.ID);

                        if (cameraRes != null)
                        {
                            cameraBO.Resolution.Width = cameraRes.Width;
                            cameraBO.Resolution.Height = cameraRes.Height;
                            break;
                        }
                    }
                }
            }
            // The object passed in is changed in place and returned. It is not a copy.
            return cameraBO;
        }
        #endregion

        #region Implementation of IStillImageService

        /// <summary>
        /// Used for getting the still image url of the camera.
        /// </summary>
        /// <returns>the still image url</returns>
        public string GetStillImage()
        {
            return m_CameraBO.StillImageURL;
        }//end GetStillImage
        #endregion
    
        #region Implementation of IMetaDataService
        /// <summary>
        /// Returns all camera settings
        /// </summary>
        /// <returns></returns>
        public CameraSettingsData GetCameraSettings()
        {
            // Width and Height are copied only when a resolution is set. Otherwise they keep
            // CameraSettingsData's defaults.
            CameraSettingsData cameraSettings = new CameraSettingsData();
            cameraSettings.Urn = m_CameraBO.Urn;
            // VideoURL is exposed under the name MotionImageURL, matching the "MotionImageUrl"
            // device property.
            cameraSettings.MotionImageURL = m_CameraBO.VideoURL;
            cameraSettings.PanEnabled = m_CameraBO.PanEnabled;
            cameraSettings.TiltEnabled = m_CameraBO.TiltEnabled;
            cameraSettings.ZoomEnabled = m_CameraBO.ZoomEnabled;
            cameraSettings.PresetEnabled = m_CameraBO.PresetEnabled;
            cameraSettings.PresetNumber = m_CameraBO.PresetNumber;
            cameraSettings.PatrolEnabled = m_CameraBO.PatrolEnabled;
            cameraSettings.AuthenticateNeeded = m_CameraBO.Authenticate;
            cameraSettings.Login = m_CameraBO.Login;
            cameraSettings.Password = m_CameraBO.Password;
            if (m_CameraBO.Resolution != null)
            {
                cameraSettings.Width = m_CameraBO.Resolution.Width;
                cameraSettings.Height = m_CameraBO.Resolution.Height;
            }

            return cameraSettings;
        }//end GetCameraSettings
        #endregion

        #region Implementation of IBasicDevice

        public override void ReadConfiguration(XmlDocument xmlDoc)
        {
        }//end ReadConfiguration

        public override void UpdateDevice(String friendlyName, XmlDocument config)
        {
        }//end UpdateDevice


        public override void TestDevice()
        {
        }//end TestDevice

        /// <summary>
        /// This always reports NO_REPLACEMENT, and assignments to it are ignored.
        /// </summary>
        public override DeviceReadingIndication DeviceReadingIndication
        { 
            get { return DeviceReadingIndication.Never ; }
            set
            {
                //do nothing
            }
        }

        #endregion

        #region Events and delegates
        /// <summary>
        /// Called when an action is performed on a camera.
        /// </summary>
        public event Action<string, CameraAction> CameraActionEvent;
        #endregion

        #region Methods

            #region Device actions
        /// <summary>
        /// Used for taking a snapshot of the camera.
        /// </summary>
        [DeviceAction("TakeCameraSnapshot")]
        public void TakeCameraSnapshot()
        {
            // With no subscriber, the snapshot request is dropped silently.
            if (CameraActionEvent != null)
            {
                CameraActionEvent(Urn, CameraAction.TakeSnapshot);
            }
        }

        /// <summary>
        /// Used for clearing the camera archive.
        /// </summary>
        [DeviceAction("ClearCameraArchive")]
        public void ClearCameraArchive()
        {
            // With no subscriber, the clear request is dropped silently.
            if (CameraActionEvent != null)
            {
                CameraActionEvent(Urn, CameraAction.CleanArchives);
            }
        }

            #endregion Device actions

        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize Device Properties
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            // The key names here must match those in UpdateDeviceProperties and the
            // ModifyPropertyValue calls in MissedCall and CallInProgress. The second dictionary is
            // passed empty.
            if (m_CameraBO != null)
            {
                //create the list of the properites with the types
                m_Properties = new DeviceProperties(m_Urn, BasicType.IPCamera, new System.Collections.Generic.Dictionary<string, object>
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
                    {"Password", m_CameraBO.Password},
                    {"IsSipDoorphone", m_CameraBO.IsSipDoorphone},
                    {"SipConfigurationVersion", m_CameraBO.SipConfigurationVersion},
                    {"SipCallList", m_CameraBO.SipCallList},
                    {"SipDoorphoneNumber", m_CameraBO.SipDoorphoneNumber},
                    {"DtmfMode", m_CameraBO.DtmfMode},
                    {"DtmfDoor", m_CameraBO.DtmfDoor},
                    {"DtmfLight", m_CameraBO.DtmfLight},
                    {"IpAddress", m_CameraBO.AddressIP},
                    {"Port", m_CameraBO.Port},
                    {"CallInProgress", CallInProgress},
                    {"MissedCall", MissedCall}
                }, 
                new System.Collections.Generic.Dictionary<string, string>{
                });
            }
        }//end InitializeDeviceProperties

        /// <summary>
        /// Update the values of the device properties
        /// </summary>
        protected void UpdateDeviceProperties()
        {
            // This list must be kept in step with InitializeDeviceProperties. CallInProgress and
            // MissedCall are also updated here, from their current values.
            m_Properties.ModifyPropertyValues(new System.Collections.Generic.Dictionary<string, object>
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
                {"Password", m_CameraBO.Password},
                {"IsSipDoorphone", m_CameraBO.IsSipDoorphone},
                {"SipConfigurationVersion", m_CameraBO.SipConfigurationVersion},
                {"SipCallList", m_CameraBO.SipCallList},
                {"SipDoorphoneNumber", m_CameraBO.SipDoorphoneNumber},
                {"DtmfMode", m_CameraBO.DtmfMode},
                {"DtmfDoor", m_CameraBO.DtmfDoor},
                {"DtmfLight", m_CameraBO.DtmfLight},
                {"IpAddress", m_CameraBO.AddressIP},
                {"Port", m_CameraBO.Port},
                {"CallInProgress", CallInProgress},
                {"MissedCall", MissedCall}
                    });
        }

        #endregion Private Methods

        private bool m_MissedCall;

        /// <summary>
        /// Timer that sets MissedCall back to false. Kept referenced so it is not collected before it fires.
        /// </summary>
        private Timer m_MissedCallTimer;

        /// <summary>
        /// Setting true starts a one-shot timer that sets this back to false after
        /// DELAY_UPDATE_MISSED_CALL (1000 ms), so a missed call stays visible for about one second.
        /// The reset runs on a thread-pool thread and goes through this same setter, so it also
        /// updates the property and fires the change event.
        /// </summary>
        public bool MissedCall
        {
            get { return m_MissedCall; }
            set
            {
                // Only a real change updates the property list, fires the event and logs. Setting
                // true while already true does not start a second timer, so the earlier timer
                // still ends the flag.
                if (m_MissedCall != value)
                {
                    m_MissedCall = value;
                    m_Properties.ModifyPropertyValue("MissedCall", m_MissedCall);

                    FirePropertyChangedEvent("MissedCall", m_MissedCall, FieldBusMessageType.Status);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event IPCamera MissedCall change : " + m_MissedCall + " urn : " + Urn);

                    //When a missed call is detected we want this value for a while in the property
                    //before we set it back to the default (false) value. This way
                    //when the property is viewed with SoapUI we may see that field to true
                    if (m_MissedCall)
                    {
                        //Start countdown to set back the value to false...
                        if (m_MissedCallTimer != null)
                            m_MissedCallTimer.Dispose();
                        m_MissedCallTimer = new Timer
                        (
                            //The action to execute when x second has been ellapsed...
                            state => MissedCall = false,
                            null,
                            TimeSpan.FromMilliseconds(DELAY_UPDATE_MISSED_CALL),
                            TimeSpan.FromMilliseconds(Timeout.Infinite)
                        );
                    }
                }
            }
        }

        private bool m_CallInProgress;

        public bool CallInProgress
        {
            get { return m_CallInProgress; }
            set
            {
                // As with MissedCall, only a real change updates the property, fires the event and
                // logs. The value is never reset automatically.
                if (m_CallInProgress != value)
                {
                    m_CallInProgress = value;
                    m_Properties.ModifyPropertyValue("CallInProgress", m_CallInProgress);

                    FirePropertyChangedEvent("CallInProgress", m_CallInProgress, FieldBusMessageType.Status);
                    if (logger.IsDebugEnabled)
                        logger.Debug(DateTime.Now + " ####Event IPCamera CallInProgress change : " + m_CallInProgress + " urn : " + Urn);
                }
            }
        }

        #region Logger
        /// <summary>
        /// The Logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.Camera");
        #endregion Logger
    }//end class IPCamera
}//end namespace Braroren.Open.Server.Devices.CameraDevices
