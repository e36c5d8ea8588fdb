/*
 * Exposes server settings and video camera operations, passing most work to the data layer reached
 * through DALAccessor.Instance. Each settings setter reads the current server record with
 * GetExDServer and writes it back through SetExDServer with one field replaced, so the other
 * fields keep their stored values. Adding a camera goes through three VideoCameraAddDevice
 * overloads that fill in defaults and hand on to the full overload. That overload resolves URLs
 * with GetCameraStreamUrl, stores the camera, then resolves URLs again on the stored record. Most
 * methods log a failure and rethrow it, while GetActivationParameters logs a warning and returns
 * an empty result.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;

using Braroren.Framework.Messaging;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.Enumerations;

using log4net;
using Braroren.Open.Common.BusinessLayer.BOSerialization;

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice
    {
        #region Settings Manager -> Moved in class HomeServerSettingsConfiguration
        #region AutomaticPublication
        /// <summary>
        /// Read-modify-write of the server record: isPublicationAutomatic goes in the fifth
        /// SetExDServer position, and every other argument is copied from the record just read.
        /// Changing the argument order here would overwrite a different field.
        /// </summary>
        public void SetAutomaticPublication(bool isPublicationAutomatic)
        {
            try
            {
                ServerBOV4 serverBO = DALAccessor.Instance.DataLayer.GetExDServer();
                DALAccessor.Instance.DataLayer.SetExDServer(serverBO.Name, serverBO.Longitude, serverBO.Latitude
                                                    , serverBO.CityName, isPublicationAutomatic, serverBO.IsRemoteAccessActivated
                                                    , serverBO.CurrencySymbol, serverBO.SecurityGlobalCode, serverBO.GasCoefficient);
            }
            catch (Exception exc)
            {
                logger.Error("ERROR : SettingsManager SetAutomaticPublication", exc);
                throw exc;
            }
        }

        /// <summary>
        /// The result always comes from the stored record. On success the initial true is
        /// overwritten, and on failure the exception is rethrown, so the default is never returned.
        /// </summary>
        public bool GetAutomaticPublication()
        {
            bool isPublicationAutomatic = true;
            try
            {
                ServerBO serverBO = DALAccessor.Instance.DataLayer.GetExDServer();
                isPublicationAutomatic = serverBO.IsPublicationAutomatic;
            }
            catch (Exception exc)
            {
                logger.Error("ERROR : SettingsManager GetAutomaticPublication", exc);
                throw exc;
            }
            return isPublicationAutomatic;
        }
        #endregion

        #region ActivationParameters
        /// <summary>
        /// Returns whatever state the accessor's Write reports. The Unknown default is never
        /// returned, because a failure is rethrown instead of falling through to the return.
        /// </summary>
        public ActivationParametersState SetActivationParameters(string serialNumber, string activationCode)
        {
            ActivationParametersState state = ActivationParametersState.Unknown;
            try
            {
                state = DALAccessor.Instance.ActivationParametersAccessor.Write(serialNumber, activationCode);
            }
            catch (Exception exc)
            {
                logger.Error("ERROR : SettingsManager SetActivationParameters", exc);
                throw exc;
            }
            return state;
        }

        /// <summary>
        /// Unlike the other getters, failures are swallowed. The warning is logged only when warn
        /// logging is enabled, and the caller then receives an ActivationData with no values set.
        /// The same empty object comes back when Read returns null.
        /// </summary>
        public ActivationData GetActivationParameters()
        {
            ActivationData activationData = new ActivationData();
            // This placeholder is replaced by the result of Read before it is ever used.
            ActivationParametersBO activationParameters = new ActivationParametersBO();
            try
            {
                activationParameters = DALAccessor.Instance.ActivationParametersAccessor.Read();
                if (activationParameters != null)
                {
                    // The stored activation code is returned only after passing through the
                    // accessor's ShakePassword, not as it was read. The serial number is copied
                    // unchanged.
                    activationData.Activationcode = DALAccessor.Instance.ActivationParametersAccessor.ShakePassword(activationParameters.ActivationCode);
                    activationData.SerialNumber = activationParameters.SerialNumber;
                }
            }
            catch (Exception exc)
            {
                if (logger.IsWarnEnabled)
                {
                    logger.Warn("SettingsManager GetActivationParameters", exc);
                }
            }
            return activationData;
        }

        /// <summary>
        /// Builds a snapshot from three separate reads of PortalManagerEngine properties. There is
        /// no exception handling, so any failure reaches the caller directly.
        /// </summary>
        public VPNConnectionStateDataContract GetVPNConnectionState()
        {
            return new VPNConnectionStateDataContract()
            {
                State = m_Core.PortalManagerEngine.VpnState,
                ConnectionDate = m_Core.PortalManagerEngine.ConnectionDate,
                ErrorCode = m_Core.PortalManagerEngine.VpnErrorCode
            };
        }

        /// <summary>
        /// Starts the VPN reset first, named after the given thread label and passing
        /// deleteCertificate, then clears the stored activation parameters. The method returns true
        /// on success and otherwise throws, so it never returns false.
        /// </summary>
        public bool ResetActivationParameters(bool deleteCertificate)
        {
            try
            {
                m_Core.ResetVPNConnectionAsync("Reset vpn connection data thread", deleteCertificate);
                DALAccessor.Instance.ActivationParametersAccessor.ResetActivationParameters();
            }
            catch (Exception exc)
            {
                logger.Error("ERROR : SettingsManager ResetActivationParameters", exc);
                throw exc;
            }
            return true;
        }
        #endregion

        #region SecurityGlobalCode
        /// <summary>
        /// Same read-modify-write pattern as SetAutomaticPublication, with the new code in the
        /// eighth SetExDServer position and all other values copied from the current record.
        /// </summary>
        public void SetServerSecurityGlobalCode(string securityGlobalCode)
        {
            try
            {
                ServerBOV4 serverBO = DALAccessor.Instance.DataLayer.GetExDServer();
                DALAccessor.Instance.DataLayer.SetExDServer(serverBO.Name, serverBO.Longitude, serverBO.Latitude
                                                    , serverBO.CityName, serverBO.IsPublicationAutomatic, serverBO.IsRemoteAccessActivated
                                                    , serverBO.CurrencySymbol, securityGlobalCode, serverBO.GasCoefficient);
            }
            catch (Exception exc)
            {
                logger.Error("SettingsManager SetServerSecurityGlobalCode", exc);
                throw exc;
            }
        }
        #endregion

        #region GasCoefficient
        /// <summary>
        /// Same read-modify-write pattern, with gasCoefficient in the last SetExDServer position
        /// and all other values copied from the current record.
        /// </summary>
        public void SetServerGasCoefficient(double gasCoefficient)
        {
            try
            {
                ServerBOV4 serverBO = DALAccessor.Instance.DataLayer.GetExDServer();
                DALAccessor.Instance.DataLayer.SetExDServer(serverBO.Name, serverBO.Longitude, serverBO.Latitude
                                                    , serverBO.CityName, serverBO.IsPublicationAutomatic, serverBO.IsRemoteAccessActivated
                                                    , serverBO.CurrencySymbol, serverBO.SecurityGlobalCode, gasCoefficient);
            }
            catch (Exception exc)
            {
                logger.Error("HomeServerSettingsConfiguration SetServerGasCoefficient", exc);
                throw exc;
            }
        }
        #endregion
        #endregion

        #region Video Camera methods -> Moved in class HomeServerDevice
        /// <summary>
        /// Upload camera template
        /// </summary>
        /// <param name="cameraManufacturers"></param>
        /// <param name="cameraTemplates"></param>
        /// <param name="cameraModels"></param>
        /// <param name="cameraFramerateTemplates"></param>
        /// <param name="cameraResolutionFPSTemplates"></param>
        /// <param name="cameraStreamTemplates"></param>
        /// <param name="cameraCompressionTemplates"></param>
        /// <param name="cameraRotationTemplates"></param>
        /// <param name="cameraChannelTemplates"></param>
        public void UploadCameraTemplate(Dictionary<String, CameraManufacturer> cameraManufacturers, Dictionary<String, CameraTemplate> cameraTemplates,
                                                    Dictionary<String, CameraModel> cameraModels, Dictionary<String, CameraFramerateTemplate> cameraFramerateTemplates,
                                                    Dictionary<String, CameraResolutionTemplate> cameraResolutionFPSTemplates, Dictionary<String, CameraStreamTemplate> cameraStreamTemplates,
                                                    Dictionary<String, CameraCompressionTemplate> cameraCompressionTemplates, Dictionary<String, CameraRotationTemplate> cameraRotationTemplates,
                                                    Dictionary<String, CameraChannelTemplate> cameraChannelTemplates)
        {
            try
            {
                // The nine template dictionaries are forwarded unchanged to XmlDeviceSerializer.
                // The bare throw below rethrows the original exception with its stack trace.
                XmlDeviceSerializer.UploadCameraTemplate(cameraManufacturers,
                                       cameraTemplates,
                                       cameraModels,
                                       cameraFramerateTemplates,
                                       cameraResolutionFPSTemplates,
                                       cameraStreamTemplates,
                                       cameraCompressionTemplates,
                                       cameraRotationTemplates,  
                                       cameraChannelTemplates);
            }
            catch (Exception exc)
            {
                loggerVideoCamera.Error("HomeServerDevice UploadCameraTemplate", exc);
                throw;
            }
        }

        /// <summary>
        /// Add a VideoCamera
        /// </summary>
        /// <param name="cameraModelID"></param>
        /// <param name="cameraName"></param>
        /// <returns>CameraBO</returns>
        public CameraBOV4 VideoCameraAddDevice(string cameraModelID, string cameraName, List<int> parentsId)
        {
            // Short overload: the stream and PTZ settings are the defaults looked up from the
            // camera model.
            string resolutionID, framerateID, compressionID, rotationID, streamID;
            bool panEnabled, tiltEnabled, zoomEnabled, presetEnabled, patrolEnabled;
            string patrolSpeed, channelID;
            
            VideoCameraGetDefaultSettingsValues_ByModelID(cameraModelID, out resolutionID, out framerateID, out compressionID, out rotationID, out streamID,
                                                          out panEnabled, out tiltEnabled, out zoomEnabled, out presetEnabled, out patrolEnabled,
                                                          out patrolSpeed, out channelID);

            // A fresh URN is generated for every call, so two calls with the same name still
            // create distinct records.
            String urn = "urn:uuid:" + Guid.NewGuid().ToString();

            // Fixed SIP values for a plain camera: it is not a doorphone, has an empty
            // configuration version and call list, and the numeric values are passed through as
            // they stand.
            bool isSipDoorphone = false;
            Guid sipConfigurationVersion = Guid.Empty;
            string sipCallList = string.Empty;
            int sipDoorphoneNumber = 201;
            int dtmfMode = 0;
            int dtmfDoor = 96;
            int dtmfLight = 98;
            string stillImageURL = string.Empty;
            string videoCameraURL = string.Empty;
            

            // Calls the full overload directly, skipping the intermediate one. It uses the default
            // icon, IP and port, null login and password, no authentication, null presets and an
            // empty description. A null parentsId becomes an empty list.
            return VideoCameraAddDevice(cameraName, HomeServerDevice.DEFAULT_CAMERA_ICON, cameraModelID, urn, parentsId == null ? new List<int>() : parentsId,
                                        HomeServerDevice.DEFAULT_CAMERA_IP, HomeServerDevice.DEFAULT_CAMERA_PORT, null, null, false,
                                        resolutionID, framerateID, compressionID, rotationID, streamID,
                                        panEnabled, tiltEnabled, zoomEnabled, presetEnabled, patrolEnabled,
                                        patrolSpeed, channelID, null, String.Empty, isSipDoorphone, sipConfigurationVersion, sipCallList, sipDoorphoneNumber, dtmfMode, dtmfDoor, dtmfLight,
                                        stillImageURL, videoCameraURL);
        }

        /// <summary>
        /// Add a VideoCamera (V3 with SipAccount)
        /// </summary>
        /// <returns>CameraBO</returns>
        public CameraBOV4 VideoCameraAddDevice(string name, string icon, string cameraModelID, string urn, List<int> groupID, string addressIP, int port,
                                                                string login, string password, bool authenticate,
                                                                string description, bool isSipDoorphone, System.Guid sipConfigurationVersion, string sipCallList, int sipDoorphoneNumber, int dtmfMode, int dtmfDoor, int dtmfLight,
                                                                string stillImageURL, string videoCameraURL)
        {
            // These empty and false values stay in place for SIP doorphones, because model
            // defaults are only loaded for other cameras.
            string resolutionID = string.Empty;
            string framerateID = string.Empty;
            string compressionID = string.Empty;
            string rotationID = string.Empty;
            string streamID = string.Empty;
            bool panEnabled = false;
            bool tiltEnabled = false;
            bool zoomEnabled = false;
            bool presetEnabled = false;
            bool patrolEnabled = false;
            string patrolSpeed = string.Empty;
            string channelID = string.Empty;

            // Only regular cameras take resolution, framerate, PTZ and related defaults from their
            // model. A doorphone keeps the empty values set above.
            if (!isSipDoorphone)
            {
                VideoCameraGetDefaultSettingsValues_ByModelID(cameraModelID, out resolutionID, out framerateID, out compressionID, out rotationID, out streamID,
                                                              out panEnabled, out tiltEnabled, out zoomEnabled, out presetEnabled, out patrolEnabled,
                                                              out patrolSpeed, out channelID);
            }

            // Ensure uniqueness in DB 
            if (String.IsNullOrEmpty(urn))
                urn = "urn:uuid:" + Guid.NewGuid().ToString();
                                                          
            // A null group list is replaced with an empty one before it is passed on.
            if (groupID == null)
                groupID = new List<int>();

            // Each blank or out-of-range input falls back to a class default. For example, a port
            // of 0 or -80 fails the check port < 1 and becomes DEFAULT_CAMERA_PORT.
            if (String.IsNullOrEmpty(icon))
                icon = HomeServerDevice.DEFAULT_CAMERA_ICON;

            if (String.IsNullOrEmpty(addressIP))
                addressIP = HomeServerDevice.DEFAULT_CAMERA_IP;

            if (port < 1)
                port = HomeServerDevice.DEFAULT_CAMERA_PORT;
           
            // Hands on to the full overload with null presets, so a camera added this way starts
            // with no presets.
            return VideoCameraAddDevice(name, icon, cameraModelID, urn, groupID, addressIP, port, login, password, authenticate,
                                        resolutionID, framerateID, compressionID, rotationID, streamID,
                                        panEnabled, tiltEnabled, zoomEnabled, presetEnabled, patrolEnabled,
                                        patrolSpeed, channelID, null, description, isSipDoorphone, sipConfigurationVersion, sipCallList, sipDoorphoneNumber, dtmfMode, dtmfDoor, dtmfLight,
                                        stillImageURL, videoCameraURL);
        }

        /// <summary>
        /// Add a VideoCamera (V4 with TCP timeout)
        /// </summary>
        /// <returns>CameraBO</returns>
        public CameraBOV4 VideoCameraAddDevice(string name, string icon, string cameraModelID, string urn, List<int> groupID, string addressIP, int port,
                                                                string login, string password, bool authenticate,
                                                                string resolutionID, string framerateID, string compressionID, string rotationID, string streamID,
                                                                bool panEnabled, bool tiltEnabled, bool zoomEnabled, bool presetEnabled, bool patrolEnabled,
                                                                string patrolSpeed, string channelID, List<CameraPresetBO> presets, string description, 
                                                                bool isSipDoorphone, System.Guid sipConfigurationVersion, string sipCallList, int sipDoorphoneNumber, int dtmfMode, int dtmfDoor, int dtmfLight, 
                                                                string stillImageURL, string videoCameraURL)                                                            
        {
            // Stays null only if an exception is thrown, and in that case the exception is
            // rethrown, so callers never receive null from a successful call.
            CameraBOV4 camera = null;

            try
            {
                // First URL pass, made before any record exists: a null camera with flags true,
                // false, built only from the connection and stream parameters. Its StillImageURL
                // and VideoURL feed AddCamera below.
                camera = GetCameraStreamUrl(null, true, false, cameraModelID, addressIP, port, authenticate, login, password, resolutionID, framerateID, compressionID, rotationID, channelID, streamID);
                
                // Explicit URLs from the caller take priority over the ones just computed. Blank
                // values keep the computed URLs.
                if (!String.IsNullOrEmpty(stillImageURL))
                    camera.StillImageURL = stillImageURL;

                if (!String.IsNullOrEmpty(videoCameraURL))
                    camera.VideoURL = videoCameraURL;

                // Fixed values passed to AddCamera for every camera added through this method.
                int streamNo = 5;
                int streamType = 1;

                // AddCamera returns the stored camera, which replaces the in-memory one. A null
                // description is stored as an empty string, and the basic type is derived from the
                // model ID by VideoCameraGetBasicType.
                camera = DALAccessor.Instance.DataLayer.AddCamera(name, icon, cameraModelID, urn, addressIP, port, login, password, authenticate,
                                                                groupID, resolutionID, framerateID, compressionID, rotationID, streamID,
                                                                panEnabled, tiltEnabled, zoomEnabled, streamNo, presetEnabled, patrolEnabled, patrolSpeed, channelID,
                                                                camera.StillImageURL, camera.VideoURL, streamType, presets, description == null ? String.Empty : description, 
                                                                VideoCameraGetBasicType(cameraModelID), isSipDoorphone, sipConfigurationVersion, sipCallList, sipDoorphoneNumber, dtmfMode, dtmfDoor, dtmfLight);

                // get stream url and image url
                camera = GetCameraStreamUrl(camera, false, true, cameraModelID, addressIP, port, authenticate, login, password, resolutionID, framerateID, compressionID, rotationID, channelID, streamID);
            }
            catch (Exception e)
            {
                loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraAddDevice()", e);
                throw;
            }
            return camera;
        }

        /// <summary>
        /// Get video camera image
        /// </summary>
        /// <param name="cameraID"></param>
        /// <returns>Stream</returns>
        public System.IO.Stream VideoCameraGetCameraImage(int cameraID)
        {
            // Returns null when the camera is missing, has no URN, or no snapshot is available.
            // Otherwise the caller receives and owns a new MemoryStream over the snapshot bytes.
            System.IO.Stream stream = null;
            try
            {
                CameraBO camera = DALAccessor.Instance.DataLayer.GetCameraByID(cameraID);
                if (camera != null && !String.IsNullOrEmpty(camera.Urn))
                {
                    // Snapshots are looked up by the camera's URN, not by its numeric ID.
                    byte[] buffer = GetCameraSnapshot(camera.Urn);
                    if (buffer != null)
                    {
                        stream = new MemoryStream(buffer);
                    }
                }
            }
            catch (Exception e)
            {
                loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraGetCameraImage(int cameraID) : " + cameraID, e);
                throw;
            }

            return stream;
        }

        /// <summary>
        /// Get camera by id
        /// </summary>
        /// <param name="cameraID"></param>
        /// <returns>CameraBO</returns>
        public CameraBOV4 VideoCameraGetDeviceById(int cameraID)
        {
            // This empty instance is overwritten by GetCameraByID, so an unknown ID yields null
            // rather than an empty camera.
            CameraBOV4 camera = new CameraBOV4();

            try
            {
                camera = DALAccessor.Instance.DataLayer.GetCameraByID(cameraID);
                if (camera != null)
                {
                    // Only a found camera goes through GetCameraStreamUrl with flags true, true
                    // before being returned.
                    camera = GetCameraStreamUrl(camera, true, true);
                }
            }
            catch (Exception e)
            {
                loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraGetDeviceById(int cameraID) : " + cameraID, e);
                throw;
            }

            return camera;
        }

        /// <summary>
        /// Get all the Cameras
        /// </summary>
        /// <returns>List<CameraBO></returns>
        public List<CameraBOV4> VideoCameraGetDevices()
        {
            // The empty list is replaced by the GetCameras result, so a null from the data layer
            // is returned as null.
            List<CameraBOV4> camerasList = new List<CameraBOV4>();

            try
            {
                camerasList = DALAccessor.Instance.DataLayer.GetCameras();
                if (camerasList != null)
                {
                    // Each camera in the list is passed to GetCameraStreamUrl with flags true,
                    // true.
                    camerasList.ForEach(returnedCamera =>
                    {
                        returnedCamera = GetCameraStreamUrl(returnedCamera, true, true);
                    });
                }
            }
            catch (Exception e)
            {
                loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraGetDevices()", e);
                throw;
            }

            return camerasList;
        }

        /// <summary>
        /// Get all the Cameras as XmlDevicesData
        /// </summary>
        /// <returns>XmlDevicesData</returns>
        public XmlDevicesData VideoCameraGetXmlDevices()
        {
            XmlDevicesData xmlDevicesData = new XmlDevicesData();

            try
            {
                // The whole video camera configuration document comes from XmlDeviceSerializer,
                // and only its root element is wrapped in the returned XmlDevicesData.
                XmlDocument xmlDoc = XmlDeviceSerializer.GetVideoCameraConfigurationXml();

                xmlDevicesData.XmlElement = xmlDoc.DocumentElement;
            }

            catch (Exception e)
            {
                loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraGetXmlDevices()", e);
                throw;
            }

            return xmlDevicesData;
        }

        /// <summary>
        /// Remove a camera
        /// </summary>
        /// <param name="cameraID"></param>
        public void VideoCameraRemove(int cameraID)
        {
            try
            {
                // Removal is delegated entirely to the data layer. Any failure is logged and
                // rethrown.
                DALAccessor.Instance.DataLayer.RemoveCamera(cameraID);
            }

            catch (Exception e)
            {
                loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraRemove()", e);
                throw;
            }
        }

        /// <summary>
        ///  Remove camera(s)
        /// </summary>
        /// <param name="camerasID"></param>
        /// <returns>int : cameras deleted</returns>
        public int VideoCameraMultiRemove(List<int> camerasID)
        {
            // A null list is rejected before the data layer is reached. An empty list is passed
            // through, and the result is whatever count the data layer returns.
            if (camerasID == null)
                throw new InvalidParameterException("HomeServerDevice VideoCameraMultiRemove, camerasID List is null", null);

            int cameraDeleted = 0;
            try
            {
                // The returned count comes from RemoveCameras, not from the size of camerasID.
                cameraDeleted = DALAccessor.Instance.DataLayer.RemoveCameras(camerasID);
            }

            catch (Exception e)
            {
                loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraMultiRemove()", e);
                throw;
            }

            return cameraDeleted;
        }

        /// <summary>
        /// Duplicate a camera
        /// </summary>
        /// <param name="camera"></param>
        /// <returns>CameraBO</returns>
        public CameraBOV4 VideoCameraDuplicateDevice(CameraBOV4 cameraBO, string name)
        {
            // A null source camera is rejected up front with InvalidParameterException.
            if (cameraBO == null)
                throw new InvalidParameterException("HomeServerDevice VideoCameraDuplicateDevice, invalid cameraBO is null", null);

            try
            {
                // get device by id
                cameraBO = GetCameraStreamUrl(cameraBO, true, false);
                // Presets are refreshed from storage only for regular cameras. Doorphones keep
                // whatever presets the caller supplied.
                if (!cameraBO.IsSipDoorphone)
                {
                    // set some specific camera attributes
                    var presetsList = DALAccessor.Instance.DataLayer.GetCameraPresets(cameraBO.ID);
                    if (presetsList != null)
                    {
                        // Starts from the stored presets and overlays name, order and preview
                        // image from the caller's preset with the same ID. For example, stored IDs
                        // 1 and 2 plus a caller preset 2 named Door give preset 1 unchanged and
                        // preset 2 renamed Door. Caller presets absent from storage are dropped.
                        presetsList = presetsList.ConvertAll(preset =>
                        {
                            var orgPresets = cameraBO.Presets.Find(camPreset => camPreset.ID == preset.ID);

                            if (orgPresets != null)
                            {
                                preset.PresetName = orgPresets.PresetName;
                                preset.Order = orgPresets.Order;
                                preset.PreviewImage = orgPresets.PreviewImage;
                            }
                            return preset;
                        });
                        cameraBO.Presets = presetsList;
                    }
                }             
                // The copy takes the requested name and a new URN, so it does not share the source
                // camera's URN.
                cameraBO.Name = name;
                cameraBO.Urn = "urn:uuid:" + Guid.NewGuid().ToString();

                // DB - duplication
                cameraBO = DALAccessor.Instance.DataLayer.DuplicateCamera(cameraBO);

                // set presets
                cameraBO.Presets.ForEach(preset => preset = DALAccessor.Instance.DataLayer.SetCameraPreset(preset));

                // URLs are resolved again on the stored copy with flags false, true, and only for
                // regular cameras, matching the earlier doorphone check.
                if (!cameraBO.IsSipDoorphone)
                {
                    // get stream url and image url
                    cameraBO = GetCameraStreamUrl(cameraBO, false, true);
                }
            }
            catch (Exception exc)
            {
                loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraDuplicateDevice()", exc);
                throw;
            }

            return cameraBO;
        }

        /// <summary>
        ///  Set camera properties into DB
        /// </summary>
        /// <param name="camera"></param>
        /// <returns>CameraBO</returns>
        public CameraBOV4 VideoCameraSetDevice(CameraBOV4 cameraBO)
        {
            // A null camera is rejected before any work is done.
            if (cameraBO == null)
                throw new InvalidParameterException("HomeServerDevice VideoCameraSetDevice, invalid cameraBO is null", null);

            try
            {
                // All of the update work happens in VideoCameraSetDeviceThread, and its result is
                // returned as is. Failures are logged here and rethrown.
                cameraBO = VideoCameraSetDeviceThread(cameraBO);

                return cameraBO;
            }

            catch (Exception e)
            {
                loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraSetDevice()", e);
                throw;
            }
        }
        #endregion
    }
}
