/*
 * Serves the video-camera calls of contract versions V2, V3 and V4 by forwarding each one to the
 * device engine's home server, cast to IVideoCamerasConfigurationService. Every method follows the
 * same pattern. It creates an empty response contract, locks m_DeviceEngine around the server
 * call, and stores the result. It then marks the response OK, or, if anything throws, logs the
 * exception and turns it into an error contract. Older versions reuse the newest server calls. The
 * V2 and V3 add calls fill the SIP doorphone, DTMF and URL arguments with fixed placeholder
 * values, and the V3 methods wrap cameras between CameraBOV3 and CameraBOV4.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using log4net;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3,
                                                IContainerServiceContractV2, IContainerServiceContract, IETSInstallationServiceContract,
                                                IMeasuringServiceContractV3,
                                                IMeasuringServiceContractV2, IMeasuringServiceContract,
                                                IEasyServiceContract, IDatabaseServiceContractV2, IDatabaseServiceContract,
                                                IHouseStatusServiceContract, IKnxDevicesServiceContract, INotificationServiceContract,
                                                IProfileServiceContractV9, IProfileServiceContractV8, IProfileServiceContractV7, IProfileServiceContractV6, IProfileServiceContractV5, IProfileServiceContractV4, IProfileServiceContractV3, IProfileServiceContractV2, IProfileServiceContract, IResourceServiceContract,
                                                ISequenceServiceContract,
                                                ISettingsServiceContractV5, ISettingsServiceContractV4, ISettingsServiceContractV3, ISettingsServiceContractV2, ISettingsServiceContract,
                                                ISystemServiceContractV3, IExtendedSystemServiceContract, ISystemServiceContract,
                                                IVideoCamerasServiceContractV4, IVideoCamerasServiceContractV3, IVideoCamerasServiceContractV2, IVideoCamerasServiceContract
    {
        #region Methods

        #region IVideoCamerasServiceContractV2 Members

        // One logger is shared by every instance and every method in this class. Each error entry
        // is prefixed with "HomeServerConfiguration." and the method name, so log lines show which
        // contract call failed.
        private static readonly ILog logger = LogManager.GetLogger("Common.CommunicationLayer.Socket");

        // Adds a camera for V2 clients through the same server overload the V4 add uses. The V2
        // signature ends at description, so the remaining arguments are fixed. For example, a V2
        // call for a camera named "Door" reaches the server with isSipDoorphone false,
        // sipConfigurationVersion Guid.Empty, an empty call list, and -1 for the doorphone number,
        // DTMF mode, door and light. The still-image and video URLs are empty.
        public CameraDataContractV2 VideoCameraAddDeviceV2(String name, String icon, String cameraModelID, String urn, List<Int32> groupID,
                                                           String addressIP, Int32 port, String login, String password, Boolean authenticate, String description)
        {
            // The response is created before the try block so a contract is returned on both
            // paths. When the server call throws, Camera keeps whatever default the contract gives
            // it, and only Error is filled in.
            CameraDataContractV2 response = new CameraDataContractV2();
            try
            {
                // Locking the engine instance serializes this call with every other method here
                // and with any other code that locks the same object. Without it, two socket
                // clients could change the camera configuration at the same time.
                lock (m_DeviceEngine)
                {
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(name, icon, cameraModelID, urn, groupID,
                                                         addressIP, port, login, password, authenticate, description, false, Guid.Empty, String.Empty, -1, -1, -1, -1, String.Empty, String.Empty);
                    // This line runs only if the server call returned without throwing. A failure
                    // skips it, and the catch block sets Error instead, so a client must check
                    // Error before trusting Camera.
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                // The exception is logged before conversion so the full stack trace stays in the
                // log, even though the client receives only the converted error contract.
                logger.Error("HomeServerConfiguration.VideoCameraAddDeviceV2()", ex);
                // Nothing is rethrown, so the caller always gets a response object. A failed cast
                // of HomeServer to the camera service lands here too, as an InvalidCastException.
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        // This is the V2 add that also carries stream settings (resolution, frame rate,
        // compression, rotation, stream, channel) and pan, tilt, zoom, preset and patrol flags
        // with the preset list. Its arguments are forwarded unchanged. The same fixed SIP, DTMF
        // and URL values as the plain V2 add are appended after description.
        public CameraDataContractV2 VideoCameraAddDeviceWithOptionsV2(String name, String icon,
                                                             String cameraModelID, String urn, List<Int32> groupID, String addressIP, Int32 port, String login, String password, Boolean authenticate, String resolutionID, String framerateID, String compressionID, String rotationID, String streamID, Boolean panEnabled, Boolean tiltEnabled, Boolean zoomEnabled, Boolean presetEnabled, Boolean patrolEnabled, string patrolSpeed, String channelID, List<CameraPresetBO> presets, String description)
        {
            CameraDataContractV2 response = new CameraDataContractV2();
            try
            {
                lock (m_DeviceEngine)
                {
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(name, icon, cameraModelID, urn, groupID,
                                                         addressIP, port, login, password, authenticate, resolutionID, framerateID, compressionID, rotationID, streamID, panEnabled, tiltEnabled, zoomEnabled, presetEnabled, patrolEnabled, patrolSpeed, channelID, presets, description, false, Guid.Empty, String.Empty, -1, -1, -1, -1, String.Empty, String.Empty);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraAddDeviceWithOptionsV2()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        #endregion

        #region IVideoCamerasServiceContractV3 Members

        public CamerasDataContractV3 VideoCameraGetDevicesV3()
        {
            CamerasDataContractV3 response = new CamerasDataContractV3();
            try
            {
                lock (m_DeviceEngine)
                {
                    // The server returns cameras in its own shape, and each one is wrapped in a
                    // new CameraBOV3 so V3 clients receive the older contract. ToList runs the
                    // conversion immediately, still inside the lock. An empty server list gives an
                    // empty ListOfCameras. If any conversion throws, ListOfCameras is never
                    // assigned and the catch block reports the error.
                    response.ListOfCameras = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetDevices().Select(cameraV4 => 
                        new CameraBOV3(cameraV4)).ToList();

                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraGetDevicesV3()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV3 VideoCameraGetDeviceByIdV3(int cameraID)
        {
            CameraDataContractV3 response = new CameraDataContractV3();
            try
            {
                lock (m_DeviceEngine)
                {
                    // The server result is assigned straight to the V3 contract's Camera without
                    // an explicit conversion. The outcome for an unknown cameraID depends on the
                    // server: a throw becomes an error contract, and a returned value is passed
                    // through.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetDeviceById(cameraID);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraGetDeviceByIdV3()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV3 VideoCameraDuplicateDeviceV3(CameraBOV3 cameraBO, string name)
        {
            CameraDataContractV3 response = new CameraDataContractV3();
            try
            {
                lock (m_DeviceEngine)
                {
                    // The V3 object from the client is wrapped in a new CameraBOV4 before the
                    // call, because this server call takes a CameraBOV4 and the client sent a
                    // CameraBOV3. The copy's name comes from the name argument, and the server's
                    // returned camera goes back in a V3 contract.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraDuplicateDevice(new CameraBOV4(cameraBO), name);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraDuplicateDeviceV3()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }


        public CameraDataContractV3 VideoCameraSetDeviceV3(CameraBOV3 cameraBO)
        {
            CameraDataContractV3 response = new CameraDataContractV3();
            try
            {
                lock (m_DeviceEngine)
                {
                    // As with duplicate, the incoming CameraBOV3 is wrapped in a CameraBOV4 so the
                    // V3 update can go through the single server update method. The camera the
                    // server returns is placed in the response.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraSetDevice(new CameraBOV4(cameraBO));
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraSetDeviceV3()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV3 VideoCameraAddDefaultDeviceV3(String cameraModelID, String baseName, List<Int32> parentsId)
        {
            CameraDataContractV3 response = new CameraDataContractV3();
            try
            {
                lock (m_DeviceEngine)
                {
                    // This three-argument server overload creates a camera from a model id, a base
                    // name and a list of parent ids. No address, credentials or stream options are
                    // sent here, unlike the other add methods.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(cameraModelID, baseName, parentsId);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraAddDefaultDeviceV3()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV3 VideoCameraAddDeviceV3(String name, String icon, String cameraModelID, String urn, List<Int32> groupID,
                                                           String addressIP, Int32 port, String login, String password, Boolean authenticate, String description)
        {
            CameraDataContractV3 response = new CameraDataContractV3();
            try
            {
                lock (m_DeviceEngine)
                {
                    // Identical in arguments to the V2 add, including the fixed SIP, DTMF and URL
                    // values, but the result is returned in a V3 contract. A change to the default
                    // values should usually be made in both places.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(name, icon, cameraModelID, urn, groupID,
                                                         addressIP, port, login, password, authenticate, description, false, Guid.Empty, String.Empty, -1, -1, -1, -1, String.Empty, String.Empty);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraAddDeviceV3()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV3 VideoCameraAddDeviceWithOptionsV3(String name, String icon,
                                                             String cameraModelID, String urn, List<Int32> groupID, String addressIP, Int32 port, String login, String password, Boolean authenticate, String resolutionID, String framerateID, String compressionID, String rotationID, String streamID, Boolean panEnabled, Boolean tiltEnabled, Boolean zoomEnabled, Boolean presetEnabled, Boolean patrolEnabled, string patrolSpeed, String channelID, List<CameraPresetBO> presets, String description)
        {
            CameraDataContractV3 response = new CameraDataContractV3();
            try
            {
                lock (m_DeviceEngine)
                {
                    // Mirrors the V2 add-with-options call argument for argument, with the same
                    // fixed values appended after description, and returns a V3 contract.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(name, icon, cameraModelID, urn, groupID,
                                                         addressIP, port, login, password, authenticate, resolutionID, framerateID, compressionID, rotationID, streamID, panEnabled, tiltEnabled, zoomEnabled, presetEnabled, patrolEnabled, patrolSpeed, channelID, presets, description, false, Guid.Empty, String.Empty, -1, -1 , -1, -1, String.Empty, String.Empty);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraAddDeviceWithOptionsV3()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        #endregion

        #region IVideoCamerasServiceContractV4 Members

        public CamerasDataContractV4 VideoCameraGetDevicesV4()
        {
            CamerasDataContractV4 response = new CamerasDataContractV4();
            try
            {
                lock (m_DeviceEngine)
                {
                    // V4 is the version the server speaks, so the camera list is assigned directly
                    // with no per-item wrapping, unlike VideoCameraGetDevicesV3.
                    response.ListOfCameras = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetDevices();

                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraGetDevicesV4()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV4 VideoCameraGetDeviceByIdV4(int cameraID)
        {
            CameraDataContractV4 response = new CameraDataContractV4();
            try
            {
                lock (m_DeviceEngine)
                {
                    // Same server lookup as the V3 variant, returned in the V4 contract. The
                    // behaviour for a missing id is again whatever the server does.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetDeviceById(cameraID);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraGetDeviceByIdV4()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV4 VideoCameraDuplicateDeviceV4(CameraBOV4 cameraBO, string name)
        {
            CameraDataContractV4 response = new CameraDataContractV4();
            try
            {
                lock (m_DeviceEngine)
                {
                    // The client's CameraBOV4 is handed to the server as-is, with no wrapping,
                    // together with the name for the duplicate.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraDuplicateDevice(cameraBO, name);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraDuplicateDeviceV4()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV4 VideoCameraSetDeviceV4(CameraBOV4 cameraBO)
        {
            CameraDataContractV4 response = new CameraDataContractV4();
            try
            {
                lock (m_DeviceEngine)
                {
                    // The client's CameraBOV4 is passed directly to the server update. The
                    // response carries the camera the server returns, which the client should read
                    // back rather than assuming its own object was kept.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraSetDevice(cameraBO);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraSetDeviceV4()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV4 VideoCameraAddDefaultDeviceV4(String cameraModelID, String baseName, List<Int32> parentsId)
        {
            CameraDataContractV4 response = new CameraDataContractV4();
            try
            {
                lock (m_DeviceEngine)
                {
                    // Same default-camera creation as VideoCameraAddDefaultDeviceV3, differing
                    // only in the response contract version.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(cameraModelID, baseName, parentsId);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraAddDefaultDeviceV4()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV4 VideoCameraAddDeviceV4(String name, String icon, String cameraModelID, String urn, List<Int32> groupID,
                                                           String addressIP, Int32 port, String login, String password, Boolean authenticate, String description, bool isSipDoorphone, Guid sipConfigurationVersion, String sipCallList, int sipDoorphoneNumber, int dtmfMode, int dtmfDoor, int dtmfLight, String stillImageURL, String videoCameraURL)
        {
            CameraDataContractV4 response = new CameraDataContractV4();
            try
            {
                lock (m_DeviceEngine)
                {
                    // This is the only plain add in this set that forwards the caller's own SIP
                    // doorphone flag, configuration Guid, call list, doorphone number, DTMF mode,
                    // door and light values, and still-image and video URLs. The V2 and V3 adds
                    // send placeholders for these in the same positions.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(name, icon, cameraModelID, urn, groupID,
                                                         addressIP, port, login, password, authenticate, description, isSipDoorphone, sipConfigurationVersion, sipCallList, sipDoorphoneNumber, dtmfMode, dtmfDoor, dtmfLight, stillImageURL, videoCameraURL);
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraAddDeviceV4()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        public CameraDataContractV4 VideoCameraAddDeviceWithOptionsV4(String name, String icon,
                                                             String cameraModelID, String urn, List<Int32> groupID, String addressIP, Int32 port, String login, String password, Boolean authenticate, String resolutionID, String framerateID, String compressionID, String rotationID, String streamID, Boolean panEnabled, Boolean tiltEnabled, Boolean zoomEnabled, Boolean presetEnabled, Boolean patrolEnabled, string patrolSpeed, String channelID, List<CameraPresetBO> presets, String description, bool isSipDoorphone, Guid sipConfigurationVersion, String sipCallList, int sipDoorphoneNumber, int dtmfMode, int dtmfDoor, int dtmfLight, String stillImageURL, String videoCameraURL)
        {
            CameraDataContractV4 response = new CameraDataContractV4();
            try
            {
                lock (m_DeviceEngine)
                {
                    // Forwards every stream, pan, tilt, zoom, preset and patrol option plus the
                    // caller's SIP, DTMF and URL values, in the same order as the V2 and V3 option
                    // calls. Only this version lets a client set the values those versions leave
                    // fixed.
                    response.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(name, icon, cameraModelID, urn, groupID,
                                                         addressIP, port, login, password, authenticate, resolutionID, framerateID, compressionID, rotationID, streamID, panEnabled, tiltEnabled, zoomEnabled, presetEnabled, patrolEnabled, patrolSpeed, channelID, presets, description, isSipDoorphone, sipConfigurationVersion, sipCallList, sipDoorphoneNumber, dtmfMode, dtmfDoor, dtmfLight, stillImageURL, videoCameraURL);
                    // Reached only when the server call succeeds. Together with the catch below,
                    // this keeps the rule every method here follows: exactly one of the OK error
                    // contract or the converted error is placed in the response.
                    response.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
            }
            catch (Exception ex)
            {
                logger.Error("HomeServerConfiguration.VideoCameraAddDeviceWithOptionsV4()", ex);
                response.Error = ExceptionConverter.ExceptionToErrorContract(ex);
            }
            return response;
        }

        #endregion

        #endregion
    }
}
