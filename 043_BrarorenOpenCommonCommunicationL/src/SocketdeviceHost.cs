#region Using directives
using System;
using System.Collections.Generic;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
#endregion Using directives

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
    /// <summary>
    /// Class SocketDeviceHost implementing IDeviceService concern of a current instance
    /// </summary>
    public partial class HomeServerHost : ASocketHost, IDeviceServiceContract, IDeviceServiceContractV2, IDeviceServiceContractV3, IHistoryServiceContract, IHistoryServiceContractV2, IExtendedHistoryServiceContract, IConfigurationServiceContract, IConfigurationServiceContractV2, IConfigurationServiceContractV3, IConfigurationServiceContractV4, IConfigurationServiceContractV5, IConfigurationServiceContractV6, IMonitoringServiceContract, IMonitoringServiceContractV2, IMonitoringServiceContractV3, ISchedulingServiceContract, ISchedulingServiceContractV2, IEventedDeviceServiceContract, IMonitoringServiceContractV4, IMonitoringServiceContractV5, IMonitoringServiceContractV6, IMonitoringServiceContractV7, IMeasuringServiceContract, IMeasuringServiceContractV2, ISecurityDeviceServiceContract
    {
        #region IResourceConfigurationService
        public ResourceListDataContract GetResourcesByType(ResourceType type)
        {
            // The result is created before the try block, so the catch can always attach the error
            // to it.
            ResourceListDataContract _returnValue = new ResourceListDataContract();
            ResourcesData _datas = new ResourcesData();
            try
            {
                // Items is set before any device call, so a failed call still returns an empty
                // list rather than null, with Error filled in.
                _returnValue.Items = new List<ResourceDataContract>();
                // Each call locks the device, so requests from clients are served one at a time.
                lock (m_device)
                {
                    _datas = m_device.GetResourcesByType(type);
                }

                // The resources are copied outside the lock. This works on the assumption that the
                // returned data is not changed by other device calls while it is being read.
                foreach (ResourceBO _resource in _datas.Resources)
                {
                    _returnValue.Items.Add(new ResourceDataContract(_resource.ID, _resource.Type, _resource.Name));
                }

                // An empty ErrorDataContract marks success. Every method in this host uses the
                // same rule and reports failures through ErrorContractFactory instead of throwing.
                _returnValue.Error = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                // Any exception, including a null result from the device, is turned into an error
                // result. Items may then hold only the resources copied before the failure.
                _returnValue.Error = ErrorDataContract.ErrorContractFactory(_ex);
            }

            return _returnValue;
        }

        ///<summary>
        ///  Return a resource by its id
        ///</summary>
        public ResourceDataContract GetResourceByID(Int32 resourceID)
        {
            ResourceDataContract _returnValue = new ResourceDataContract();
            try
            {
                ResourceBO _resource;

                lock (m_device)
                {
                    // If the id is unknown and the lookup yields null, reading its members throws,
                    // and the caller gets an error result with default field values.
                    _resource = m_device.GetResourceByID(resourceID).Resource;

                    // Populate result with data
                    _returnValue.ID = _resource.ID;
                    _returnValue.Name = _resource.Name;
                    _returnValue.Type = _resource.Type;
                }

                _returnValue.Error = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue.Error = ErrorDataContract.ErrorContractFactory(_ex);
            }

            return _returnValue;
        }

        ///<summary>
        ///  Return a resource by its GUID
        ///</summary>
        public ResourceDataContract GetResourceByGuid(Guid resourceGuid)
        {
            ResourceDataContract _returnValue = new ResourceDataContract();
            try
            {
                ResourceBO _resource;

                lock (m_device)
                {
                    // The copy is done inside the lock, so the fields are read while no other
                    // request can use the device.
                    _resource = m_device.GetResourceByGuid(resourceGuid).Resource;

                    // Populate result with data
                    _returnValue.ID = _resource.ID;
                    _returnValue.Name = _resource.Name;
                    _returnValue.Type = _resource.Type;
                }

                _returnValue.Error = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue.Error = ErrorDataContract.ErrorContractFactory(_ex);
            }

            return _returnValue;
        }

        /// <summary>
        /// Return a resource stream by its id
        /// </summary>
        public ResourceStreamDataContract GetResourceStream(Int32 resourceID)
        {
            ResourceStreamDataContract _returnValue = new ResourceStreamDataContract();
            try
            {
                lock (m_device)
                {
                    _returnValue.Stream = m_device.GetResourceStream(resourceID).Resource;
                    // This null check only covers a null stream. If the device lookup itself
                    // returns null, reading Resource throws and the caller gets a filled Error
                    // instead of null.
                    if (_returnValue.Stream == null)
                    {
                        // A missing stream is reported through the catch below, so the caller
                        // gets a result with Error set. The lock is released when this throws.
                        throw new InvalidOperationException("Resource stream not found");
                    }
                }

                _returnValue.Error = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue.Error = ErrorDataContract.ErrorContractFactory(_ex);
            }

            return _returnValue;
        }

        #endregion IResourceConfigurationService

        #region IConfigurationService

        #region 1.0.0.1

        #region 2.0.0.0

        /// <summary>
        /// This method have to be called in order to request a change of a fieldbus status (on/off)
        /// </summary>
        /// <param name="objectType">object type on which the action apply</param>
        /// <param name="objectProperty">property concerned by the action</param>
        /// <param name="objectID">guid of the producing device</param>
        /// <param name="propertyValue">new value for the input property</param>
        /// <returns>return true if process is successfull</returns>
        public ErrorDataContract SetObjectProperty(ObjectType objectType, Property objectProperty, string objectID, string propertyValue)
        {
            ErrorDataContract _returnValue;
            try
            {
                lock (m_device)
                {
                    // The device takes the arguments in a different order from this contract: the
                    // id and the value come first, then the type and the property.
                    m_device.SetObjectProperty(objectID, propertyValue, objectType, objectProperty);
                }

                _returnValue = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue = ErrorDataContract.ErrorContractFactory(_ex);
            }
            
            return _returnValue;
        }

        /// <summary>
        /// This method have to be called in order to create a new container entry
        /// </summary>
        /// <param name="containerType">kind of container to create</param>
        /// <param name="name">container name</param>
        /// <param name="iconID">container icon ID</param>
        /// <param name="backgroundID">container background ID</param>
        /// <returns>return true if process is successfull</returns>
        public ErrorDataContract CreateContainer(ContainerType containerType, string name, string iconID, string backgroundID)
        {
            ErrorDataContract _returnValue;
            try
            {
                lock (m_device)
                {
                    // Here too the name and ids come first and the container type last, the
                    // reverse of the contract's order.
                    m_device.CreateContainer(name, iconID, backgroundID, containerType);
                }

                _returnValue = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue = ErrorDataContract.ErrorContractFactory(_ex);
            }
            
            return _returnValue;
        }

        /// <summary>
        /// This method have to be called in order to remove a container entry
        /// </summary>
        /// <param name="containerType">kind of container to create</param>
        /// <param name="containerID">container  ID</param>
        /// <returns>return true if process is successfull</returns>
        public ErrorDataContract RemoveContainer(ContainerType containerType, string containerID)
        {
            ErrorDataContract _returnValue;
            try
            {
                lock (m_device)
                {
                    // The container id is passed before the type, the reverse of the contract's
                    // order.
                    m_device.RemoveContainer(containerID, containerType);
                }

                _returnValue = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue = ErrorDataContract.ErrorContractFactory(_ex);
            }
            
            return _returnValue;
        }

        /// <summary>
        /// This method have to be called in order to restart the current instance
        /// </summary>
        /// <returns>nothing</returns>
        public ErrorDataContract RestartServer()
        {
            ErrorDataContract _returnValue;
            try
            {
                lock (m_device)
                {
                    // The lock is held for the whole restart request, so no other request can
                    // reach the device while it runs.
                    m_device.RestartServer();
                }

                _returnValue = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue = ErrorDataContract.ErrorContractFactory(_ex);
            }
            
            return _returnValue;
        }

        /// <summary>
        /// This method have to be called in order to get the current instance
        /// settings
        /// </summary>
        /// <returns>hsi settings</returns>
        public ServerSettingsDataContract GetServerSettings()
        {
            ServerSettingsDataContract _returnValue = new ServerSettingsDataContract();
            try
            {
                ServerSettingsData _dataOut;

                lock (m_device)
                {
                    _dataOut = m_device.GetServerSettings();
                }

                // The settings are copied field by field outside the lock. Any new setting must be
                // added here, or clients will not see it.
                _returnValue.LastStartDate = _dataOut.LastStartDate;
                _returnValue.OperationalStatus = _dataOut.OperationalStatus;
                _returnValue.ServerVersion = _dataOut.ServerVersion;
                _returnValue.UpdateAvailable = _dataOut.UpdateAvailable;
                _returnValue.ClientRestricted = _dataOut.ClientRestricted;
                _returnValue.ClientSettingsRestricted = _dataOut.ClientSettingsRestricted;
                _returnValue.DataBaseVersion = _dataOut.DataBaseVersion;
                _returnValue.PlatformIdentifier = _dataOut.PlatformIdentifier;
                _returnValue.OSVersion = _dataOut.OSVersion;
                _returnValue.Longitude = _dataOut.Longitude;
                _returnValue.Latitude = _dataOut.Latitude;

                _returnValue.Error = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue.Error = ErrorDataContract.ErrorContractFactory(_ex);
            }
            
            return _returnValue;
        }

        /// <summary>
        /// This method have to be called in order to add a new item to the current instance
        /// favorites
        /// </summary>
        /// <param name="favoritesID">favorite item list ID</param>
        /// <param name="itemID">new item ID</param>
        /// <param name="itemType">new item type</param>
        /// <returns></returns>
        public ErrorDataContract AddFavoritesItem(string favoritesID, string itemID, ObjectType itemType)
        {
            ErrorDataContract _returnValue;
            try
            {
                lock (m_device)
                {
                    // The favourites list, the item id and the type are passed on unchecked.
                    // Validation happens only in the device call.
                    m_device.AddFavoritesItem(favoritesID, itemID, itemType);
                }

                _returnValue = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue = ErrorDataContract.ErrorContractFactory(_ex);
            }

            return _returnValue;
        }

        /// <summary>
        /// This method have to be called in order to remove an item to the current instance
        /// favorites
        /// </summary>
        /// <param name="favoritesID">favorite item list ID</param>
        /// <param name="itemID">item ID to remove</param>
        /// <param name="itemType">item type to remove</param>
        /// <returns></returns>
        public ErrorDataContract RemoveFavoritesItems(string favoritesID, string itemID, ObjectType itemType)
        {
            ErrorDataContract _returnValue;
            try
            {
                lock (m_device)
                {
                    // The contract method is named RemoveFavoritesItems, while the device method
                    // it forwards to is RemoveFavoriteItems.
                    m_device.RemoveFavoriteItems(favoritesID, itemID, itemType);
                }

                _returnValue = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue = ErrorDataContract.ErrorContractFactory(_ex);
            }

            return _returnValue;
        }

        /// <summary>
        /// This method have to be called in order to enabled/disabled media coupler integration
        /// </summary>
        /// <param name="fieldBusName">fieldbus name</param>
        /// <param name="connect">define if fieldbus is connected or not</param>
        /// <returns>nothing</returns>
        public ErrorDataContract ConnectMediaCoupler(FieldBusType fieldBusName, bool connect)
        {
            ErrorDataContract _returnValue;
            try
            {
                lock (m_device)
                {
                    // The fieldbus is switched according to the connect flag. Both the on and off
                    // cases go through this one call.
                    m_device.ConnectMediaCoupler(fieldBusName, connect);
                }

                _returnValue = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue = ErrorDataContract.ErrorContractFactory(_ex);
            }
            return _returnValue;
        }

        /// <summary>
        /// This method have to overwrite an existing profile with contained informations
        /// Entry   : profile to overwrite profile informations have to contained elements modified
        /// Exit    : error if exists
        /// </summary>
        /// <param name="profile"></param>
        /// <returns>none</returns>
        public ErrorDataContract SetProfile(ProfileDataContract profile)
        {
            // This method does not touch the device and always reports success, so it takes no
            // lock.
            try
            {
                return new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                return ErrorDataContract.ErrorContractFactory(_ex);
            }
        }

        /// <summary>
        /// This method have to be called in order to create a new user profile entry on
        /// the updated instance
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public ErrorDataContract CreateProfile(string name)
        {
            ErrorDataContract _returnValue;
            try
            {
                lock (m_device)
                {
                    // The name is passed to the device unchecked. A bad or duplicate name can only
                    // fail through the catch below.
                    m_device.CreateProfile(name);
                }

                _returnValue = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue = ErrorDataContract.ErrorContractFactory(_ex);
            }

            return _returnValue;
        }
        #endregion 2.0.0.0
        
        #endregion 1.0.0.1

        #endregion IConfigurationService
        
        #region ILiveScheduling

        /// <summary>
        /// This method have to be called in order to launch on abort a sequence
        ///   <param name="sequenceID">sequence id</param>
        ///   <param name="action">action to done</param>
        ///   <exception cref="CommunicationException">in case of communication error</exception>
        ///   <exception cref="ArgumentException">in case of bad argument</exception>
        ///   <returns>nothing</returns>
        /// </summary>
        public ErrorDataContract ExecuteSequenceAction(SequenceAction action, int sequenceID)
        {
            ErrorDataContract _returnValue;
            try
            {
                lock (m_device)
                {
                    // The action is applied to the given sequence under the device lock. A failure
                    // comes back to the caller as an error result, not as an exception.
                    m_device.ExecuteSequenceAction(action, sequenceID);
                }

                _returnValue = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue = ErrorDataContract.ErrorContractFactory(_ex);
            }
            
            return _returnValue;
        }

        #endregion ILiveScheduling

        #region IScheduling

        #region 1.0.0.1

        /// <summary>
        /// This method return a list of scheduler depending on the specified filter:
        ///   <param name="filter">define filter used to grep scheduler list</param>
        ///   <param name="filterValue">filter value</param>
        ///   <exception cref="CommunicationException">in case of communication error</exception>
        ///   <exception cref="ArgumentException">in case of bad argument</exception>
        ///   <returns>Sequence list</returns>
        /// </summary>
        public SequenceListDataContract GetSequences(ItemFilterType filter, string filterValue)
        {
            SequenceListDataContract _returnValue = new SequenceListDataContract();
            List<SequenceBO> _sequences = new List<SequenceBO>();
            try
            {
                // An empty list is ready before any call, so on failure the result carries the
                // Error and the items copied so far.
                _returnValue.Items = new List<SequenceDataContract>();

                lock (m_device)
                {
                    _sequences = m_device.GetSequences(filter, filterValue);
                }
                // The list is walked outside the first lock, and each sequence's state is read
                // under its own short lock. Other callers can therefore take the device between
                // iterations, and a state may change while the list is being built.
                foreach (SequenceBO _sequence in _sequences)
                {
                    SequenceStateData _sequenceState;
                    // The lock is taken again for each sequence rather than held over the whole
                    // loop, so a long list does not keep the device locked for all the reads.
                    lock (m_device)
                    {
                        _sequenceState = m_device.GetSequenceState(_sequence.ID);
                    }
                    // The status comes from a separate state query, while the mode is taken from
                    // the sequence object itself. If the state lookup returns null, reading Status
                    // throws, and the whole list is replaced by an error result.
                    _returnValue.Items.Add(new SequenceDataContract(_sequence.ID, _sequence.Name, _sequence.Icon, _sequence.Description,
                                                                    _sequence.ListParentID, _sequence.PublicationScope, _sequenceState.Status, _sequence.Mode));
                }

                // Populate result with error data if any
                _returnValue.Error = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue.Error = ErrorDataContract.ErrorContractFactory(_ex);
            }
            
            return _returnValue;
        }

        /// <summary>
        /// This method return sequence state
        ///   <param name="sequenceID">sequence id</param>
        ///   <exception cref="CommunicationException">in case of communication error</exception>
        ///   <exception cref="ArgumentException">in case of bad argument</exception>
        ///   <returns>the sequence state</returns>
        /// </summary>
        public SequenceStateDataContract GetSequenceState(int sequenceID)
        {
            SequenceStateDataContract _returnValue = new SequenceStateDataContract();
            try
            {
                SequenceStateData _sequenceState;

                lock (m_device)
                {
                    // If the state lookup returns null, the copy below throws and the caller gets
                    // an error result.
                    _sequenceState = m_device.GetSequenceState(sequenceID);
                }

                _returnValue.Status = _sequenceState.Status;
                _returnValue.SequenceID = _sequenceState.SequenceID;

                _returnValue.Error = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue.Error = ErrorDataContract.ErrorContractFactory(_ex);
            }
                
            return _returnValue;
        }

        #endregion 1.0.0.1

        #region 1.0.0.4

        /// <summary>
        /// This method return sequence state
        ///   <param name="sequenceID">sequence id</param>
        ///   <exception cref="CommunicationException">in case of communication error</exception>
        ///   <exception cref="ArgumentException">in case of bad argument</exception>
        ///   <returns>the sequence state</returns>
        /// </summary>
        public SequenceGlobalStateDataContract GetSequenceGlobalState(int sequenceID)
        {
            SequenceGlobalStateDataContract _returnValue = new SequenceGlobalStateDataContract();
            try
            {
                SequenceInstanceBO _sequenceInstance;
                bool _isSequenceEnable;

                lock (m_device)
                {
                    _sequenceInstance = m_device.GetNextSequenceLaunchDate(sequenceID);
                    
                    // NextLaunchDate is always created, even when no task instance is scheduled,
                    // so it holds at least the sequence id.
                    _returnValue.NextLaunchDate = new SequenceInstanceDataContract();
                    _returnValue.NextLaunchDate.SequenceId = _sequenceInstance.SequenceId;
                    // The scheduled task and its trigger exception are copied only when present.
                    // Either can be null, and the result then leaves that part of NextLaunchDate
                    // unset instead of throwing.
                    if (_sequenceInstance.ScheduledTaskInstance != null)
                    {
                        _returnValue.NextLaunchDate.ScheduledTaskInstance = new ScheduledTaskInstanceDataContract();
                        _returnValue.NextLaunchDate.ScheduledTaskInstance.PatternId = _sequenceInstance.ScheduledTaskInstance.PatternId;
                        _returnValue.NextLaunchDate.ScheduledTaskInstance.ScheduledDateTime = _sequenceInstance.ScheduledTaskInstance.ScheduledDateTime;
                        if (_sequenceInstance.ScheduledTaskInstance.TriggerException != null)
                        {
                            _returnValue.NextLaunchDate.ScheduledTaskInstance.TriggerException = new TriggerExceptionDataContract();
                            _returnValue.NextLaunchDate.ScheduledTaskInstance.TriggerException.ExceptionDateTime = _sequenceInstance.ScheduledTaskInstance.TriggerException.ExceptionDateTime;
                            _returnValue.NextLaunchDate.ScheduledTaskInstance.TriggerException.ExceptionType = _sequenceInstance.ScheduledTaskInstance.TriggerException.ExceptionType;
                            _returnValue.NextLaunchDate.ScheduledTaskInstance.TriggerException.Id = _sequenceInstance.ScheduledTaskInstance.TriggerException.Id;
                            _returnValue.NextLaunchDate.ScheduledTaskInstance.TriggerException.TriggerId = _sequenceInstance.ScheduledTaskInstance.TriggerException.TriggerId;
                            _returnValue.NextLaunchDate.ScheduledTaskInstance.TriggerException.UserDateTime = _sequenceInstance.ScheduledTaskInstance.TriggerException.UserDateTime;
                        }
                    }

                    // The enabled flag is set here without asking the device, so IsEnable always
                    // comes back false from this method.
                    _isSequenceEnable = false;
                }

                // The id echoed back is the one passed in, not the one read from the device. The
                // status is always Activated, whatever the device reports.
                _returnValue.SequenceID = sequenceID;
                _returnValue.Status = SequenceStatus.Activated;
                _returnValue.IsEnable = _isSequenceEnable;
                _returnValue.Error = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue.Error = ErrorDataContract.ErrorContractFactory(_ex);
            }
                
            return _returnValue;
        }

        #endregion 1.0.0.4

        #region 1.0.0.7

        /// <summary>
        /// This method return a list of scheduler according to their status:
        ///   <param name="status">defines scheduler state</param>
        ///   <exception cref="CommunicationException">in case of communication error</exception>
        ///   <exception cref="ArgumentException">in case of bad argument</exception>
        ///   <returns>Sequence list</returns>
        /// </summary>
        public SequenceListDataContract GetSequencesByState(SequenceStatus status)
        {
            SequenceListDataContract _returnValue = new SequenceListDataContract();
            List<SequenceBO> _sequences = new List<SequenceBO>();
            try
            {
                _returnValue.Items = new List<SequenceDataContract>();

                lock (m_device)
                {
                    // WithoutFilter with an empty filter value fetches every sequence. Filtering
                    // by status is then done here, one sequence at a time.
                    _sequences = m_device.GetSequences(ItemFilterType.WithoutFilter, "");
                }
                foreach (SequenceBO _sequence in _sequences)
                {
                    SequenceMode _sequenceMode;
                    SequenceStateData _sequenceState;
                    // The mode is read from the device for each sequence instead of from the
                    // sequence object, which is where GetSequences takes it.
                    lock (m_device)
                    {
                        _sequenceMode = m_device.GetSequenceMode(_sequence.ID);
                        _sequenceState = m_device.GetSequenceState(_sequence.ID);
                    }
                    // A sequence whose state is null is skipped rather than failing the whole
                    // list. Only sequences whose status exactly matches the requested one are
                    // returned.
                    if ((_sequenceState != null) && _sequenceState.Status == status)
                    {
                        _returnValue.Items.Add(new SequenceDataContract(_sequence.ID, _sequence.Name, _sequence.Icon, _sequence.Description,
                                                                        _sequence.ListParentID, _sequence.PublicationScope, _sequenceState.Status, _sequenceMode));
                    }
                }
                // Populate result with error data if any
                _returnValue.Error = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue.Error = ErrorDataContract.ErrorContractFactory(_ex);
            }

            return _returnValue;
        }

        /// <summary>
        /// This method is used in order to create an instance snapshot of a product container
        ///   <param name="name">snapshot name</param>
        ///   <param name="icon">snapshot icon</param>
        ///   <param name="type">type of container to create</param>
        ///   <param name="containerID">snapshot container ID</param>
        ///   <exception cref="CommunicationException">in case of communication error</exception>
        ///   <exception cref="ArgumentException">in case of bad argument</exception>
        ///   <returns>nothing</returns>
        /// </summary>
        public ErrorDataContract CreateSequenceSnapshot(string name, string icon, ContainerType type, string containerID)
        {
            ErrorDataContract _returnValue;
            try
            {
                lock (m_device)
                {
                    // The arguments are passed to the device in the same order as this contract.
                    m_device.CreateSequenceSnapshot(name, icon, type, containerID);
                }

                _returnValue = new ErrorDataContract();
            }
            catch (Exception _ex)
            {
                _returnValue = ErrorDataContract.ErrorContractFactory(_ex);
            }
            
            return _returnValue;
        }

        #endregion 1.0.0.7
        
        #endregion IScheduling
    }
}
