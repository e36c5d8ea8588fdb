/*
 * Exposes an IHomeServer device through a socket host, handling the many versioned monitoring,
 * configuration, scheduling, history, measuring, device and security contracts it declares. The
 * constructor stores the device, sets the host's URN and base address, starts the host through the
 * base class and then attaches handlers to the device's events. Each request method shown follows
 * one pattern: it locks on the device, calls it through one of its service interfaces, and turns
 * the returned business objects into data contracts outside the lock. On success the method sets
 * an empty ErrorDataContract, and any exception is caught and turned into an error contract
 * through ErrorContractFactory, so failures come back in the response and are not thrown.
 */
namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
    using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
    using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
    using Braroren.Open.Common.Enumerations;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
    using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
    using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
    using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
    using Braroren.Open.Server.DAL.DALInterfaces;
    using SecurityStatusDataContract = Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SecurityStatusDataContract;
    using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using log4net;

    /// <summary>
    /// Host HomeServer device.
    /// </summary>
    [DeviceBasicType(typeof(IHomeServer))]
    public partial class HomeServerHost : ASocketHost, IMonitoringServiceContractV7,
                                               IMonitoringServiceContractV6,
                                               IMonitoringServiceContractV5,
                                               IMonitoringServiceContractV4,
                                               IMonitoringServiceContractV3,
                                               IMonitoringServiceContractV2,
                                               IMonitoringServiceContract,
                                               IConfigurationServiceContractV6,
                                               IConfigurationServiceContractV5,
                                               IConfigurationServiceContractV4,
                                               IConfigurationServiceContractV3,
                                               IConfigurationServiceContractV2,
                                               IConfigurationServiceContract,
                                               ISchedulingServiceContractV2,
                                               ISchedulingServiceContract,
                                               IHistoryServiceContractV2,
                                               IExtendedHistoryServiceContract,
                                               IHistoryServiceContract,
                                               IMeasuringServiceContractV2,
                                               IMeasuringServiceContract,
                                               IEventedDeviceServiceContract,
                                               IDeviceServiceContractV3,
                                               IDeviceServiceContractV2,
                                               IDeviceServiceContract,
                                               ISecurityDeviceServiceContract
    {
        /// <summary>
        /// Reference to device to be hosted.
        /// </summary>
        private IHomeServer m_device;

        /// <summary>
        /// Host HomeServer device.
        /// </summary>
        /// <param name="device">Device host instance.</param>
        public HomeServerHost(IHomeServer device)
            : base(device)
        {
            // The device is cast to several service interfaces below, so an IHomeServer that lacks
            // any of them throws InvalidCastException here and construction fails.
            m_device = device;
            // The URN and the fixed "HomeServer" base address are assigned before StartDeviceHost
            // is called below.
            m_deviceUrn = device.Urn;
            // The event handlers are attached only after StartDeviceHost returns, so events the
            // device raises before then are not forwarded through these handlers.
            m_baseAddress = "HomeServer";
            // Start Device host.
            base.StartDeviceHost();
            ((IMonitoringService)m_device).FieldBusConnectionStateChange += new FieldBusConnectionStateChangeEventHandler(OnFieldBusConnectionStateChange);
            ((ISchedulingService)m_device).FireSequenceStartTime += new FireSequenceStartTimeEventHandler(OnFireSequenceStartTime);
            ((IMonitoringService)m_device).HouseStatusChange += new HouseStatusChangeEventHandler(OnHouseStatusChange);
            ((ISchedulingService)m_device).SequenceStatusChange += new SequenceStatusChangeEventHandler(OnSequenceStatusChange);
            ((IMonitoringService)m_device).ServerContentChange += new ServerContentChangeEventHandler(OnServerContentChange);
            ((ISchedulingService)m_device).SequenceModeChange += new SequenceModeChangeEventHandler(OnSequenceModeChange);
            ((IMonitoringService)m_device).ServerNotification += new ServerNotificationEventHandler(OnServerNotification);
            ((IMonitoringService)m_device).ServerExtendedNotification += new ServerExtendedNotificationEventHandler(OnServerExtendedNotificationV2);
            ((IMonitoringService)m_device).ServerExtendedNotificationDone += new ExtendedNotificationDoneEventHandler(OnServerExtendedNotificationDone);
            ((IMonitoringService)m_device).ServiceClosing += new ServiceClosingEventHandler(OnServiceClosing);
            ((ISchedulingService)m_device).TriggerExceptionChange += new TriggerExceptionChangeEventHandler(OnTriggerExceptionChange);
            ((ISchedulingService)m_device).ScheduledTriggerChange += new TriggerChangeEventHandler(OnScheduledTriggerChange);
            ((ISchedulingService)m_device).SequenceTriggerAdded += new TriggerAddedEventHandler(OnSequenceTriggerAdded);
            ((ISchedulingService)m_device).HouseStatusTriggerAdded += new TriggerAddedEventHandler(OnHouseStatusTriggerAdded);
            ((IHistoryService)m_device).AllCameraArchivesCleared += new AllCameraArchivesClearedEventHandler(OnAllCameraArchivesCleared);
            ((IHistoryService)m_device).AllCameraArchivesClearedByUrn += new Action<string>(OnAllCameraArchivesClearedByUrn);
            ((ISchedulingService)m_device).TriggerDoneEvent += new FireTriggerDoneEventHandler(OnTriggerDoneEvent);
            ((IMeasuringConfigurationService)m_device).DevicePropertyChange += new Action<ChangeActionEvent,Braroren.Open.Common.BusinessLayer.BusinessObjects.DevicePropertyBO>(OnDevicePropertyChange);
            ((IMeasuringConfigurationService)m_device).SubscriptionChange += new Action<ChangeActionEvent,SubscriptionBOV2>(OnSubscriptionChange);
            ((IMeasuringConfigurationService)m_device).EnergyGatheringChange += new Action<ChangeActionEvent,EnergyGatheringBO>(OnEnergyGatheringChange);
            ((IMeasuringConfigurationService)m_device).TariffChange += new Action<ChangeActionEvent,TariffBO>(OnTariffChange);
            ((IMeasuringConfigurationService)m_device).MeasureHistoryRemoved += new Action<int,DateTime>(OnMeasureHistoryRemoved);
            ((IConfigurationService)m_device).ConfigurationVersionsChanged += new Action<ConfigurationVersions>(OnConfigurationVersionsChanged);
            ((IDeviceService)m_device).DeviceEnginePropertiesChanged += new Action<List<IDeviceProperties>>(OnDeviceEnginePropertiesChanged);
            ((ISecurityDeviceService)m_device).SecurityStatusChanged += new Action<SecurityStatusDataContract>(OnSecurityStatusChanged);
        }

        /// <summary>
        /// Interface function to Get House Status instance from house status's list of Home Server.
        /// </summary>
        /// <param name="HouseStatusInstanceID">id of housestatus</param>
        /// <returns>Get Status of the House in Returned DataContract</returns>
        public HouseStatusDataContract GetHouseStatusInstanceByID(int HouseStatusInstanceID)
        {
            // A default contract is created first so the catch block always has an object to
            // attach the error to.
            HouseStatusDataContract resp = new HouseStatusDataContract();
            try
            {
                // The result stays null until the device call returns, so the null check below
                // also covers a device that finds no instance for the given id.
                HouseStatusInstanceBO houseStatusBO = null;
                // Every request method here locks on the same device object, so concurrent
                // requests through this host reach the device one at a time. The conversion to
                // data contracts is done after the lock is released.
                lock (m_device)
                {
                    houseStatusBO = ((IMonitoringService)m_device).GetHouseStatusInstanceByID(HouseStatusInstanceID);
                }

                // When the device returns null, resp is the contract built by its parameterless
                // constructor and no Error is assigned in this method. GetHouseStatusList, by
                // contrast, reports ErrorCode.ObjectNull for a null result.
                if (houseStatusBO != null)
                {
                    // The device object is copied field by field (ID, Name, Description,
                    // PublicationScope, Icon) into a new contract, which replaces the default one
                    // created earlier.
                    resp = new HouseStatusDataContract(houseStatusBO.ID, houseStatusBO.Name, houseStatusBO.Description, houseStatusBO.PublicationScope, houseStatusBO.Icon);
                    resp.Error = new ErrorDataContract();
                }
            }
            catch (Exception err)
            {
                // Any exception, whether from the device call or from the mapping, becomes an
                // error contract built by ErrorContractFactory. It is attached to whichever
                // contract resp holds at that moment.
                resp.Error = ErrorDataContract.ErrorContractFactory(err);
            }

            return resp;
        }

        /// <summary>
        /// Interface function to Get House Status's list of Home Server.
        /// </summary>
        /// <returns>Get Status of the House in Returned DataContract</returns>
        public HouseStatusListDataContract GetHouseStatusList()
        {
            // Items stays unassigned unless the device returns a list, so a caller gets either a
            // filled list with an empty error or an error with no items.
            HouseStatusListDataContract resp = new HouseStatusListDataContract();
            try
            {
                List<HouseStatusInstanceBO> houseStatusBO = null;
                lock (m_device)
                {
                    // The device list is read inside the lock, but it is iterated after the lock
                    // is released.
                    houseStatusBO = ((IMonitoringService)m_device).GetHouseStatusInstances();
                }

                if (houseStatusBO != null)
                {
                    // An empty device list produces an empty Items list and a success error
                    // contract, not ObjectNull.
                    resp.Items = new List<HouseStatusDataContract>();
                    // Each house status instance maps to one HouseStatusDataContract in the
                    // device's order. For example, three instances from the device give three
                    // items with the same IDs and names.
                    houseStatusBO.ForEach(hsInstance => resp.Items.Add(new HouseStatusDataContract(hsInstance.ID, hsInstance.Name, hsInstance.Description, hsInstance.PublicationScope, hsInstance.Icon)));
                    resp.Error = new ErrorDataContract();
                }
                else
                {
                    // Only a null list from the device gives ObjectNull here. An exception from
                    // the device goes to the catch block instead.
                    resp.Error = new ErrorDataContract(ErrorCode.ObjectNull);
                }
            }
            catch (Exception err)
            {
                resp.Error = ErrorDataContract.ErrorContractFactory(err);
            }

            return resp;
        }

        /// <summary>
        /// Interface function to Get Status of the House in Home Server.
        /// </summary>
        /// <returns>Get Status of the House in Returned DataContract</returns>
        public HouseStatusValueDataContract GetHouseStatus()
        {
            // If the device call throws, Value keeps the default it was given by the contract's
            // constructor and only the error is filled in.
            HouseStatusValueDataContract resp = new HouseStatusValueDataContract();
            try
            {
                lock (m_device)
                {
                    // The value is assigned inside the lock, and the success error is set only
                    // after the lock is released without an exception.
                    resp.Value = ((IMonitoringService)m_device).GetHouseStatus();
                }
                resp.Error = new ErrorDataContract();
            }
            catch (Exception err)
            {
                resp.Error = ErrorDataContract.ErrorContractFactory(err);
            }

            return resp;
        }

        /// <summary>
        /// Interface function to set Status of the House in Home Server.
        /// </summary>
        /// <param name="houseStatusValue">House status value</param>
        /// <returns>Error in Returned DataContract</returns>
        public ErrorDataContract SetHouseStatus(int houseStatusValue)
        {
            // resp has no initial value, because both the success path and the catch block assign
            // it before the return.
            ErrorDataContract resp;
            try
            {
                // The value is passed to the device without any range check in this method.
                // Rejecting a value is left to the device, and any exception it throws is turned
                // into an error contract by the catch block.
                lock (m_device)
                {
                    ((IMonitoringService)m_device).SetHouseStatus(houseStatusValue);
                }
                resp = new ErrorDataContract();
            }
            catch (Exception err)
            {
                resp = ErrorDataContract.ErrorContractFactory(err);
            }

            return resp;
        }

        /// <summary>
        /// Interface function to Get Container Items.
        /// </summary>
        /// <param name="filterType">The type of container to search</param>
        /// <param name="filterValue">The identifier of container</param>
        /// <returns>List of containers in Returned DataContract</returns>
        public ContainerListDataContract GetContainerItems(ContainerType filterType, string filterValue)
        {
            // The list created here is replaced by the device's result inside the try block.
            ContainerListDataContract resp = new ContainerListDataContract();
            List<ContainerData> containersData = new List<ContainerData>();
            try
            {
                // Items is created before the device call, so an exception partway through leaves
                // Items holding the containers mapped so far, plus the error.
                resp.Items = new List<ContainerDataContract>();
                lock (m_device)
                {
                    // If the device returns null, the foreach below throws NullReferenceException.
                    // That is caught and reported through ErrorContractFactory rather than as an
                    // empty list.
                    containersData = ((IMonitoringService)m_device).GetContainerItems(filterType, filterValue);
                }
                foreach(ContainerData data in containersData)
                {
                    // Each container keeps its ID, name, icon ID and container type, so one
                    // ContainerData becomes one ContainerDataContract.
                    resp.Items.Add(new ContainerDataContract(data.ID, data.Name, data.IconID, data.ContainerType));
                }

                resp.Error = new ErrorDataContract();
            }
            catch (Exception err)
            {
                resp.Error = ErrorDataContract.ErrorContractFactory(err);
            }

            return resp;
        }

        /// <summary>
        /// Get devices from House of Home Server.
        /// </summary>
        /// <param name="filterType">The type filter search</param>
        /// <param name="filterValue">The value of filter to be applied</param>
        /// <returns>DataContract to the Method with the Error.</returns>
        public DeviceListDataContract GetDevices(ItemFilterType filterType, string filterValue)
        {
            DeviceListDataContract resp = new DeviceListDataContract();
            // The list is fully qualified because the business object namespace is also imported
            // alongside device data contract namespaces. The new list is replaced by the device's
            // result.
            List<Braroren.Open.Common.BusinessLayer.BusinessObjects.AObjectBO> devices = new List<Braroren.Open.Common.BusinessLayer.BusinessObjects.AObjectBO>();
            try
            {
                resp.Items = new List<DeviceDataContract>();
                lock (m_device)
                {
                    // The result mixes object kinds. Only DeviceBO and CameraBO entries are added
                    // to the response, and any other AObjectBO subtype is skipped without an
                    // error.
                    devices = ((IMonitoringService)m_device).GetDevices(filterType, filterValue);
                }
                devices.ForEach(dev =>
                        {
                            // A DeviceBO is reported with its own BaseType as the device type
                            // string.
                            if (dev is Braroren.Open.Common.BusinessLayer.BusinessObjects.DeviceBO)
                            {
                                Braroren.Open.Common.BusinessLayer.BusinessObjects.DeviceBO device = dev as Braroren.Open.Common.BusinessLayer.BusinessObjects.DeviceBO;
                                // The URN is converted to a string for the contract, and
                                // ListParentID, Description and PublicationScope pass through
                                // unchanged.
                                resp.Items.Add(new DeviceDataContract(device.Urn.ToString(), device.Name, device.Icon, device.BaseType, device.ListParentID, device.Description, device.PublicationScope));
                            }
                            else if (dev is Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBO)
                            {
                                // A camera is added only if both its model and that model's
                                // template are found in the serializer's lookup tables. For
                                // example, a camera whose CameraModelID is not in CameraModels is
                                // left out of the response, and no error is reported for it.
                                Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBO device = dev as Braroren.Open.Common.BusinessLayer.BusinessObjects.CameraBO;
                                CameraModel model;
                                // TryGetValue avoids a KeyNotFoundException, so a missing model
                                // skips the camera instead of failing the whole request.
                                if (XmlDeviceSerializer.CameraModels.TryGetValue(device.CameraModelID, out model))
                                {
                                    string deviceType = string.Empty;
                                    CameraTemplate template;
                                    // The template, found through the model's CameraTemplateID,
                                    // supplies the camera type that decides the reported device
                                    // type string.
                                    if (XmlDeviceSerializer.CameraTemplates.TryGetValue(model.CameraTemplateID, out template))
                                    {
                                        CameraModelType type = template.CameraType;
                                        // Only IPCamera gives "IPCamera". Every other
                                        // CameraModelType value is reported as "PTZCamera".
                                        if (type == CameraModelType.IPCamera)
                                        {
                                            deviceType = "IPCamera";
                                        }
                                        else
                                        {
                                            deviceType = "PTZCamera";
                                        }
                                        // A camera is reported with the chosen type string in
                                        // place of a BaseType. All its other fields are mapped the
                                        // same way as for a DeviceBO.
                                        resp.Items.Add(new DeviceDataContract(device.Urn.ToString(), device.Name, device.Icon, deviceType, device.ListParentID, device.Description, device.PublicationScope));
                                    }
                                }
                            }
                        });

                // The success error is set only after every device has been mapped. An exception
                // in the lambda ends the ForEach and goes to the catch block with the items added
                // so far.
                resp.Error = new ErrorDataContract();
            }
            catch (Exception err)
            {
                // Errors from the lookups, the mapping or the device call all end up here as one
                // error contract.
                resp.Error = ErrorDataContract.ErrorContractFactory(err);
            }

            return resp;
        }

        /// <summary>
        /// Get List of favorites containers
        /// </summary>
        /// <returns>List of Favorites Containers data contract</returns>
        public FavoritesContainerListDataContract GetFavorites()
        {
            // The same pattern is used here: Items is created first, filled after the lock and
            // followed by a success error, and a null or failing device result is reported through
            // the catch block.
            FavoritesContainerListDataContract resp = new FavoritesContainerListDataContract();
            List<FavoriteBO> favoritesContainers = new List<FavoriteBO>();
            try
            {
                resp.Items = new List<FavoritesContainerDataContract>();
                lock (m_device)
                {
                    // A null result from the device makes the foreach throw, which is then
                    // reported as an error instead of an empty list.
                    favoritesContainers = ((IMonitoringService)m_device).GetFavorites();
                }
                foreach(FavoriteBO favorite in favoritesContainers)
                {
                    // The favorite's ID is turned into a string for the container contract, and
                    // only ID and Name are copied.
                    resp.Items.Add(new FavoritesContainerDataContract(favorite.ID.ToString(), favorite.Name));
                }
                resp.Error = new ErrorDataContract();
            }
            catch (Exception err)
            {
                resp.Error = ErrorDataContract.ErrorContractFactory(err);
            }

            return resp;
        }

        /// <summary>
        /// Get the items of favorite contianer from id.
        /// </summary>
        /// <param name="favoritesContainerID">the fvorite containe ID to be searched</param>
        /// <returns>List of Favorites data Contract</returns>
        public FavoritesListDataContract GetFavoritesItems(string favoritesContainerID)
        {
            // The response always has an Items list once the try block starts, even if mapping
            // stops early because of an exception.
            FavoritesListDataContract resp = new FavoritesListDataContract();
            List<FavoriteData> favoritesItem = new List<FavoriteData>();
            try
            {
                resp.Items = new List<FavoritesDataContract>();
                lock (m_device)
                {
                    // The favorites container ID from the caller is passed to the device, and the
                    // second argument is always string.Empty, so callers of this method can't
                    // choose it.
                    favoritesItem = ((IMonitoringService)m_device).GetFavoritesItems(favoritesContainerID, string.Empty);
                }
                foreach (FavoriteData favorite in favoritesItem)
                {
                    // Each favorite item keeps only its ID and Type in the contract, one contract
                    // for each item in the order the device returned.
                    resp.Items.Add(new FavoritesDataContract(favorite.ID,favorite.Type));
                }
                resp.Error = new ErrorDataContract();
            }
            catch (Exception err)
            {
                // A null item list or a device exception ends up here and is returned as an error
                // instead of being thrown to the caller.
                resp.Error = ErrorDataContract.ErrorContractFactory(err);
            }

            return resp;
        }
    }
}
