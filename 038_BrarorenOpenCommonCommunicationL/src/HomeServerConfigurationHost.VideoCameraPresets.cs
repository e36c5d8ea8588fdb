/*
 * Gives socket clients the video camera configuration calls of the home server host. These calls
 * add cameras, test credentials, fetch a test image or video URL, manage presets and move to them,
 * drive pan, tilt and zoom, read the archive size, and run the V2 camera read, duplicate, update
 * and default-add operations. Every method has the same shape: it builds an empty response, locks
 * m_DeviceEngine, casts m_DeviceEngine.HomeServer to IVideoCamerasConfigurationService, forwards
 * the arguments, and marks the response ERROR_OK once the call returns. Any exception, including a
 * failed cast, is logged and turned into an error contract, so clients get a status value instead
 * of a thrown exception.
 */
#region NameSpaces

using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

using Braroren.Open.Common.DataBaseArchive;

using log4net;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;

#endregion

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
   public partial class HomeServerConfigurationHost : ASocketHost
                                              ,IContainerServiceContractV3
                                              ,IContainerServiceContractV2
                                              ,IContainerServiceContract
                                              ,IETSInstallationServiceContract
                                              ,IMeasuringServiceContractV3
                                              ,IMeasuringServiceContractV2
                                              ,IMeasuringServiceContract
                                              ,IEasyServiceContract
                                              ,IDatabaseServiceContractV2
                                              ,IDatabaseServiceContract
                                              ,IDisposable
                                              ,IHouseStatusServiceContract
                                              ,IKnxDevicesServiceContract
                                              ,INotificationServiceContract
                                              ,IProfileServiceContractV9
                                              ,IProfileServiceContractV8
                                              ,IProfileServiceContractV7
                                              ,IProfileServiceContractV6
                                              ,IProfileServiceContractV5
                                              ,IProfileServiceContractV4
                                              ,IProfileServiceContractV3
                                              ,IProfileServiceContractV2
                                              ,IProfileServiceContract
                                              ,IResourceServiceContract
                                              ,ISequenceServiceContract
                                              ,ISettingsServiceContractV5
                                              ,ISettingsServiceContractV4
                                              ,ISettingsServiceContractV3
                                              ,ISettingsServiceContractV2
                                              ,ISettingsServiceContract
                                              ,ISystemServiceContractV3
                                              ,IExtendedSystemServiceContract
                                              ,ISystemServiceContract
                                              ,IVideoCamerasServiceContractV4
                                              ,IVideoCamerasServiceContractV3
                                              ,IVideoCamerasServiceContractV2
                                              ,IVideoCamerasServiceContract
   {
      #region Methods


      #region IVideoCamerasServiceContract Members

      // Adds a camera from a full set of connection, format, PTZ, patrol and preset options and
      // returns it in a CameraDataContract. The caller's arguments go to the engine's long
      // VideoCameraAddDevice overload in the same order. They are followed by a fixed tail of
      // constant values that this entry point always supplies, so those extra settings cannot be
      // chosen through this method. Changing that tail changes every camera created here.
      public CameraDataContract VideoCameraAddDeviceWithOptions(string name, 
                                                                string icon,
                                                                string cameraModelID,
                                                                string urn,
                                                                List<int> groupID,
                                                                string addressIP, 
                                                                int port, 
                                                                string login, 
                                                                string password,
                                                                bool authenticate,
                                                                string resolutionID,
                                                                string framerateID,
                                                                string compressionID,
                                                                string rotationID,
                                                                string streamID,
                                                                bool panEnabled,
                                                                bool tiltEnabled,
                                                                bool zoomEnabled,
                                                                bool presetEnabled,
                                                                bool patrolEnabled,
                                                                string patrolSpeed,
                                                                string channelID,
                                                                List<CameraPresetBO> presets,
                                                                string description)
      {
          // Created before the try so the same object can be returned from the success path and
          // after the catch. On failure its Camera is left as the constructor set it.
          CameraDataContract cameraDataContract = new CameraDataContract();
          // The try wraps the lock as well as the call, so a failure anywhere inside reaches the
          // catch. The lock statement releases m_DeviceEngine before the catch runs.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                 // HomeServer is cast on each call. If it does not implement
                 // IVideoCamerasConfigurationService, the InvalidCastException is handled by the
                 // catch below like any other failure.
                 cameraDataContract.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(name, icon, cameraModelID, urn, groupID, addressIP, port, login, password, authenticate, resolutionID, framerateID, compressionID, rotationID, streamID, panEnabled, tiltEnabled, zoomEnabled, presetEnabled, patrolEnabled, patrolSpeed, channelID, presets, description, false, Guid.Empty, string.Empty, -1, -1, -1, -1, string.Empty, string.Empty);

                 // Set only after VideoCameraAddDevice has returned, so in this method an OK
                 // status is never sent without the camera that call produced.
                 cameraDataContract.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");

             }
          }
          catch (Exception e)
          {
              // The log label reads AddCamera rather than the method name, so search the log for
              // that text when tracing this call.
              logger.Error("HomeServerConfiguration.AddCamera()", e);
              // The exception is reported in the response instead of being rethrown, so one
              // failing request does not end the socket exchange for the client.
              cameraDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          return cameraDataContract;
      }

      // Asks the engine to test a camera's connection and credentials from raw parameters, without
      // a camera ID. Success means only that the engine call returned without an exception,
      // because nothing it returns is read. A failed test has to surface as an exception to reach
      // the client as an error.
      public ErrorDataContract TestCameraAuthentication(string cameraModelID,
                                                        string ip,
                                                        int port,
                                                        bool authentication,
                                                        string login,
                                                        string password)
      {
          // Unlike most methods here, no response object exists before the try. Results are
          // returned directly from the catch or after the try.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).TestCameraAuthentication(cameraModelID,
                                                                                                        ip,
                                                                                                        port,
                                                                                                        authentication,
                                                                                                        login,
                                                                                                        password);
             }
          }
          catch (Exception e)
          {
              // Label matches the method name, unlike several other log calls in this file.
              logger.Error("HomeServerConfiguration.TestCameraAuthentication()", e);
               // The early return from the catch means the OK result below is reached only when
               // the test call did not throw.
               return ExceptionConverter.ExceptionToErrorContract(e);
          }

          // A new OK contract is built on each successful call, not shared between calls.
          return new ErrorDataContract(ErrorCode.ERROR_OK,"OK");
      }

      // Fetches one test image from a camera described only by model, address, credentials and
      // format IDs. No stored camera ID is involved, and the image comes back in a
      // CameraStreamDataContract.
      public CameraStreamDataContract VideoCameraGetCameraImageTest(string cameraModelID,
                                                                    string ip,
                                                                    int port,
                                                                    bool authentication,
                                                                    string login,
                                                                    string password,
                                                                    string resolutionID,
                                                                    string compressionID,
                                                                    string rotationID,
                                                                    string channelID)
      {
          // Returned on both paths. After a failure, Image keeps whatever value the constructor
          // gave it, and Error carries the converted exception.
          CameraStreamDataContract cameraStreamDataContract = new CameraStreamDataContract();
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                 // The value returned by the engine is placed in Image as is. Framerate and stream
                 // IDs are not part of this request, unlike the video URL call below.
                 cameraStreamDataContract.Image = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetCameraImage(cameraModelID,
                                                                                                                                            ip,
                                                                                                                                            port,
                                                                                                                                            authentication,
                                                                                                                                            login,
                                                                                                                                            password,
                                                                                                                                            resolutionID,
                                                                                                                                            compressionID,
                                                                                                                                            rotationID,
                                                                                                                                            channelID);
                 // Only reached when the image call returned, so an OK status comes together with
                 // the engine's image value.
                 cameraStreamDataContract.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under GetCameraImage, not the full method name.
              logger.Error("HomeServerConfiguration.GetCameraImage()", e);
              cameraStreamDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // One return point serves both outcomes; the client must check Error before using Image.
          return cameraStreamDataContract;

      }

      // Builds a camera video URL from the same kind of raw connection parameters as the image
      // test. It also takes framerateID and streamID, and the string is returned in a
      // CameraVideoUrlDataContract.
      public CameraVideoUrlDataContract VideoCameraGetCameraVideoURL(string cameraModelID,
                                                                     string ip,
                                                                     int port,
                                                                     bool authentication,
                                                                     string login,
                                                                     string password,
                                                                     string resolutionID,
                                                                     string framerateID,
                                                                     string compressionID,
                                                                     string rotationID,
                                                                     string streamID,
                                                                     string channelID)
      {
          // On failure VideoUrl stays as the constructor left it, and only Error is set.
          CameraVideoUrlDataContract cameraVideoUrlDataContract = new CameraVideoUrlDataContract();
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                // All twelve arguments are forwarded positionally. Reordering the parameters here
                // without matching the engine's signature would silently swap same-typed string
                // IDs, because every ID is a string.
                cameraVideoUrlDataContract.VideoUrl = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetCameraVideoURL(cameraModelID,
                                                                                                                                                  ip,
                                                                                                                                                  port,
                                                                                                                                                  authentication,
                                                                                                                                                  login,
                                                                                                                                                  password,
                                                                                                                                                  resolutionID,
                                                                                                                                                  framerateID,
                                                                                                                                                  compressionID,
                                                                                                                                                  rotationID,
                                                                                                                                                  streamID,
                                                                                                                                                  channelID);
                // Marks success only after the engine produced the URL.
                cameraVideoUrlDataContract.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under GetCameraVideoURL.
              logger.Error("HomeServerConfiguration.GetCameraVideoURL()", e);
              cameraVideoUrlDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // The caller distinguishes success from failure only through Error.
          return cameraVideoUrlDataContract;

      }

      // Reads the presets of cameraID and returns them as CameraPresetDataContract items rather
      // than the engine's CameraPresetBO objects.
      public CameraPresetListDataContract VideoCameraGetPresetsList(int cameraID)
      {
          // On failure CameraPresetBOList is left as the constructor set it, even though the
          // property name suggests business objects. It holds data contracts once filled.
          CameraPresetListDataContract cameraPresetListDataContract = new CameraPresetListDataContract();
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                // ConvertAll builds a new list of the same length and order. For example, three
                // presets with Order 1, 2 and 3 come back as three contracts in that sequence. If
                // the engine returned null, calling ConvertAll on it throws, and the catch reports
                // the error.
                cameraPresetListDataContract.CameraPresetBOList = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetPresetsList(cameraID).ConvertAll<CameraPresetDataContract>(
                                                                                                                                                          delegate(CameraPresetBO preset)
                                                                                                                                                          {
                                                                                                                                                                // Constructor arguments are positional (ID,
                                                                                                                                                                // CameraID, Order, Name, PreviewImage). The same
                                                                                                                                                                // mapping is written out again in the add and update
                                                                                                                                                                // methods, so a change to the contract's fields
                                                                                                                                                                // needs all three places changed.
                                                                                                                                                                return new CameraPresetDataContract(  preset.ID, 
                                                                                                                                                                                                      preset.CameraID,
                                                                                                                                                                                                      preset.Order,
                                                                                                                                                                                                      preset.Name,
                                                                                                                                                                                                      preset.PreviewImage);
                                                                                                                                                          });

                // Set after the whole list has been converted, so a throw partway through
                // conversion never yields OK.
                cameraPresetListDataContract.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under GetPresetsList.
              logger.Error("HomeServerConfiguration.GetPresetsList()", e);
              // The list is not filled on this path, so clients must not read it when Error is not
              // OK.
              cameraPresetListDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Both a list and a status travel in this single contract.
          return cameraPresetListDataContract;
      }

      // Adds a preset with a name and preview image to cameraID. The response holds the list of
      // presets the engine returns, converted like in VideoCameraGetPresetsList, rather than a
      // single preset.
      public CameraPresetListDataContract VideoCameraAddPreset(int cameraID, string name, byte[] previewImage)
      {
          // Created up front so the catch can attach an error to the same object.
          CameraPresetListDataContract cameraPresetListDataContract = new CameraPresetListDataContract();
          // Add and conversion run inside one try, so a failure in either gives an error response.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                // The engine's add call returns a list, which is converted element by element in
                // its original order.
                cameraPresetListDataContract.CameraPresetBOList = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddPreset(cameraID, name, previewImage).ConvertAll<CameraPresetDataContract>(
                                                                                                                                                          delegate(CameraPresetBO preset)
                                                                                                                                                          {
                                                                                                                                                                // Same five-field mapping as in
                                                                                                                                                                // VideoCameraGetPresetsList; keep them aligned.
                                                                                                                                                                return new CameraPresetDataContract(  preset.ID, 
                                                                                                                                                                                                      preset.CameraID,
                                                                                                                                                                                                      preset.Order,
                                                                                                                                                                                                      preset.Name,
                                                                                                                                                                                                      preset.PreviewImage);
                                                                                                                                                          });

                // Reached only if both the add and the conversion completed.
                cameraPresetListDataContract.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under AddPreset.
              logger.Error("HomeServerConfiguration.AddPreset()", e);
              // If the engine threw after storing the preset, the client still sees only the error
              // and no list.
              cameraPresetListDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Returns the list and status together.
          return cameraPresetListDataContract;
      }

      // Updates a preset identified by presetID, changing its name, preview image and order. Like
      // the add call, it returns the list of presets the engine hands back.
      public CameraPresetListDataContract VideoCameraUpdatePreset(int presetID, string name, byte[] previewImage, int order)
      {
          // On failure the list field is left as constructed.
          CameraPresetListDataContract cameraPresetListDataContract = new CameraPresetListDataContract();
          // Same try-and-lock shape as the other preset calls, serialised on m_DeviceEngine.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                // The call is addressed by presetID alone, with no camera ID. The list it returns
                // is converted in place.
                cameraPresetListDataContract.CameraPresetBOList = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraUpdatePreset(presetID, name, previewImage, order).ConvertAll<CameraPresetDataContract>(
                                                                                                                                                          delegate(CameraPresetBO preset)
                                                                                                                                                          {
                                                                                                                                                                // Field mapping identical to the other two preset
                                                                                                                                                                // list conversions.
                                                                                                                                                                return new CameraPresetDataContract(  preset.ID, 
                                                                                                                                                                                                      preset.CameraID,
                                                                                                                                                                                                      preset.Order,
                                                                                                                                                                                                      preset.Name,
                                                                                                                                                                                                      preset.PreviewImage);
                                                                                                                                                          });

                // OK only after the update and the conversion both succeeded.
                cameraPresetListDataContract.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under UpdatePreset.
              logger.Error("HomeServerConfiguration.UpdatePreset()", e);
              // The converted exception replaces any status the contract had.
              cameraPresetListDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // The client reads the list only when Error is OK.
          return cameraPresetListDataContract;
      }

      // Deletes the preset presetID and returns only a status. A client that needs the remaining
      // presets has to call VideoCameraGetPresetsList afterwards.
      public ErrorDataContract VideoCameraDeletePreset(int presetID)
      {
          // This initial value is always replaced, either by the OK contract or by the converted
          // exception, so it never reaches the caller.
          ErrorDataContract errorDataContract = new ErrorDataContract();

          // The lock is held only for the engine call and building the OK result.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraDeletePreset(presetID);

                // Reached only if VideoCameraDeletePreset returned normally.
                errorDataContract = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under DeletePreset.
              logger.Error("HomeServerConfiguration.DeletePreset()", e);
              // Assigns the converted exception as the whole response.
              errorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Single exit for both outcomes.
          return errorDataContract;
      }

      // Sends the camera to a stored preset by presetID alone, as the engine's
      // VideoCameraGotoPreset expects. Only a status is returned.
      public ErrorDataContract VideoCameraGotoPreset(int presetID)
      {
          // Overwritten on both paths before it is returned.
          ErrorDataContract errorDataContract = new ErrorDataContract();

          // Serialised with the other camera calls through the shared lock, so a goto cannot run
          // at the same time as a preset edit made through these methods.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGotoPreset(presetID);

                // OK means the engine accepted the request without throwing.
                errorDataContract = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under GotoPreset.
              logger.Error("HomeServerConfiguration.GotoPreset()", e);
              // Error details come from ExceptionConverter, not from the engine's return value.
              errorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Returns status only.
          return errorDataContract;
      }

      // Sends one PanTiltZoomAction to cameraID through the engine and returns only a status. Each
      // call carries a single action value.
      public ErrorDataContract VideoCameraMove(int cameraID, PanTiltZoomAction action)
      {
          // Replaced on both paths before the return.
          ErrorDataContract errorDataContract = new ErrorDataContract();

          // Holding the lock makes concurrent move and zoom requests from configurator clients run
          // one after another.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                 ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraMove(cameraID, action);

                 // Set after the engine's move call returned.
                 errorDataContract = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under Move.
              logger.Error("HomeServerConfiguration.Move()", e);
              // The failure is returned as a status instead of propagating.
              errorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Returns status only.
          return errorDataContract;
      }

      // Like VideoCameraMove, but takes a ZoomAction and calls the engine's separate
      // VideoCameraZoom entry.
      public ErrorDataContract VideoCameraZoom(int cameraID, ZoomAction action)
      {
          // Replaced on both paths before the return.
          ErrorDataContract errorDataContract = new ErrorDataContract();

          // Same serialisation on m_DeviceEngine as the move call.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraZoom(cameraID, action);

                // OK after the zoom call returned.
                errorDataContract = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under Zoom.
              logger.Error("HomeServerConfiguration.Zoom()", e);
              // The converted exception becomes the whole response.
              errorDataContract = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Returns status only.
          return errorDataContract;
      }

      // Reads the cameras' archive size from the engine and returns it in an IntegerDataContract's
      // lowercase integer field.
      public IntegerDataContract GetCamerasArchivesSize()
      {
          // On failure integer keeps the constructor's value, so Error must be checked before
          // trusting it.
          IntegerDataContract integerDataContract = new IntegerDataContract();

          // The read is made under the same lock as the writes above, so it is not interleaved
          // with them.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                // The engine's value is stored without any scaling or conversion.
                integerDataContract.integer = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).GetCamerasArchivesSize();

                // Marked OK only after the value was read.
                integerDataContract.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // The label matches the method name.
              logger.Error("HomeServerConfiguration.GetCamerasArchivesSize()", e);
              // The error replaces the status, and integer stays unset.
              integerDataContract.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // The value and status are returned together.
          return integerDataContract;
      }

      #endregion



      #region IVideoCamerasServiceContractV2 Members


      // Lists every camera for V2 clients, wrapping each engine camera in a new CameraBOV2.
      public CamerasDataContractV2 VideoCameraGetDevicesV2()
      {
          // Its ListOfCameras is filled only on success.
          CamerasDataContractV2 camerasDataContractV2 = new CamerasDataContractV2();
          // Both the retrieval and the per-camera conversion are inside the try, so a failing
          // constructor produces an error response.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                    // ToList forces the Select to run while the lock is still held. Without it,
                    // the conversion would be deferred until the list was enumerated after the
                    // lock was released.
                    camerasDataContractV2.ListOfCameras = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetDevices().Select(cameraV3 => new CameraBOV2(cameraV3)).ToList();
                 
                    // Set after all cameras were converted.
                    camerasDataContractV2.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // The label matches the method name.
              logger.Error("HomeServerConfiguration.VideoCameraGetDevicesV2()", e);
              // If any single camera fails to convert, the whole list is dropped and only the
              // error is returned.
              camerasDataContractV2.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Returns the list and status together.
          return camerasDataContractV2;
      }

      // Returns one camera by cameraID to a V2 client.
      public CameraDataContractV2 VideoCameraGetDeviceByIdV2(int cameraID)
      {
          // Camera stays as constructed on failure.
          CameraDataContractV2 cameraDataContractV2 = new CameraDataContractV2();
          // Same lock-and-catch shape as the other V2 calls.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                 // The engine's result is assigned as returned, without the CameraBOV2 wrapping
                 // used by the list, duplicate and set calls.
                 cameraDataContractV2.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraGetDeviceById(cameraID);

                 // OK after the lookup returned.
                 cameraDataContractV2.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under the method name.
              logger.Error("HomeServerConfiguration.VideoCameraGetDeviceByIdV2()", e);
              // Failures of the lookup, such as an exception thrown by the engine for the given
              // cameraID, come back as this error.
              cameraDataContractV2.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Returns the camera and status together.
          return cameraDataContractV2;
      }

      // Duplicates a camera under a new name for V2 clients. The incoming CameraBOV2 is wrapped in
      // a CameraBOV4 for the engine, and the engine's result is wrapped back into a CameraBOV2.
      public CameraDataContractV2 VideoCameraDuplicateDeviceV2(CameraBOV2 cameraBO, string name)
      {
          // Camera stays as constructed if any step fails.
          CameraDataContractV2 cameraDataContractV2 = new CameraDataContractV2();
          // Both conversions and the engine call share one try, so an error in any of them
          // produces the same error response.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                // Conversion order: CameraBOV2 to CameraBOV4, then the engine's
                // VideoCameraDuplicateDevice with name, then the result to CameraBOV2.
                cameraDataContractV2.Camera = new CameraBOV2(((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraDuplicateDevice(new CameraBOV4(cameraBO), name));

                // Reached only after the returned camera was converted.
                cameraDataContractV2.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under the method name.
              logger.Error("HomeServerConfiguration.VideoCameraDuplicateDeviceV2()", e);
              // The converted exception is returned in place of a camera.
              cameraDataContractV2.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Returns the camera and status together.
          return cameraDataContractV2;
      }

      // Saves changes to a camera for V2 clients, using the same wrapping as the duplicate call:
      // CameraBOV2 to CameraBOV4 going in, CameraBOV2 coming back.
      public CameraDataContractV2 VideoCameraSetDeviceV2(CameraBOV2 cameraBO)
      {
          // Camera stays as constructed on failure.
          CameraDataContractV2 cameraDataContractV2 = new CameraDataContractV2();
          // Serialised with every other camera call on m_DeviceEngine.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                // The client gets the camera as the engine returned it after VideoCameraSetDevice,
                // converted back to CameraBOV2, not the object it sent.
                cameraDataContractV2.Camera = new CameraBOV2(((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraSetDevice(new CameraBOV4(cameraBO)));

                // OK only after the save and the conversion back.
                cameraDataContractV2.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under the method name.
              logger.Error("HomeServerConfiguration.VideoCameraSetDeviceV2()", e);
              // The converted exception is returned in place of a camera.
              cameraDataContractV2.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Returns the camera and status together.
          return cameraDataContractV2;
      }

      // Adds a camera of cameraModelID with a base name under the given parent IDs. It uses the
      // engine's short VideoCameraAddDevice overload, so all other settings come from the engine,
      // not from the caller.
      public CameraDataContractV2 VideoCameraAddDefaultDeviceV2(string cameraModelID, string baseName, List<int> parentsId)
      {
          // Camera stays as constructed on failure.
          CameraDataContractV2 cameraDataContractV2 = new CameraDataContractV2();
          // Same lock-and-catch shape as the other V2 calls.
          try
          {
             //lock for, don't crash the configurator
             lock (m_DeviceEngine)
             {
                // The engine's result is assigned as returned, with no CameraBOV2 wrapping.
                cameraDataContractV2.Camera = ((IVideoCamerasConfigurationService)m_DeviceEngine.HomeServer).VideoCameraAddDevice(cameraModelID, baseName, parentsId);

                // OK after the add call returned.
                cameraDataContractV2.Error = new ErrorDataContract(ErrorCode.ERROR_OK, "OK");
             }
          }
          catch (Exception e)
          {
              // Logged under the method name.
              logger.Error("HomeServerConfiguration.VideoCameraAddDefaultDeviceV2()", e);
              // The converted exception is returned in place of the new camera.
              cameraDataContractV2.Error = ExceptionConverter.ExceptionToErrorContract(e);
          }

          // Returns the camera and status together.
          return cameraDataContractV2;
      }

      #endregion

      #endregion
  }
}
