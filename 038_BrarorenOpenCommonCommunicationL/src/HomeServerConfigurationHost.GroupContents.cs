/*
 * Exposes the group part of the container configuration service over the socket host: each public
 * method forwards to the engine's HomeServer, cast to IContainerConfigurationService, and turns
 * the engine's answer into a wire data contract. They all follow the same pattern: reject
 * non-positive ids, call the engine inside a try block, copy or project the returned data, and set
 * an OK error contract last. Any exception is turned into an ErrorDataContract by
 * ExceptionConverter and logged with a "ContainerManager" tag rather than thrown. The methods
 * share no state beyond m_DeviceEngine and logger, so they can be called in any order.
 */
using log4net;
using Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Socket;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Engine.DeviceEngine;
using ADataContract = Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using System.Collections.Generic;
using System.Linq;
using System;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Server.Portal.PortalConnection;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost
{
    /// <summary>
    /// definition of the HomeServerConfigurationHost class
    /// </summary>
    public partial class HomeServerConfigurationHost : ASocketHost, IContainerServiceContractV3,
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
        #region ContainerManager

        #region Group

        /// <summary>
        /// Remove the groups
        /// </summary>
        /// <param name="groupsID">list of the identifier of the groups</param>
        /// <returns>the number of group deleted</returns>
        public IntegerDataContract RemoveGroups(List<int> groupsID)
        {
            // Built before any check so that an empty id list still returns an object; in that
            // case integer and Error keep whatever the constructor gives them.
            IntegerDataContract result = new IntegerDataContract();
            
            // Count is read before the try block, so a null list raises an exception straight to
            // the caller instead of being converted into an error contract. An empty list skips
            // the engine call entirely.
            if (groupsID.Count > 0)
            {
                try
                {
                    // The engine's return value, which the summary describes as the number of
                    // groups deleted, goes straight into the contract; Error is set to OK only
                    // after this call has returned without throwing.
                    result.integer = ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).RemoveGroups(groupsID);
                    
                    
                    result.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    // When an exception occurs, integer is reset to 0 so a client never reads a
                    // partial count next to an error code.
                    result.Error = ExceptionConverter.ExceptionToErrorContract(exc);
                    result.integer = 0;
                    logger.Error("ContainerManager RemoveGroups", exc);
                }
            }
            return result;
        }


        /// <summary>
        /// set the group information
        /// </summary>
        /// <param name="group">the group to set</param>
        /// <returns>Error</returns>
        public ErrorDataContract SetGroup(GroupBO group)
        {
            // Built before the null check, so a null group returns this default-constructed
            // contract rather than an explicit OK or an error.
            ErrorDataContract result = new ErrorDataContract();
            // A null group never reaches the engine; any other check on the group's content
            // happens inside the engine's SetGroup, and the exception it throws comes back as an
            // error contract.
            if (group != null)
            {
                try
                {
                    ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).SetGroup(group);
                    // The whole variable is replaced rather than having a field changed, since the
                    // return type is the error contract itself.
                    result = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager SetGroup", exc);
                }
            }
            return result;
        }

        #endregion

        #region Shortcut
        /// <summary>
        /// get the shortcuts of the group
        /// </summary>
        /// <param name="id">the group id</param>
        /// <returns>a list of shortcut</returns>
        public ShortcutsDataContract GetGroupShortcuts(int id)
        {
            // Shortcuts is created before the id check, so callers get an empty list rather than
            // an unset one when the id is zero or negative. For example, GetGroupShortcuts(0)
            // returns no shortcuts and never calls the engine.
            ShortcutsDataContract result = new ShortcutsDataContract();
            result.Shortcuts = new List<ShortcutDataContract>();
            if (id > 0)
            {
                try
                {
                    // The alias ADataContract names the engine-side data types, keeping them apart
                    // from the wire types with similar names that this class returns.
                    ADataContract.ShortcutsData shortcutsData = ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).GetGroupShortcuts(id);
                    // Copies six fields one by one from each engine ShortcutData into a new
                    // ShortcutDataContract. Any field added to either type has to be copied here
                    // and in GetShortcuts and AddShortcutToGroup as well. If the enumeration
                    // throws after two items, the result keeps those two shortcuts together with
                    // the converted error.
                    foreach (ADataContract.ShortcutData shortcutData in shortcutsData.Shortcuts)
                    {                        
                        ShortcutDataContract shortcutDC = new ShortcutDataContract();
                        shortcutDC.Description = shortcutData.Description;
                        shortcutDC.IconID = shortcutData.IconID;
                        shortcutDC.ID = shortcutData.ID;
                        shortcutDC.Name = shortcutData.Name;
                        shortcutDC.ParentID = shortcutData.ParentID;
                        shortcutDC.GroupShortcutID = shortcutData.GroupShortcutID;
                        result.Shortcuts.Add(shortcutDC);
                    }
                    
                    
                    // Set only once the loop has finished, so an OK code means every shortcut the
                    // engine returned was copied.
                    result.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    // Shortcuts is not cleared here, so on failure the list may hold the items
                    // copied before the exception.
                    result.Error = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager GetGroupShortcuts", exc);
                }
            }
            return result;
        }

        /// <summary>
        /// get all shortcuts
        /// </summary>
        /// <returns>a list of shortcut</returns>
        public ShortcutsDataContract GetShortcuts()
        {
            // Same mapping as GetGroupShortcuts, but with no id to check, so the engine is called
            // every time.
            ShortcutsDataContract result = new ShortcutsDataContract();
            result.Shortcuts = new List<ShortcutDataContract>();
            try
            {
                // Reads all shortcuts from the engine, with no group filter.
                ADataContract.ShortcutsData shortcutsData = ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).GetShortcuts();
                foreach (ADataContract.ShortcutData shortcutData in shortcutsData.Shortcuts)
                {
                    ShortcutDataContract shortcutDC = new ShortcutDataContract();
                    shortcutDC.Description = shortcutData.Description;
                    shortcutDC.IconID = shortcutData.IconID;
                    shortcutDC.ID = shortcutData.ID;
                    shortcutDC.Name = shortcutData.Name;
                    shortcutDC.ParentID = shortcutData.ParentID;
                    shortcutDC.GroupShortcutID = shortcutData.GroupShortcutID;
                    result.Shortcuts.Add(shortcutDC);
                }
                
                
                result.Error = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (System.Exception exc)
            {
                result.Error = ExceptionConverter.ExceptionToErrorContract(exc);
                logger.Error("ContainerManager GetShortcuts", exc);
            }
            return result;
        }

        /// <summary>
        /// Add the shortcut to the group
        /// </summary>
        /// <param name="id">the group id</param>
        /// <param name="shortcutID">the shortcut id</param>
        /// <returns>the shortcut linked to the group</returns>
        public ShortcutDataContract AddShortcutToGroup(int id, int shortcutID)
        {
            // The caller receives the linked shortcut itself, with Error carried on the same
            // object rather than in a separate wrapper.
            ShortcutDataContract result = new ShortcutDataContract();
            // Both the group id and the shortcut id must be positive. GroupShortcutID, for
            // example, is copied only when both checks pass; otherwise the default-constructed
            // contract is returned without an OK code.
            if (id > 0 && shortcutID > 0)
            {
                try
                {
                    // ShortcutData here is the same engine type referred to elsewhere as
                    // ADataContract.ShortcutData; the namespace is imported both plainly and
                    // through the alias.
                    ShortcutData shortcutData = ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).AddShortcutToGroup(id, shortcutID);
                    result.Description = shortcutData.Description;
                    result.IconID = shortcutData.IconID;
                    result.ID = shortcutData.ID;
                    result.Name = shortcutData.Name;
                    result.ParentID = shortcutData.ParentID;
                    result.GroupShortcutID = shortcutData.GroupShortcutID;
                    
                    result.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result.Error = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager AddShortcutToGroup", exc);
                }
            }
            return result;
        }


        /// <summary>
        /// remove the link group/shortcut
        /// </summary>
        /// <param name="id">the link id</param>
        /// <returns>Error</returns>
        public ErrorDataContract RemoveShortcut(int id)
        {
            // Returns the default-constructed contract when id is zero or negative, without asking
            // the engine.
            ErrorDataContract result = new ErrorDataContract();
            // Only the id given is sent to the engine; whatever the id identifies is resolved by
            // the engine's RemoveShortcut.
            if (id > 0)
            {
                try
                {
                    ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).RemoveShortcut(id);
                    
                    result = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager RemoveShortcut", exc);
                }
            }
            return result;
        }

        #endregion

        #region Sequences

        /// <summary>
        /// get the sequences of the group
        /// </summary>
        /// <param name="id">the group Id</param>
        /// <returns>a list of sequence</returns>
        public SequencesDataContract GetGroupSequences(int id)
        {
            // Sequences is not assigned before the id check, unlike Shortcuts in the shortcut
            // getters, so with an invalid id the list holds only what the constructor sets.
            SequencesDataContract result = new SequencesDataContract();
            //get members
            if (id > 0)
            {
                try
                {
                    // The engine's Sequences list is assigned as is, with no copy into new
                    // per-item objects; no wire-side conversion takes place in this method.
                    result.Sequences = ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).GetGroupSequences(id).Sequences;
                    
                    result.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result.Error = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager GetGroupSequences", exc);
                }
            }
            return result;
        }

        /// <summary>
        /// Add the sequence to the group
        /// </summary>
        /// <param name="id">the group id</param>
        /// <param name="sequenceID">the sequence id</param>
        /// <returns>Error</returns>
        public ErrorDataContract AddSequenceToGroup(int id, int sequenceID)
        {
            // Like the other add and remove methods, this returns an error contract only; success
            // is shown by the OK code, and no data is returned.
            ErrorDataContract result = new ErrorDataContract();
            // Both ids must be positive before the engine is called; for example,
            // AddSequenceToGroup(3, 0) returns the default contract and leaves the group
            // unchanged.
            if (id > 0 && sequenceID > 0)
            {
                try
                {
                    ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).AddSequenceToGroup(id, sequenceID);
                    
                    result = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager AddSequenceToGroup", exc);
                }
            }
            return result;
        }

        /// <summary>
        /// Remove an sequence of group
        /// </summary>
        /// <param name="id">the id of the group</param>
        /// <param name="sequenceID">the sequence id</param>
        /// <returns>Error</returns>
        public ErrorDataContract RemoveSequenceOfGroup(int id, int sequenceID)
        {
            // Uses the same guard and error pattern as AddSequenceToGroup, so the two methods
            // return the same result for ids that fail the checks.
            ErrorDataContract result = new ErrorDataContract();
            
            //remove members
            if (id > 0 && sequenceID > 0)
            {
                try
                {
                    ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).RemoveSequenceOfGroup(id, sequenceID);
                    
                    result = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager RemoveSequenceOfGroup", exc);
                }
            }
            return result;
        }

        #endregion

        #region Device

        /// <summary>
        /// get the devices of the group
        /// </summary>
        /// <param name="id">the group Id</param>
        /// <returns>a list of device</returns>
        public DevicesDataContract GetGroupDevices(int id)
        {
            // ListOfDevices is only assigned inside the guarded branch, so an id of zero or less
            // leaves it as the constructor set it.
            DevicesDataContract result = new DevicesDataContract();
            //get members
            if (id > 0)
            {
                try
                {
                    // Passes the engine's device list through without mapping each item, in the
                    // same way GetGroupSequences passes its sequences through.
                    result.ListOfDevices = ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).GetGroupDevices(id).ListOfDevices;
                    
                    result.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result.Error = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager GetGroupDevices", exc);
                }
            }
            return result;
        }

        /// <summary>
        /// Add the device to the group
        /// </summary>
        /// <param name="id">the group id</param>
        /// <param name="deviceID">the device id</param>
        /// <returns>Error</returns>
        public ErrorDataContract AddDeviceToGroup(int id, int deviceID)
        {
            // The group and device ids are checked only for being positive; whether they exist is
            // left to the engine, and a failure there comes back as a converted error.
            ErrorDataContract result = new ErrorDataContract();
            if (id > 0 && deviceID > 0)
            {
                try
                {
                    ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).AddDeviceToGroup(id, deviceID);
                    
                    result = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager AddDeviceToGroup", exc);
                }
            }
            return result;
        }

        /// <summary>
        /// Remove an device of group
        /// </summary>
        /// <param name="id">the id of the group</param>
        /// <param name="deviceID">the device id</param>
        /// <returns>Error</returns>
        public ErrorDataContract RemoveDeviceOfGroup(int id, int deviceID)
        {
            // Mirrors AddDeviceToGroup: the same positive-id checks, and the same OK or
            // converted-error result.
            ErrorDataContract result = new ErrorDataContract();
            
            //remove members
            if (id > 0 && deviceID > 0)
            {
                try
                {
                    ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).RemoveDeviceOfGroup(id, deviceID);
                    
                    result = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager RemoveDeviceOfGroup", exc);
                }
            }
            return result;
        }

        #endregion

        #region Camera

        /// <summary>
        /// get the cameras of the group
        /// </summary>
        /// <param name="id">the group Id</param>
        /// <returns>a list of camera</returns>
        public CamerasDataContract GetGroupCameras(int id)
        {
            // Returns the oldest camera contract shape; GetGroupCamerasV2 and GetGroupCamerasV3
            // read the same engine data and differ only in the per-camera type they build.
            CamerasDataContract result = new CamerasDataContract();
            //get members
            if (id > 0)
            {
                try
                {
                    // ConvertAll needs ListOfCameras to be a List, and builds one CameraBO per
                    // engine camera through the positional constructor, so the order of the
                    // arguments must match that constructor's parameters. BaseType is not among
                    // those arguments, so it is set afterwards through the object initializer;
                    // leaving it out would leave each camera's BaseType at its default.
                    result.ListOfCameras = ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).GetGroupCameras(id).ListOfCameras.ConvertAll<CameraBO>(cam => new CameraBO(cam.ID, cam.Name, cam.Icon, cam.Urn, cam.AddressIP, cam.Port, cam.Login, cam.Password, cam.Authenticate, cam.CameraModelID, cam.ListParentID, cam.PublicationScope, cam.PanEnabled, cam.TiltEnabled, cam.ZoomEnabled, cam.PresetNumber, cam.PresetEnabled, cam.PatrolEnabled, cam.PatrolSpeed, cam.Resolution, cam.Framerate, cam.Compression, cam.Rotation, cam.Stream, cam.Presets, cam.Channel, cam.StillImageURL, cam.VideoURL, cam.Archives, cam.Description){BaseType = cam.BaseType});
                    
                    // Set after the conversion, so a failure while building any CameraBO yields an
                    // error contract with ListOfCameras not yet assigned.
                    result.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result.Error = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager GetGroupCameras", exc);
                }
            }
            return result;
        }

        /// <summary>
        /// Add the camera to the group
        /// </summary>
        /// <param name="id">the group id</param>
        /// <param name="cameraID">the camera id</param>
        /// <returns>Error</returns>
        public ErrorDataContract AddCameraToGroup(int id, int cameraID)
        {
            // Unlike the generic AddItemsToGroup, this handles only cameras and checks both ids
            // before the engine call.
            ErrorDataContract result = new ErrorDataContract();
            if (id > 0 && cameraID > 0)
            {
                try
                {
                    ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).AddCameraToGroup(id, cameraID);
                    
                    result = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager AddCameraToGroup", exc);
                }
            }
            return result;
        }

        /// <summary>
        /// Remove an camera of group
        /// </summary>
        /// <param name="id">the id of the group</param>
        /// <param name="cameraID">the camera id</param>
        /// <returns>Error</returns>
        public ErrorDataContract RemoveCameraOfGroup(int id, int cameraID)
        {
            // Uses the same guard and error handling as AddCameraToGroup; a non-positive id
            // returns the default contract without changing the group.
            ErrorDataContract result = new ErrorDataContract();
            
            //remove members
            if (id > 0 && cameraID > 0)
            {
                try
                {
                    ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).RemoveCameraOfGroup(id, cameraID);
                    
                    result = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager RemoveCameraOfGroup", exc);
                }
            }
            return result;
        }
        #endregion

        #region Generic

        /// <summary>
        /// Add the items to the group (depending on the objectype)
        /// </summary>
        /// <param name="groupID">the group id</param>
        /// <param name="items">list of the item id depending on the type stored in the key</param>
        /// <returns>Error</returns>
        public ErrorDataContract AddItemsToGroup(int groupID, Dictionary<Common.Enumerations.ObjectType,List<int>>items)
        {
            // There is no check on groupID or items here: zero, negative or null values reach the
            // engine's AddItemsToGroup unchanged, and any exception it throws because of them
            // becomes the returned error contract.
            ErrorDataContract result = new ErrorDataContract();
            
            // The dictionary key picks the object type and its list holds the ids of that type.
            // For example, one entry with a camera key and ids 4 and 7 asks the engine to add two
            // cameras in a single call. How the entries are applied is decided by the engine.
            try
            {
                ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).AddItemsToGroup(groupID,items);
                
                result = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (System.Exception exc)
            {
                result = ExceptionConverter.ExceptionToErrorContract(exc);
                logger.Error("ContainerManager AddItemsToGroup", exc);
            }
            return result;
        }

        /// <summary>
        /// Remove an items of group (depending on the objectype)
        /// </summary>
        /// <param name="groupID">the id of the group</param>
        /// <param name="items">list of the item id depending on the type stored in the key</param>
        /// <returns>Error</returns>
        public ErrorDataContract RemoveItemsOfGroup(int groupID, Dictionary<Common.Enumerations.ObjectType, List<int>> items)
        {
            // Uses the same unchecked pass-through as AddItemsToGroup, so removing a group's
            // members of several types takes one round trip instead of one call per type.
            ErrorDataContract result = new ErrorDataContract();
            
            //remove members
           
            try
            {
                ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).RemoveItemsOfGroup(groupID,items);
                
                result = new ErrorDataContract(ErrorCode.OK, "OK");
            }
            catch (System.Exception exc)
            {
                result = ExceptionConverter.ExceptionToErrorContract(exc);
                logger.Error("ContainerManager RemoveItemsOfGroup", exc);
            }
            return result;
        }
        #endregion


        #region Generic V2
        /// <summary>
        /// get the cameras of the group
        /// </summary>
        /// <param name="id">the group Id</param>
        /// <returns>a list of camera</returns>
        public CamerasDataContractV2 GetGroupCamerasV2(int id)
        {
            // Keeps the same id check and error handling as GetGroupCameras, so V2 clients see the
            // same results for invalid ids.
            CamerasDataContractV2 result = new CamerasDataContractV2();
            //get members
            if (id > 0)
            {
                try
                {
                    // Reads the same engine camera list as GetGroupCameras and builds one
                    // CameraBOV2 per camera from its constructor; Select followed by ToList keeps
                    // the engine's order.
                    result.ListOfCameras = ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).GetGroupCameras(id).ListOfCameras.Select(cameraV3 => new CameraBOV2(cameraV3)).ToList();

                    result.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result.Error = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager GetGroupCamerasV2", exc);
                }
            }
            return result;
        }
        #endregion


        #region Generic V3
        /// <summary>
        /// get the cameras of the group
        /// </summary>
        /// <param name="id">the group Id</param>
        /// <returns>a list of camera</returns>
        public CamerasDataContractV3 GetGroupCamerasV3(int id)
        {
            // Like the V2 method, only the per-camera type changes; the engine call, the id check
            // and the error path are the same.
            CamerasDataContractV3 result = new CamerasDataContractV3();
            //get members
            if (id > 0)
            {
                try
                {
                    // Each engine camera is passed whole to the CameraBOV3 constructor, so which
                    // fields this contract version exposes is decided by that constructor and not
                    // here.
                    result.ListOfCameras = ((IContainerConfigurationService)this.m_DeviceEngine.HomeServer).GetGroupCameras(id).ListOfCameras.Select(cameraV4 => new CameraBOV3(cameraV4)).ToList();

                    result.Error = new ErrorDataContract(ErrorCode.OK, "OK");
                }
                catch (System.Exception exc)
                {
                    result.Error = ExceptionConverter.ExceptionToErrorContract(exc);
                    logger.Error("ContainerManager GetGroupCamerasV3", exc);
                }
            }
            return result;
        }
        #endregion

        #endregion
    }
}
