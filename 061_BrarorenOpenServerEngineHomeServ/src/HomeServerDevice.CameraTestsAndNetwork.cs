/*
 * Handles camera configuration for the home server device, along with system information, the
 * application configuration file and a set of network, clock and front-panel queries. Camera calls
 * go through DALAccessor.Instance.DataLayer for storage, XmlDeviceSerializer for model and
 * template metadata, and GetCameraStreamUrl and GetCameraSnapshot to build stream URLs and fetch
 * images. Saving a camera reconciles its presets with the stored ones and then writes the camera.
 * The network, time, telnet and LED members return fixed values such as false, null or zero, and
 * change nothing. The static fields hold logger categories, folder and file names, size limits and
 * timeouts that other parts of the class share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Braroren.Framework.Messaging;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Framework.System;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using log4net;

namespace Braroren.Open.Server.Engine.HomeServer
{
   public partial class HomeServerDevice : ASubscriber, IHomeServerDevice
   {   
      #region Fields
      /// <summary>
      /// Each logger is static and fetched by category name, so every instance of the class writes
      /// to the same log4net categories.
      /// </summary>
      private static readonly ILog m_Logger = LogManager.GetLogger("Server.Core.Configuration.ETSInstallation");
      private static readonly ILog loggerMesuring = LogManager.GetLogger("Server.Core.Configuration.Measuring");
      private static String XMLSUBSCRIPTIONTEMPLATES = "SubscriptionTemplates.xml";
      private static readonly ILog loggerEasyData = LogManager.GetLogger("Server.Core.Configuration.EasyData"); 
      private static readonly ILog logger = LogManager.GetLogger("Server.Core.Configuration");
      private static readonly ILog loggerContainer = LogManager.GetLogger("Server.Core.Configuration.Container");
      private static readonly ILog systemLogger = LogManager.GetLogger("SystemInfoLogger");
      private static readonly ILog loggerDatabase = LogManager.GetLogger("Server.Core.Configuration.Database");
      /// <summary>
      /// Holds the limit 5, an upper bound on archives kept in a buffer.
      /// </summary>
      private static readonly int MAX_ARCHIVES_IN_BUFFER = 5;
      #endregion

      #region IVideoCamerasConfigurationService Members
      /// <summary>
      /// Saves a camera and reconciles its presets with the stored ones. Any exception after the
      /// null check is logged and rethrown, so the caller can tell a failed save from a saved one.
      /// </summary>
      private CameraBOV4 VideoCameraSetDeviceThread(Object cameraBOobj)
      {
         if (cameraBOobj == null)
         {
            throw new InvalidParameterException(
                  "HomeServerDevice VideoCameraSetDeviceThread, invalid cameraBOobj is null", null);
         }
         // This cast runs before the try block, so a wrong argument type throws without being
         // logged here.
         CameraBOV4 cameraBO = (CameraBOV4)cameraBOobj;
         try
         {
            // The stream URL is built once before storage work with flags true, false and again
            // after saving with false, true. What the flags select is decided inside
            // GetCameraStreamUrl.
            cameraBO = GetCameraStreamUrl(cameraBO, true, false);

            List<CameraPresetBO> presetList = DALAccessor.Instance.DataLayer.GetCameraPresets(cameraBO.ID);
            // When the data layer returns null, preset reconciliation is skipped and the incoming
            // Presets list goes to SetCamera unchanged.
            if (presetList != null)
            {
               // Stored presets take Order and PreviewImage from the incoming preset of the same name.
               // Only the copies in this list change, and nothing here writes them back, because
               // the list is fetched again below.
               presetList.ForEach(delegate(CameraPresetBO preset)
               {
                  foreach (CameraPresetBO cameraPreset in cameraBO.Presets)
                  {
                     if (preset.Name == cameraPreset.Name)
                     {
                        preset.Order = cameraPreset.Order;
                        preset.PreviewImage = cameraPreset.PreviewImage;
                     }
                  }
               });

               // Inserts each incoming preset whose name has no stored match, stamping it with the
               // camera ID as a string. The stored list is not refreshed between inserts, so two
               // incoming presets sharing a new name are both added.
               cameraBO.Presets.ForEach(delegate(CameraPresetBO preset)
               {
                  CameraPresetBO existingPreset = presetList.Find(
                     delegate(CameraPresetBO p)
                     {
                        return p.Name == preset.Name;
                     });
                  if (existingPreset == null)
                  {
                     preset.CameraID = cameraBO.ID.ToString();
                       DALAccessor.Instance.DataLayer.AddCameraPreset(preset);
                  }
               });
               // The list is fetched again so it also holds the presets inserted above. An
               // incoming preset whose name already existed is then represented only by its stored
               // copy.
               presetList = DALAccessor.Instance.DataLayer.GetCameraPresets(cameraBO.ID);
               presetList = presetList.ConvertAll(new Converter<CameraPresetBO, CameraPresetBO>(delegate(CameraPresetBO preset)
               {
                  // A preset that lacks its preview image is filled in from another stored preset
                  // of the same name. Complete presets are returned unchanged.
                  if (preset.PreviewImage == null)
                  {
                     return UpdateCameraPresetWithOtherCameraPresets(preset);
                  }
                  return preset;
               }));
               // The camera's presets become the stored set, so callers see database IDs and
               // filled-in preview images rather than the objects they sent.
               cameraBO.Presets = presetList;
            }

            // SetCamera returns the camera object that the rest of the method works on and that
            // the method returns.
            cameraBO = DALAccessor.Instance.DataLayer.SetCamera(cameraBO);
            cameraBO = GetCameraStreamUrl(cameraBO, false, true);
         }
         catch (Exception e)
         {
            loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraSetDevice()", e);
            throw;
         }
         return cameraBO;
      }

      /// <summary>
      /// Looks up the camera record by ID, then finds its live device in the DeviceEngine by URN
      /// and asks it to run its own test. An unregistered URN does nothing. A missing camera record
      /// fails on cameraBO.Urn and the error is logged and rethrown.
      /// </summary>
      public void VideoCameraTestDevice(int cameraID)
      {
         try
         {
            CameraBO cameraBO = DALAccessor.Instance.DataLayer.GetCameraByID(cameraID);
            IBasicDevice device = ((IDeviceEngine)m_Core["DeviceEngine"])[cameraBO.Urn];
            if (device != null)
            {
               device.TestDevice();
            }
         }
         catch (Exception e)
         {
            loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraTestDevice()", e);
            throw;
         }
      }

      public void TestCameraAuthentication(string cameraModelID, string ip, Int32 port, bool authentication,
                                               string login, string password)
      {
         try
         {
            throw new NotImplementedException("TODO : TestCameraAuthentication");
         }
         catch (Exception e)
         {
            loggerVideoCamera.Error("HomeServerConfiguration.TestCameraAuthentication()", e);
            throw;
         }
      }

      /// <summary>
      /// Fetches a one-off snapshot from the given connection settings and wraps it in a
      /// MemoryStream. The method returns null when the snapshot call yields no bytes. The null
      /// argument fills the parameter slot between resolutionID and compressionID.
      /// </summary>
      public Stream VideoCameraGetCameraImage(string cameraModelID, string ip, Int32 port, bool authentication,
                                              string login, string password, string resolutionID, string compressionID,
                                              string rotationID, string channelID)
      {
         Stream imageStream = null;
         try
         {
            // cameraModelID.ToString() throws on a null model ID. That happens inside the try, so
            // the error is logged and rethrown like any other.
            byte[] btTable = GetCameraSnapshot(cameraModelID.ToString(), ip, port, authentication, login, password,
                                              resolutionID, null,
                                              compressionID, rotationID, channelID);
            if (btTable != null)
            {
               imageStream = new MemoryStream(btTable);
            }
         }
         catch (Exception e)
         {
            loggerVideoCamera.Error("HomeServerConfiguration.GetCameraImage()", e);
            throw;
         }
         return imageStream;
      }

      /// <summary>
      /// Builds a throwaway camera description from the parameters, with no stored camera passed as
      /// the first argument, and returns only its VideoURL. The result is null when
      /// GetCameraStreamUrl returns no camera.
      /// </summary>
      public string VideoCameraGetCameraVideoURL(string cameraModelID, string ip, Int32 port, bool authentication,
                                                 string login, string password, string resolutionID,
                                                 string framerateID,
                                                 string compressionID, string rotationID, string streamID,
                                                 string channelID)
      {
         string URL = null;
         try
         {
            CameraBO cameraBO = GetCameraStreamUrl(null, true, false, cameraModelID, ip, port, authentication, login,
                                                   password,
                                                   resolutionID, framerateID, compressionID, rotationID, channelID,
                                                   streamID);
            if (cameraBO != null)
            {
               URL = cameraBO.VideoURL;
            }
         }
         catch (Exception e)
         {
            loggerVideoCamera.Error("HomeServerConfiguration.GetCameraVideoURL()", e);
            throw;
         }
         return URL;
      }

      /// <summary>
      /// Copies the preview image of another stored preset of the same name into this one.
      /// </summary>
      private CameraPresetBO UpdateCameraPresetWithOtherCameraPresets(CameraPresetBO preset)
      {
         // The match is on PresetName, not Name. The preset's own ID is excluded and only presets
         // that already have an image count. Find returns the first qualifying entry in data-layer
         // order. For example, a preset ID 7 named "Door" with no image takes the image of preset
         // ID 3 "Door" if that is the first one with an image.
         CameraPresetBO other = DALAccessor.Instance.DataLayer.GetAllCameraPresets(true).Find(
            p => p.ID != preset.ID && p.PresetName == preset.PresetName && p.PreviewImage != null);
         // When no other preset qualifies, the preset is returned with its PreviewImage still
         // null.
         if (other != null)
            preset.PreviewImage = other.PreviewImage;
         return preset;
      }

      /// <summary>
      /// The empty list is only a starting value. Whatever the data layer returns replaces it, null
      /// included.
      /// </summary>
      public List<CameraPresetBO> VideoCameraGetPresetsList(int cameraID)
      {
         List<CameraPresetBO> presetList = new List<CameraPresetBO>();
         try
         {
            presetList = DALAccessor.Instance.DataLayer.GetCameraPresets(cameraID);
         }
         catch (Exception e)
         {
            loggerVideoCamera.Error("HomeServerConfiguration.VideoCameraGetPresetsList()", e);
            throw;
         }
         return presetList;
      }

      /// <summary>
      /// Passes straight through to the data layer, with no logging or exception wrapping.
      /// </summary>
      public int GetCamerasArchivesSize()
      {
         return DALAccessor.Instance.DataLayer.GetCamerasArchivesSize();
      }

      /// <summary>
      /// Maps a model ID to "PTZCamera" or "IPCamera". The result is "PTZCamera" only when the
      /// model exists, its template is found and the template type is PTZ. Every other case,
      /// including a null or empty ID, falls back to "IPCamera".
      /// </summary>
      private string VideoCameraGetBasicType(string cameraModelId)
      {
         string basicType = "IPCamera";

         if (!string.IsNullOrEmpty(cameraModelId))
         {
            // The dictionary values are copied into a list and searched linearly by ID. The first
            // model whose ID matches wins.
            CameraModel cameraModel =
             new List<CameraModel>(XmlDeviceSerializer.CameraModels.Values).Find(delegate(CameraModel camModel)
                                                                                 {
                                                                                    return
                                                                                       cameraModelId ==
                                                                                       camModel.ID;
                                                                                 });
            if (cameraModel != null)
            {
               CameraTemplate camTemplate =
                new List<CameraTemplate>(XmlDeviceSerializer.CameraTemplates.Values).Find(
                 delegate(CameraTemplate template)
                 {
                    return template.ID == cameraModel.CameraTemplateID;
                 });

               if (camTemplate != null &&
                   camTemplate.CameraType == CameraModelType.PTZ)
               {
                  basicType = "PTZCamera";
               }
            }
         }
         return basicType;
      }

      /// <summary>
      /// Fills the default camera settings for a model from the XML metadata. Each value is derived
      /// on its own, so a missing template leaves only its values at their defaults.
      /// </summary>
      private void VideoCameraGetDefaultSettingsValues_ByModelID(string cameraModelID, out string resolutionID,
                                                                  out string framerateID,
                                                                  out string compressionID, out string rotationID,
                                                                  out string streamID,
                                                                  out bool panEnabled,
                                                                  out bool tiltEnabled, out bool zoomEnabled,
                                                                  out bool presetEnabled,
                                                                  out bool patrolEnabled, out string patrolSpeed,
                                                                  out string channelID)
      {
         // Every out value is reset first, so an unknown model ID returns all nulls and false
         // rather than partial data.
         resolutionID = null;
         framerateID = null;
         compressionID = null;
         rotationID = null;
         streamID = null;
         panEnabled = false;
         tiltEnabled = false;
         zoomEnabled = false;
         presetEnabled = false;
         patrolEnabled = false;
         patrolSpeed = null;
         channelID = null;

         if (XmlDeviceSerializer.CameraModels != null &&
             XmlDeviceSerializer.CameraModels.ContainsKey(cameraModelID))
         {
            CameraModel cameraModel = XmlDeviceSerializer.CameraModels[cameraModelID];
            channelID = (cameraModel.DefaultChannel != null) ? cameraModel.DefaultChannel.ID : null;
            CameraResolution cameraResolution = cameraModel.DefaultResolution;
            if (cameraResolution != null)
            {
               resolutionID = cameraResolution.ID;
               // The framerate comes from a separate FPS template. The model's default resolution
               // is looked up by ID inside that template's list, and that entry's default
               // framerate is used. If the template is absent or has no list, framerateID stays
               // null while resolutionID is still set.
               if (XmlDeviceSerializer.CameraResolutionFPSTemplates.ContainsKey(cameraResolution.TemplateID) &&
                    XmlDeviceSerializer.CameraResolutionFPSTemplates[cameraResolution.TemplateID].ResolutionList !=
                    null)
               {
                  CameraResolutionTemplate cameraResolutionTemplate =
                   XmlDeviceSerializer.CameraResolutionFPSTemplates[cameraResolution.TemplateID];
                  CameraResolution fpsCameraResolution =
                   cameraResolutionTemplate.ResolutionList.Find(delegate(CameraResolution resolution)
                                                                {
                                                                   return resolution.ID == cameraResolution.ID;
                                                                });
                  if (fpsCameraResolution != null && fpsCameraResolution.DefaultFramerate != null)
                  {
                     framerateID = fpsCameraResolution.DefaultFramerate.ID;
                  }
               }
            }

            if (XmlDeviceSerializer.CameraTemplates != null &&
                !string.IsNullOrEmpty(cameraModel.CameraTemplateID) &&
                XmlDeviceSerializer.CameraTemplates.ContainsKey(cameraModel.CameraTemplateID))
            {
               CameraTemplate camTemplate = XmlDeviceSerializer.CameraTemplates[cameraModel.CameraTemplateID];
               compressionID = (camTemplate.DefaultCompression != null) ? camTemplate.DefaultCompression.ID : null;
               rotationID = (camTemplate.DefaultRotation != null) ? camTemplate.DefaultRotation.ID : null;

               // The stream ID is not taken from DefaultStream itself. The template DefaultStream
               // points to is found, and the first stream in it flagged DefaultVideo is used.
               CameraStream defaultStream = camTemplate.DefaultStream;
               if (defaultStream != null &&
                    !string.IsNullOrEmpty(defaultStream.TemplateID) &&
                    XmlDeviceSerializer.CameraStreamTemplates != null &&
                    XmlDeviceSerializer.CameraStreamTemplates.ContainsKey(defaultStream.TemplateID))
               {
                  CameraStreamTemplate cameraStreamTemplate =
                   XmlDeviceSerializer.CameraStreamTemplates[defaultStream.TemplateID];
                  if (cameraStreamTemplate != null && cameraStreamTemplate.StreamList != null)
                  {
                     CameraStream cameraStream = cameraStreamTemplate.StreamList.Find(
                      delegate(CameraStream camStream)
                      {
                         return camStream.DefaultVideo;
                      });
                     if (cameraStream != null)
                     {
                        streamID = cameraStream.ID;
                     }
                  }
               }
               // Pan, tilt and zoom are each enabled only when the template has the matching
               // control URL and at least one direction command. For example, a ZoomUrl with an
               // empty ZoomIn but a ZoomOut still enables zoom.
               panEnabled = !string.IsNullOrEmpty(camTemplate.PanTiltUrl) &&
                                             (!string.IsNullOrEmpty(camTemplate.Left) ||
                                                (!string.IsNullOrEmpty(camTemplate.Left)));
               tiltEnabled = !string.IsNullOrEmpty(camTemplate.PanTiltUrl) && (!string.IsNullOrEmpty(camTemplate.Up) ||
                                            (!string.IsNullOrEmpty(camTemplate.Down)));
               zoomEnabled = !string.IsNullOrEmpty(camTemplate.ZoomUrl) && (!string.IsNullOrEmpty(camTemplate.ZoomIn) ||
                                       (!string.IsNullOrEmpty(camTemplate.ZoomOut)));
               // Presets need both a goto-preset URL and a positive preset count. A model with
               // PresetNumber 0 reports presets as disabled even when the URL exists.
               presetEnabled = !string.IsNullOrEmpty(camTemplate.GotoPresetUrl) && cameraModel.PresetNumber > 0;
               // The patrol settings are copied from the model, but only inside this branch, so a
               // model whose template is not found keeps patrol at false and null.
               patrolEnabled = cameraModel.PatrolModeEnabled;
               patrolSpeed = cameraModel.PatrolSpeed;
            }
         }
      }
      #endregion

      #region ISecurityDeviceService Members

      /// <summary>
      /// Always reports the front switch as on, and GetFrontLEDState always reports 0 for any LED
      /// number.
      /// </summary>
      public bool GetFrontSwitchState()
      {
         return true;
      }

      public string GetSerialNumber()
      {
         return Platform.SerialNumber;
      }

      public int GetFrontLEDState(int ledNumber)
      {
        return 0;
      }

      public void SetFrontLEDState(int ledNumber, int state)
      {
         // Not supported
      }
      #endregion

      #region INetworkService implementation

      /// <summary>
      /// Every network, clock and telnet setter below returns false and changes nothing. The
      /// getters return false with out values left as null, zero or default.
      /// </summary>
      public bool SetFixedIPConfiguration(string ipAddress, string subnetMask, string gatewayIp, string primaryDnsIp, string secondaryDnsIp)
      {
         // not supported
         return false;
      }

      public bool SetDynamicIPConfiguration(string primaryDnsIp, string secondaryDnsIp)
      {
         // not supported
         return false;
      }

      public bool GetDynamicIPConfiguration(out string primaryDnsIp, out string secondaryDnsIp)
      {
         // not supported
         primaryDnsIp = null;
         secondaryDnsIp = null;
         return false;
      }

      public bool GetFixedIPConfiguration(out string ipAddress, out string subnetMask, out string gatewayIp, out string primaryDnsIp, out string secondaryDnsIp)
      {
         // not supported
         ipAddress = null;
         subnetMask = null;
         gatewayIp = null;
         primaryDnsIp = null;
         secondaryDnsIp = null;
         return false;
      }

      /// <summary>
      /// Returns the local time of the machine running the server, not a value read from the
      /// platform.
      /// </summary>
      public DateTime GetCurrentSystemDateTime()
      {
         return DateTime.Now;
      }

      public bool SetCurrentSystemDateTime(DateTime newDateTime)
      {
         // not supported
         return false;
      }

      public bool GetAutomaticDaylightSavingTimeStatus()
      {
         // not supported
         return false;
      }

      public bool SetAutomaticDaylightSavingTimeStatus(bool enabled)
      {
         // not supported
         return false;
      }

      public bool GetTimeZoneInformation(out string standardName, out int utcOffset, out UInt16 standardMonth, out UInt16 standardDayOfWeek, out UInt16 standardDayInMonth, out DateTime standardTimeOfDay, out int standardLocalOffset, out UInt16 daylightMonth, out UInt16 daylightDayOfWeek, out UInt16 daylightDayInMonth, out DateTime daylightTimeOfDay, out int daylightLocalOffset)
      {
         // not supported
         standardName = null;
         utcOffset = 0;
         standardMonth = 0;
         standardDayOfWeek = 0;
         standardDayInMonth = 0;
         // new DateTime() is DateTime.MinValue, which stands for "no transition time" in both out
         // values.
         standardTimeOfDay = new DateTime();
         standardLocalOffset = 0;
         daylightMonth = 0;
         daylightDayOfWeek = 0;
         daylightDayInMonth = 0;
         daylightTimeOfDay = new DateTime();
         daylightLocalOffset = 0;
         return false;
      }

      public bool SetTimeZoneInformation(string standardName, int utcOffset, UInt16 standardMonth, UInt16 standardDayOfWeek, UInt16 standardDayInMonth, DateTime standardTimeOfDay, int standardLocalOffset, UInt16 daylightMonth, UInt16 daylightDayOfWeek, UInt16 daylightDayInMonth, DateTime daylightTimeOfDay, int daylightLocalOffset)
      {
         // not supported
         return false;
      }

      public string GetSNTPServer()
      {
         // not supported
         return null;
      }

      public bool SetSNTPServer(string server)
      {
         // not supported
         return false;
      }

      public bool SynchronizeDateTimeNow()
      {
         // not supported
         return false;
      }

      public bool GetTelnetServerState()
      {
         // not supported
         return false;
      }

      public bool SetTelnetServerState(bool active)
      {
         // not supported
         return false;
      }

      #endregion

      #region ISystemConfigurationService Members

      /// <summary>
      /// Returns the raw bytes of the first *.exe.config file in the server directory. If no file
      /// matches, the index throws before the try, so that error reaches the caller instead of
      /// becoming null.
      /// </summary>
      public byte[] GetServerApplicationConfigurationFile()
      {
         string filePath = Directory.GetFiles(m_Core.HomeAutomationServerDirectory, "*.exe.config")[0];
         FileStream fs = null;
         try
         {
            // FileShare.ReadWrite lets the file be opened while the running application or another
            // handle still has it open.
            fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            byte[] fileContent = new byte[fs.Length];
            // A single Read call fills a buffer sized to the file length. Any read failure is
            // logged and turns into a null result.
            fs.Read(fileContent, 0, fileContent.Length);
            return fileContent;
         }
         catch (Exception e)
         {
            logger.Error("Unable to read application configuration file in order to send it to configuration tool", e);
            return null;
         }
         finally
         {
            if (fs != null)
               fs.Close();
         }
      }

      /// <summary>
      /// Overwrites the first *.exe.config file in the server directory with the given bytes. It
      /// returns true on success and false after logging any failure.
      /// </summary>
      public bool SetServerApplicationConfigurationFile(byte[] fileContent)
      {
         string filePath = Directory.GetFiles(m_Core.HomeAutomationServerDirectory, "*.exe.config")[0];
         FileStream fs = null;
         try
         {
            FileInfo fileInfo = new FileInfo(filePath);
            // The read-only flag is cleared first, because opening a read-only file with
            // FileMode.Create would throw UnauthorizedAccessException.
            fileInfo.Attributes = fileInfo.Attributes & ~(FileAttributes.ReadOnly);
            // FileMode.Create truncates an existing file as soon as it opens, so a failure in
            // Write leaves the file shorter than before.
            fs = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            fs.Write(fileContent, 0, fileContent.Length);
            return true;
         }
         catch (Exception e)
         {
            logger.Error("Unable to write application configuration file coming from the configuration tool", e);
            Console.WriteLine("Unable to write application configuration file coming from the configuration tool: " + e.Message);
            return false;
         }
         finally
         {
            if (fs != null)
               fs.Close();
         }
      }

      /// <summary>
      /// Gathers serial number, IP address and MAC address from Platform into a new SystemInfoData.
      /// </summary>
      public SystemInfoData GetSystemInfo()
      {
         SystemInfoData systemInfoData = new SystemInfoData();
         systemInfoData.SerialNumber = Platform.SerialNumber;
         systemInfoData.IPAddress = Platform.IP.ToString();

         byte[] macBinary = Platform.MACAddress;
         if (macBinary != null)
         {
            for (int i = 0; i < macBinary.Length; i++)
            {
               // Each byte becomes two uppercase hex digits followed by a colon. For example,
               // bytes 0x00, 0x1A, 0xFF build "00:1A:FF:", and the trim below turns that into
               // "00:1A:FF".
               systemInfoData.MACAddress += macBinary[i].ToString("X2") + ":";
            }
            // The null check covers an empty MAC array, where the loop never assigns the string.
            if (systemInfoData.MACAddress != null) systemInfoData.MACAddress = systemInfoData.MACAddress.TrimEnd(':');
         }

         return systemInfoData;
      }

      /// <summary>
      /// The platform flag is stored before the connection work starts, so it reflects the request
      /// even while the asynchronous connect or disconnect is still running.
      /// </summary>
      public void SetVpnConnectionState(bool state)
      {
         Platform.IsVPNActivated = state;
         // Start or stop VPN if needed
         if (state)
         {
            m_Core.ConnectVPNAsync( "Connecting VPN from configuration tool request");
         }
         else
         {
            m_Core.DisconnectVPNAsync( "Disconnecting VPN from configuration tool request", true);            
         }
      }

      /// <summary>
      /// Returns the DNS host name of the local machine, or null after logging if the lookup
      /// throws.
      /// </summary>
      public string GetHostName()
      {
         try
         {
            return Dns.GetHostName();
         }
         catch (Exception e)
         {
            logger.Error(e.Message, e);
            return null;
         }
      }

      private static readonly String BACKUP_EXTENSION = ".ddb";
      private static readonly String METADATA_EXTENSION = ".mddb";
      /// <summary>
      /// The import and export time limit is three minutes.
      /// </summary>
      private static readonly TimeSpan m_maxImportExportDuration = new TimeSpan(0, 3, 0);
      private static readonly String CAMERA_PRESETS = "CameraPresets";

      /// <summary>
      /// 1048576 bytes = 1 MiB.
      /// </summary>
      private static readonly Int32 m_maxHeaderLength = 1048576;
      /// <summary>
      /// The resource size limit is the same 1 MiB as the header limit.
      /// </summary>
      private static readonly Int32 m_maxResourceSize = 1048576;

      /// <summary>
      /// This path is computed during static initialization from the data layer's directory and
      /// database name plus ".mddb". For example, directory "Db" and name "home" give
      /// "Db\home.mddb" on Windows. DALAccessor must therefore be usable before the class is first
      /// touched, or the type initializer fails.
      /// </summary>
      private static readonly string m_currentMetadataFilePath =
       Path.Combine(DALAccessor.Instance.DataLayer.DatabaseDirectory,
                     DALAccessor.Instance.DataLayer.DatabaseName + METADATA_EXTENSION);

      /// <summary>
      /// The operation timeout is 90 seconds, which is shorter than the three-minute import and
      /// export limit above.
      /// </summary>
      private static TimeSpan OPERATION_TIMEOUT = TimeSpan.FromSeconds(90d);
      /// <summary>
      /// The folder names start and end with backslashes, so they are meant to be appended by
      /// string concatenation rather than Path.Combine.
      /// </summary>
      private static string RESTOREFOLDER = "\\Data\\Restore\\";
      private static string BACKUPFOLDER = "\\Data\\Backup\\";
      private static string AUTOFOLDER = "\\Auto\\";
      private static string ARCHIVENAME = "domovea.ddb";
      /// <summary>
      /// Sets the limit 5 on manual archives, which are named with the USERBACKUP prefix below.
      /// </summary>
      private static int MAXMANUALARCHIVE = 5;
      private static string MANUALARCHIVENAME = "USERBACKUP";
      /// <summary>
      /// 10485760 bytes is 10 MiB, the size cap for a portal archive.
      /// </summary>
      private static int PORTAL_ARCHIVE_MAX_SIZE = 10485760;

      private static readonly ILog loggerHistory = LogManager.GetLogger("Server.Core.Configuration.History");
      private static readonly ILog loggerHouse = LogManager.GetLogger("Server.Core.Configuration.House");
      private static readonly ILog loggerKnx = LogManager.GetLogger("Server.Core.Configuration.KnxDevices");
      private static readonly ILog loggerMonitoring = LogManager.GetLogger("Server.Core.Configuration.Monitoring");
      private static readonly ILog loggerNotification = LogManager.GetLogger("Server.Core.Configuration.Notification");
      private static readonly ILog loggerProfile = LogManager.GetLogger("Server.Core.Configuration.Profile");
      private static readonly ILog loggerResource = LogManager.GetLogger("Server.Core.Configuration.Resource");
      private static readonly ILog loggerScheduling = LogManager.GetLogger("Server.Core.Configuration.Scheduling");
      private static readonly ILog loggerSequence = LogManager.GetLogger("Server.Core.Configuration.Sequence");
      private static readonly ILog loggerSettings = LogManager.GetLogger("Server.Core.Configuration.Settings");
      /// <summary>
      /// This is the category every camera method above uses for its error logging.
      /// </summary>
      private static readonly ILog loggerVideoCamera = LogManager.GetLogger("Server.Core.Configuration.VideoCamera");
      #endregion
   }
}
