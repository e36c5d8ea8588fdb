/*
 * Exposes video camera configuration and camera template upload on the socket configuration host
 * by forwarding each request to m_DeviceEngine.HomeServer, cast to
 * IVideoCamerasConfigurationService. Every call holds a lock on m_DeviceEngine while it talks to
 * that service, so these requests run one at a time with each other and with any other code that
 * locks the same engine object. Camera results come back from the service as CameraBOV3 or
 * CameraBOV4 and are copied field by field into a CameraBO inside a CameraDataContract. Exceptions
 * are caught rather than rethrown: most methods log them and convert them with ExceptionConverter
 * into an error contract for the client, while the image fetch only logs and returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.DataBaseArchive;
using log4net;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using System.Xml.Schema;

using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Portal.PortalConnection;

using Braroren.Open.Server.DAL.DALExceptions;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    /// <summary>
    /// Define HomeServerConfiguration methods.
    /// </summary>

    public partial class HomeServerConfigurationHost : ASocketHost,
                                      IContainerServiceContractV3,
                                      IContainerServiceContractV2,
                                      IContainerServiceContract,
                                      IETSInstallationServiceContract,
                                      IMeasuringServiceContractV3,
                                      IMeasuringServiceContractV2,
                                      IMeasuringServiceContract,
                                      IEasyServiceContract,
                                      IDatabaseServiceContractV2,
                                      IDatabaseServiceContract,
                                      IDisposable,
                                      IHouseStatusServiceContract,
                                      IKnxDevicesServiceContract,
                                      INotificationServiceContract,
                                      IProfileServiceContractV9,
                                      IProfileServiceContractV8,
                                      IProfileServiceContractV7,
                                      IProfileServiceContractV6,
                                      IProfileServiceContractV5,
                                      IProfileServiceContractV4,
                                      IProfileServiceContractV3,
                                      IProfileServiceContractV2,
                                      IProfileServiceContract,
                                      IResourceServiceContract,
                                      ISequenceServiceContract,
                                      ISettingsServiceContractV5,
                                      ISettingsServiceContractV4,
                                      ISettingsServiceContractV3,
                                      ISettingsServiceContractV2,
                                      ISettingsServiceContract,
                                      ISystemServiceContractV3,
                                      IExtendedSystemServiceContract,
                                      ISystemServiceContract,
                                      IVideoCamerasServiceContractV4,
                                      IVideoCamerasServiceContractV3,
                                      IVideoCamerasServiceContractV2,
                                      IVideoCamerasServiceContract
    {
        #region Videocamera methods

        // Wraps the incoming CameraBO in a new CameraBOV4 and asks the service to duplicate it
        // under the given name. The copy the service returns is mapped back to a CameraBO. If the
        // service returns null, Camera stays unset but Error still reports NoError, so callers
        // must check Camera as well as Error.
        public CameraDataContract VideoCameraDuplicateDevice(CameraBO cameraBO, string name)
        {
            CameraDataContract cameraDataContract = new CameraDataContract();
            try
            {
                Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBOV3 cameraBOResult;
                // The cast below runs under the lock too. If HomeServer does not implement
                // IVideoCamerasConfigurationService, the cast throws InvalidCastException, and the
                // catch block turns it into an error contract like any other failure.
                lock (m_DeviceEngine)
                {
                    cameraBOResult = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraDuplicateDevice(new CameraBOV4(cameraBO), name);
                    if (cameraBOResult != null)
                    {
                        // Only the properties passed to this constructor, plus BaseType below,
                        // reach the client. A property added to the service result but not listed
                        // here is silently dropped from the response.
                        cameraDataContract.Camera = new CameraBO(cameraBOResult.ID, cameraBOResult.Name, cameraBOResult.Icon, cameraBOResult.Urn,
                                                                  cameraBOResult.AddressIP, cameraBOResult.Port, cameraBOResult.Login, cameraBOResult.Password,
                                                                  cameraBOResult.Authenticate, cameraBOResult.CameraModelID, cameraBOResult.ListParentID,
                                                                  cameraBOResult.PublicationScope, cameraBOResult.PanEnabled, cameraBOResult.TiltEnabled, cameraBOResult.ZoomEnabled, cameraBOResult.PresetNumber,
                                                                  cameraBOResult.PresetEnabled, cameraBOResult.PatrolEnabled, cameraBOResult.PatrolSpeed,
                                                                  cameraBOResult.Resolution, cameraBOResult.Framerate, cameraBOResult.Compression,
                                                                  cameraBOResult.Rotation, cameraBOResult.Stream, cameraBOResult.Presets, cameraBOResult.Channel,
                                                                  cameraBOResult.StillImageURL, cameraBOResult.VideoURL, cameraBOResult.Archives, cameraBOResult.Description);
                        // BaseType is not a constructor argument, so it must be copied after
                        // construction or the returned camera would keep the constructor's value.
                        cameraDataContract.Camera.BaseType = cameraBOResult.BaseType;
                    }
                    // This is set whether or not a camera came back, because it sits after the
                    // null check rather than inside it.
                    cameraDataContract.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("HomeServerConfiguration.VideoCameraDuplicateDevice()", e);
                // The catch replaces Error. Camera is left as it was when the exception occurred,
                // which is normally unset, because the failing call comes before the assignment.
                cameraDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return cameraDataContract;
        }

        // Saves the camera by converting it to CameraBOV4 for the service and returns the stored
        // version as the service reports it. Any normalisation the service applies is therefore
        // visible to the caller in the returned Camera.
        public CameraDataContract VideoCameraSetDevice(CameraBO cameraBO)
        {
            CameraDataContract cameraDataContract = new CameraDataContract();
            try
            {
                Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBOV4 cameraBOResult;
                lock (m_DeviceEngine)
                {
                    cameraBOResult = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraSetDevice(new CameraBOV4(cameraBO));
                    if (cameraBOResult != null)
                    {
                        cameraDataContract.Camera = new CameraBO(cameraBOResult.ID, cameraBOResult.Name, cameraBOResult.Icon, cameraBOResult.Urn,
                                                                 cameraBOResult.AddressIP, cameraBOResult.Port, cameraBOResult.Login, cameraBOResult.Password,
                                                                 cameraBOResult.Authenticate, cameraBOResult.CameraModelID, cameraBOResult.ListParentID,
                                                                 cameraBOResult.PublicationScope, cameraBOResult.PanEnabled, cameraBOResult.TiltEnabled, cameraBOResult.ZoomEnabled, cameraBOResult.PresetNumber,
                                                                 cameraBOResult.PresetEnabled, cameraBOResult.PatrolEnabled, cameraBOResult.PatrolSpeed,
                                                                 cameraBOResult.Resolution, cameraBOResult.Framerate, cameraBOResult.Compression,
                                                                 cameraBOResult.Rotation, cameraBOResult.Stream, cameraBOResult.Presets, cameraBOResult.Channel,
                                                                 cameraBOResult.StillImageURL, cameraBOResult.VideoURL, cameraBOResult.Archives, cameraBOResult.Description);
                        cameraDataContract.Camera.BaseType = cameraBOResult.BaseType;
                    }
                    cameraDataContract.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("HomeServerConfiguration.VideoCameraSetDevice()", e);
                cameraDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return cameraDataContract;
        }

        // Creates a camera from a model ID, a base name and a list of parent IDs only, using the
        // service's three-argument VideoCameraAddDevice overload, and returns the created camera
        // mapped to CameraBO. A null result gives NoError with no Camera, the same as the other
        // add and set methods.
        public CameraDataContract VideoCameraAddDefaultDevice(string CameraModelID, string baseName, List<Int32> parentsId)
        {
            CameraDataContract cameraDataContract = new CameraDataContract();
            try
            {
                Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBOV4 cameraBOResult;
                lock (m_DeviceEngine)
                {
                    cameraBOResult = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(CameraModelID, baseName, parentsId);
                    if (cameraBOResult != null)
                    {
                        cameraDataContract.Camera = new CameraBO(cameraBOResult.ID, cameraBOResult.Name, cameraBOResult.Icon, cameraBOResult.Urn,
                                                                 cameraBOResult.AddressIP, cameraBOResult.Port, cameraBOResult.Login, cameraBOResult.Password,
                                                                 cameraBOResult.Authenticate, cameraBOResult.CameraModelID, cameraBOResult.ListParentID,
                                                                 cameraBOResult.PublicationScope, cameraBOResult.PanEnabled, cameraBOResult.TiltEnabled, cameraBOResult.ZoomEnabled, cameraBOResult.PresetNumber,
                                                                 cameraBOResult.PresetEnabled, cameraBOResult.PatrolEnabled, cameraBOResult.PatrolSpeed,
                                                                 cameraBOResult.Resolution, cameraBOResult.Framerate, cameraBOResult.Compression,
                                                                 cameraBOResult.Rotation, cameraBOResult.Stream, cameraBOResult.Presets, cameraBOResult.Channel,
                                                                 cameraBOResult.StillImageURL, cameraBOResult.VideoURL, cameraBOResult.Archives, cameraBOResult.Description);
                        cameraDataContract.Camera.BaseType = cameraBOResult.BaseType;
                    }
                    cameraDataContract.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("HomeServerConfiguration.VideoCameraAddDefaultDevice()", e);
                cameraDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return cameraDataContract;
        }

        public CameraDataContract VideoCameraAddDevice(string name, string icon, string CameraModelID, string urn, List<Int32> groupID, string addressIP, int port, string login, string password, bool authenticate, string description)
        {
            CameraDataContract cameraDataContract = new CameraDataContract();

            try
            {
                Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBOV4 cameraBOResult;
                lock (m_DeviceEngine)
                {
                    // The trailing arguments are always false, Guid.Empty, String.Empty, four -1
                    // values and two String.Empty values. To let clients set any of them, this
                    // signature and every caller of the contract would have to change.
                    cameraBOResult = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(name, icon, CameraModelID, urn, groupID, addressIP, port, login, password, authenticate, description, false, Guid.Empty, String.Empty, -1, -1, -1, -1, String.Empty, String.Empty);
                    if (cameraBOResult != null)
                    {
                        cameraDataContract.Camera = new CameraBO(cameraBOResult.ID, cameraBOResult.Name, cameraBOResult.Icon, cameraBOResult.Urn,
                                                                 cameraBOResult.AddressIP, cameraBOResult.Port, cameraBOResult.Login, cameraBOResult.Password,
                                                                 cameraBOResult.Authenticate, cameraBOResult.CameraModelID, cameraBOResult.ListParentID,
                                                                 cameraBOResult.PublicationScope, cameraBOResult.PanEnabled, cameraBOResult.TiltEnabled, cameraBOResult.ZoomEnabled, cameraBOResult.PresetNumber,
                                                                 cameraBOResult.PresetEnabled, cameraBOResult.PatrolEnabled, cameraBOResult.PatrolSpeed,
                                                                 cameraBOResult.Resolution, cameraBOResult.Framerate, cameraBOResult.Compression,
                                                                 cameraBOResult.Rotation, cameraBOResult.Stream, cameraBOResult.Presets, cameraBOResult.Channel,
                                                                 cameraBOResult.StillImageURL, cameraBOResult.VideoURL, cameraBOResult.Archives, cameraBOResult.Description);
                        cameraDataContract.Camera.BaseType = cameraBOResult.BaseType;
                    }

                    cameraDataContract.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("HomeServerConfiguration.VideoCameraAddDevice()", e);
                cameraDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return cameraDataContract;
        }

        // Removes one camera by ID. The result starts as a parameterless ErrorDataContract and is
        // replaced with NoError only after the service call returns without throwing.
        public ErrorDataContract VideoCameraRemove(int cameraID)
        {
            ErrorDataContract regErrorDataContract = new ErrorDataContract();

            try
            {
                lock (m_DeviceEngine)
                {
                    ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraRemove(cameraID);
                    // This is built inside the lock right after the removal, so a NoError reply
                    // means the service call itself completed.
                    regErrorDataContract = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("HomeServerConfiguration.VideoCameraRemove()", e);
                // On failure the converted exception replaces the default contract, so the client
                // gets the exception's error rather than an empty one.
                regErrorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return regErrorDataContract;
        }


        // Removes several cameras in one locked call. The integer field is whatever count the
        // service returns; the return type and the name integerCameraCount suggest it counts the
        // cameras removed.
        public IntegerDataContract VideoCameraMultiRemove(List<int> camerasID)
        {
            IntegerDataContract integerCameraCount = new IntegerDataContract();
            try
            {
                lock (m_DeviceEngine)
                {
                    // If the service throws, integer is never assigned and keeps the initial value
                    // of a new IntegerDataContract. Clients should read it only when Error reports
                    // NoError.
                    integerCameraCount.integer = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraMultiRemove(camerasID);
                    integerCameraCount.Error = new ErrorDataContract(ErrorCode.NoError, "OK");
                }
            }
            catch (Exception e)
            {
                logger.Error("HomeServerConfiguration.VideoCameraMultiRemove()", e);
                integerCameraCount.Error = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return integerCameraCount;
        }

        // Asks the service to test the camera with the given ID. Unlike the other methods, success
        // does not build an explicit NoError contract: the caller receives the contract as made by
        // the parameterless constructor. Only a thrown exception replaces it with a converted
        // error.
        public ErrorDataContract VideoCameraTestDevice(int cameraID)
        {
            ErrorDataContract regErrorDataContract = new ErrorDataContract();

            try
            {
                lock (m_DeviceEngine)
                {
                    ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraTestDevice(cameraID);
                }
            }
            catch (Exception e)
            {
                logger.Error("HomeServerConfiguration.X10TestDevice()", e);
                // The converted exception is the only way a failed test reaches the client, since
                // the service call returns nothing.
                regErrorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
            }
            return regErrorDataContract;
        }


        // Returns the camera image stream produced by the service for the given ID. The lock
        // covers only obtaining the stream, not reading it, so the caller reads it after the lock
        // has been released.
        public Stream VideoCameraGetCameraImage(int cameraID)
        {
            // This starts as null and stays null when the service throws, so callers must treat
            // null as "no image". No error contract is available on this path to explain why.
            Stream regErrorDataContract = null;
            try
            {
                lock (m_DeviceEngine)
                {
                    regErrorDataContract = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetCameraImage(cameraID);
                }
            }
            catch (Exception e)
            {
                // The failure is logged here and then swallowed. This log entry is the only record
                // of why a null stream was returned.
                logger.Error("HomeServerConfiguration.VideoCameraGetCameraImage()", e);
            }
            return regErrorDataContract;
        }

        #endregion

        #region Templateconfiguration methods

        // Passes the nine camera template dictionaries (manufacturers, templates, models,
        // framerates, resolutions, streams, compressions, rotations and channels) to the service
        // in one locked call, unchanged. The dictionaries are passed by reference, so the caller
        // should not modify them while the upload runs.
        public ErrorDataContract UploadCameraTemplate(Dictionary<String, CameraManufacturer> cameraManufacturers, Dictionary<String, CameraTemplate> cameraTemplates, Dictionary<String, CameraModel> cameraModels, Dictionary<String, CameraFramerateTemplate> cameraFramerateTemplates, Dictionary<String, CameraResolutionTemplate> cameraResolutionFPSTemplates, Dictionary<String, CameraStreamTemplate> cameraStreamTemplates, Dictionary<String, CameraCompressionTemplate> cameraCompressionTemplates, Dictionary<String, CameraRotationTemplate> cameraRotationTemplates, Dictionary<String, CameraChannelTemplate> cameraChannelTemplates)
        {
            try
            {
                // One lock covers the whole upload, so no other call that locks m_DeviceEngine can
                // run in the middle of it.
                lock(m_DeviceEngine)
                {
                    ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).UploadCameraTemplate(cameraManufacturers, cameraTemplates, cameraModels, cameraFramerateTemplates, cameraResolutionFPSTemplates, cameraStreamTemplates, cameraCompressionTemplates, cameraRotationTemplates, cameraChannelTemplates);
                }
                // This is returned only after the lock is released and the upload has returned
                // without throwing.
                return new ErrorDataContract(ErrorCode.NoError, "OK");
            }
            catch (Exception e)
            {
                // Failures here are converted for the client but not written to logger, unlike the
                // camera methods, so nothing about them appears in the log.
                return ExceptionConverter.ExceptionToErrorContract(e);
            }
        }
        #endregion
    }
}
