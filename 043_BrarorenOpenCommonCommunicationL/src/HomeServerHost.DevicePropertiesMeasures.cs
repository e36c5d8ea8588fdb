/*
 * Exposes the host's camera archive, sequence notification, server settings, device property,
 * measure history and subscription operations as service contract methods. Nearly every method
 * follows one pattern: lock m_device, cast it to a device service interface (IHistoryService,
 * ISchedulingService, IConfigurationService or IMeasuringConfigurationService), call the matching
 * device method, and place the result in a data contract. Any exception is caught and reported
 * through the contract's Error field, built by ErrorDataContract.ErrorContractFactory, so callers
 * get a contract back instead of a thrown exception. The two measuring event methods are the
 * exception to this pattern: they call the base host's subscription methods and take no lock.
 * Because every device call here locks m_device, concurrent callers reach the device one at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using DeviceContracts = Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using ErrorContracts = Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Http;
using Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using log4net;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketdeviceHost
{
    public partial class HomeServerHost : ASocketHost,
        IMonitoringServiceContractV7, IMonitoringServiceContractV6, IMonitoringServiceContractV5,
        IMonitoringServiceContractV4, IMonitoringServiceContractV3, IMonitoringServiceContractV2,
        IMonitoringServiceContract,
        IConfigurationServiceContractV6, IConfigurationServiceContractV5, IConfigurationServiceContractV4,
        IConfigurationServiceContractV3, IConfigurationServiceContractV2, IConfigurationServiceContract,
        ISchedulingServiceContractV2, ISchedulingServiceContract,
        IHistoryServiceContractV2, IExtendedHistoryServiceContract, IHistoryServiceContract,
        IMeasuringServiceContractV2, IMeasuringServiceContract,
        IEventedDeviceServiceContract,
        IDeviceServiceContractV3, IDeviceServiceContractV2, IDeviceServiceContract,
        ISecurityDeviceServiceContract
    {
        #region IDevicesServices

        #region IRemoteScanningService Members
        #region V2

        /// <summary>
        /// Get the camera archives 
        /// </summary>
        /// <param name="filterType">the filter type</param>
        /// <param name="filterValue">filter date</param>
        /// <returns>return camera archives</returns>
        public DeviceContracts.CameraArchiveListDataContractV2 GetCameraArchivesV2(CameraArchiveFilterType filterType, string filterValue)
        {
            // The contract is created before the try block so it can still carry the error when
            // loading or conversion fails.
            DeviceContracts.CameraArchiveListDataContractV2 cameraArchiveListDataContractV2 = new DeviceContracts.CameraArchiveListDataContractV2();
            // This placeholder list is always replaced inside the lock when the device call
            // succeeds.
            List<CameraArchiveBOV2> cameraArchiveBOs = new List<CameraArchiveBOV2>();
            try
            {
                // load archives
                cameraArchiveListDataContractV2.Items =
                    new List<DeviceContracts.CameraArchiveDataContractV2>();
                // Locking the shared device object keeps calls to it from running at the same time
                // on different service threads.
                lock (m_device)
                {
                    // The device returns CameraArchiveBOV4 items, and the delegate returns each
                    // item unchanged as a CameraArchiveBOV2. This compiles only because
                    // CameraArchiveBOV4 converts implicitly to CameraArchiveBOV2, so the list is
                    // narrowed to the V2 shape.
                    cameraArchiveBOs = ((IHistoryService)m_device).GetCameraArchives(filterType, filterValue).ConvertAll<CameraArchiveBOV2>(
                        delegate(CameraArchiveBOV4 camArchive)
                        {
                            return camArchive;
                        });
                }

                // convert business object to data contract
                cameraArchiveListDataContractV2.Items = cameraArchiveBOs.ConvertAll<DeviceContracts.CameraArchiveDataContractV2>
                (delegate(CameraArchiveBOV2 archive)
                {
                    // The numeric ID becomes a string through ToString, so an ID of 42 is sent to
                    // the client as "42". The other fields are passed to the constructor in
                    // position order.
                    return new DeviceContracts.CameraArchiveDataContractV2(archive.ID.ToString(), archive.CameraUrn, archive.Date, archive.CameraName, archive.NotificationId);
                });
                // no exception.
                cameraArchiveListDataContractV2.Error = new ErrorDataContract();
            }
            catch (Exception exception)
            {
                // Items is replaced only after the whole conversion finishes. If the device call
                // or the conversion throws, Items keeps the empty list assigned at the start of
                // the try block.
                cameraArchiveListDataContractV2.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return cameraArchiveListDataContractV2;
        }

        /// <summary>
        /// Get All sequence notifications recorded in scheduling DB. 
        /// </summary>
        /// <returns>return list of all recorded sequence notifications.</returns>
        public ExtendedNotificationsDataContractV2 GetSequenceNotificationsV2()
        {
            // The contract is created outside the try block so the catch block can set its Error
            // field.
            ExtendedNotificationsDataContractV2 notifications = new ExtendedNotificationsDataContractV2();
            List<ExtendedNotificationData> extendedNotifications;

            try
            {
                lock (m_device)
                {
                    // Unlike the other methods, this one converts the results while still holding
                    // the lock, so the device stays locked until every notification has been
                    // copied.
                    extendedNotifications = ((ISchedulingService)m_device).GetSequenceNotifications();
                    // The list is created just before it is filled. If copying fails partway
                    // through, the items already added stay on the contract next to the error.
                    notifications.ExtendedNotications = new List<ExtendedNotificationDataContractV2>();
                    extendedNotifications.ForEach(delegate(ExtendedNotificationData extNotif)
                    {
                        // Each ExtendedNotificationData is copied field by field into a new V2
                        // contract. A field added to one type is not carried over unless it is
                        // added here too.
                        ExtendedNotificationDataContractV2 tmp = new ExtendedNotificationDataContractV2();
                        tmp.CameraID = extNotif.CameraID;
                        tmp.Date = extNotif.Date;
                        tmp.Message = extNotif.Message;
                        tmp.NotificationButtons = extNotif.NotificationButtons;
                        tmp.NotificationId = extNotif.NotificationId;
                        tmp.Title = extNotif.Title;
                        tmp.NotificationSeverity = extNotif.NotificationSeverity;
                        tmp.NotificationType = extNotif.NotificationType;
                        notifications.ExtendedNotications.Add(tmp);
                    });
                    // The success error carries the message "OK", while the other methods here use
                    // only ErrorCode.None or the parameterless constructor.
                    notifications.Error = new ErrorDataContract(ErrorCode.None, "OK");
                }
            }
            catch (Exception ex)
            {
                // This is the only method here that logs a failure before turning the exception
                // into the Error field.
                logger.Error("HomeServerHost GetSequenceNotificationsV2",ex);
                notifications.Error = ErrorDataContract.ErrorContractFactory(ex);
            }

            return notifications;
        }

        /// <summary>
        /// Returns the server settings from the configuration service as a V2 contract, or an
        /// Error-filled contract if reading them fails.
        /// </summary>
        public ServerSettingsDataContractV2 GetServerSettingsV2()
        {
            ServerSettingsDataContractV2 result = new ServerSettingsDataContractV2();
                try
                {
                    // Settings are fetched under the lock, and the field copying below runs after
                    // the lock is released.
                    ServerSettingsData serverConfiguration = null;
                    lock (m_device)
                    {
                        serverConfiguration =
                            ((IConfigurationService)m_device).GetServerSettings();
                        
                    }
                    // If the device returns null settings, the NullReferenceException raised here
                    // is caught below and reported through the Error field.
                    result.LastStartDate = serverConfiguration.LastStartDate;
                    result.OperationalStatus = serverConfiguration.OperationalStatus;
                    result.ServerVersion = serverConfiguration.ServerVersion;
                    result.UpdateAvailable = serverConfiguration.UpdateAvailable;
                    result.ClientRestricted = serverConfiguration.ClientRestricted;
                    result.ClientSettingsRestricted = serverConfiguration.ClientSettingsRestricted;
                    result.DataBaseVersion = serverConfiguration.DataBaseVersion;
                    result.PlatformIdentifier = serverConfiguration.PlatformIdentifier;
                    result.OSVersion = serverConfiguration.OSVersion;
                    result.Longitude = serverConfiguration.Longitude;
                    result.Latitude = serverConfiguration.Latitude;
                    result.CurrencySymbol = serverConfiguration.CurrencySymbol;
                    result.Urn = serverConfiguration.Urn;
                    // The Error field is set to a no-error contract only after every field has
                    // been copied.
                    result.Error = new ErrorDataContract();
                }
                catch (Exception exception)
                {
                    result.Error =
                        ErrorDataContract.ErrorContractFactory(exception);
                }
            return result;
        }

        #endregion

        #region IConfigurationService Members

        /// <summary>
        /// Returns every device property from the measuring configuration service. The addData flag
        /// is passed through unchanged and is not interpreted here.
        /// </summary>
        public DevicesPropertyContract GetDeviceProperties(bool addData)
        {
            DevicesPropertyContract result = new DevicesPropertyContract();
            try
            {
                lock (m_device)
                {
                    result.DevicesProperty =
                        ((IMeasuringConfigurationService)m_device).GetDeviceProperties(addData);
                    // Error is set only after the device call returns, so a thrown exception skips
                    // this line and the catch block fills Error instead.
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// Same as GetDeviceProperties, but limited to the device given by deviceUrn, which is
        /// passed to the device service unchanged.
        /// </summary>
        public DeviceContracts.DevicesPropertyContract GetDevicePropertiesByDeviceUrn(string deviceUrn, bool addData)
        {
            DevicesPropertyContract result = new DevicesPropertyContract();
            try
            {
                lock (m_device)
                {
                    result.DevicesProperty =
                        ((IMeasuringConfigurationService)m_device).GetDevicePropertiesByDeviceUrn(deviceUrn, addData);
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// Fetches a single device property by its id. Whether an unknown id returns null or throws
        /// depends on the device service.
        /// </summary>
        public DevicePropertyContract GetDeviceProperty(int devicePropertyId, bool addData)
        {
            DevicePropertyContract result = new DevicePropertyContract();
            try
            {
                lock (m_device)
                {
                    result.DeviceProperty =
                        ((IMeasuringConfigurationService)m_device).GetDeviceProperty(devicePropertyId, addData);
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// The result starts as a no-error contract and is replaced only if the device call throws.
        /// This setter therefore returns just an ErrorDataContract, with no data.
        /// </summary>
        public ErrorDataContract SetDevicePropertySchedulation(int devicePropertyId, byte[] schedulation)
        {
            ErrorDataContract result = new ErrorDataContract(ErrorCode.None);
            try
            {
                // The schedulation byte array is passed to the device exactly as received. Its
                // format is not checked here.
                lock (m_device)
                {
                    ((IMeasuringConfigurationService)m_device).SetDevicePropertySchedulation(devicePropertyId, schedulation);
                }
            }
            catch (Exception exception)
            {
                result =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// Reads the schedulation of one device property. The Error field defaults to no-error only
        /// when the read completes without throwing.
        /// </summary>
        public DeviceSchedutationDataContract GetDevicePropertySchedulation(int devicePropertyId)
        {
            DeviceSchedutationDataContract result = new DeviceSchedutationDataContract();
            try
            {
                lock (m_device)
                {
                    result.DeviceSchedutation =
                        ((IMeasuringConfigurationService)m_device).GetDevicePropertySchedulation(devicePropertyId);
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// Reads the reference modes of one device property in the same lock, call and wrap
        /// pattern.
        /// </summary>
        public DeviceReferenceModesDataContract GetDevicePropertyReferenceModes(int devicePropertyId)
        {
            DeviceReferenceModesDataContract result = new DeviceReferenceModesDataContract();
            try
            {
                lock (m_device)
                {
                    result.DeviceReferenceModes =
                        ((IMeasuringConfigurationService)m_device).GetDevicePropertyReferenceModes(devicePropertyId);
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// Mirrors SetDevicePropertySchedulation: the referenceModes bytes go straight to the
        /// device, and only the error status is returned.
        /// </summary>
        public ErrorDataContract SetDevicePropertyReferenceModes(int devicePropertyId, byte[] referenceModes)
        {
            ErrorDataContract result = new ErrorDataContract(ErrorCode.None);
            try
            {
                lock (m_device)
                {
                    ((IMeasuringConfigurationService)m_device).SetDevicePropertyReferenceModes(devicePropertyId, referenceModes);
                }
            }
            catch (Exception exception)
            {
                result =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        #endregion

        #region IMonitoringService Members

        /// <summary>
        /// Returns every measure history. The includeHistory flag is passed to the device service,
        /// which decides what it includes.
        /// </summary>
        public MeasuresHistoryDataContract GetMeasureHistories(bool includeHistory)
        {
            MeasuresHistoryDataContract result = new MeasuresHistoryDataContract();
            try
            {
                lock (m_device)
                {
                    result.MeasuresHistory =
                        ((IMeasuringConfigurationService)m_device).GetMeasureHistories(includeHistory);
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// Returns one measure history by id. The includeHistory flag is passed through as given.
        /// </summary>
        public MeasureHistoryDataContract GetMeasureHistory(int measureHistoryId, bool includeHistory)
        {
            MeasureHistoryDataContract result = new MeasureHistoryDataContract();
            try
            {
                lock (m_device)
                {
                    result.MeasureHistory =
                        ((IMeasuringConfigurationService)m_device).GetMeasureHistory(measureHistoryId, includeHistory);
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// The includeReferenceModes argument fills the second parameter of the device method
        /// unchanged, and this method does not use it in any other way.
        /// </summary>
        public MeasuresHistoryDataContract GetMeasureHistoriesByDevicePropertyId(int devicepropertyId, bool includeReferenceModes)
        {
            MeasuresHistoryDataContract result = new MeasuresHistoryDataContract();
            try
            {
                lock (m_device)
                {
                    result.MeasuresHistory =
                        ((IMeasuringConfigurationService)m_device).GetMeasureHistoriesByDevicePropertyId(devicepropertyId, includeReferenceModes);
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// The startDate and endDate values are passed to the device service as given. No ordering
        /// or range check is made here.
        /// </summary>
        public MeasuresHistoryDataContract GetMeasureHistoriesByDevicePropertyIdAndDate(
            int devicepropertyId, bool includeData, DateTime startDate, DateTime endDate)
        {
            MeasuresHistoryDataContract result = new MeasuresHistoryDataContract();
            try
            {
                lock (m_device)
                {
                    result.MeasuresHistory =
                        ((IMeasuringConfigurationService)m_device).GetMeasureHistoriesByDevicePropertyIdAndDate(devicepropertyId, includeData, startDate, endDate);
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// Returns the recorded data for one measure id, wrapped with its error status.
        /// </summary>
        public MeasureDataHistoryDataContract GetMeasureHistoryData(int measureId)
        {
            MeasureDataHistoryDataContract result = new MeasureDataHistoryDataContract();
            try
            {
                lock (m_device)
                {
                    result.MeasureHistory =
                        ((IMeasuringConfigurationService)m_device).GetMeasureHistoryData(measureId);
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// The device's count goes into the contract's integer field. On failure that field keeps
        /// whatever value the contract's constructor gave it.
        /// </summary>
        public IntegerDataContract GetMeasuresSize()
        {
            IntegerDataContract result = new IntegerDataContract();
            try
            {
                lock (m_device)
                {
                    result.integer =
                        ((IMeasuringConfigurationService)m_device).GetMeasuresSize();
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// Same as GetMeasuresSize, but for a single device property id.
        /// </summary>
        public IntegerDataContract GetMeasureSize(int devicePropertyId)
        {
            IntegerDataContract result = new IntegerDataContract();
            try
            {
                lock (m_device)
                {
                    result.integer =
                        ((IMeasuringConfigurationService)m_device).GetMeasureSize(devicePropertyId);
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        /// <summary>
        /// Registers the calling client for measuring events with the base host. There is no lock
        /// and no try block, so any exception reaches the caller.
        /// </summary>
        public void SubscribeMeasuringEvent()
        {
            base.SubscribeClientToEvent(EventKind.MeasuringEvent);
        }

        /// <summary>
        /// Removes the calling client's measuring event subscription through the base host, with
        /// the same lack of lock and error wrapping as the subscribe call.
        /// </summary>
        public void UnsubscribeMeasuringEvent()
        {
            base.UnsubscribeClientToEvent(EventKind.MeasuringEvent);
        }

        /// <summary>
        /// Returns subscriptions from the measuring configuration service, converted to the older
        /// SubscriptionBO shape.
        /// </summary>
        public SubscriptionsDataContract GetSubscriptions(bool includeHistory)
        {
            SubscriptionsDataContract result = new SubscriptionsDataContract();
            try
            {
                lock (m_device)
                {
                    result.Subscriptions =
                        ((IMeasuringConfigurationService)m_device).GetSubscriptions(includeHistory)
                        .ConvertAll<SubscriptionBO>(
                            delegate(SubscriptionBOV2 s)
                            {
                                // Each SubscriptionBOV2 is wrapped by constructing a new
                                // SubscriptionBO from it, so the contract holds SubscriptionBO
                                // objects rather than the V2 ones.
                                return new SubscriptionBO(s);
                            });
                    result.Error = new ErrorDataContract(ErrorCode.None);
                }

            }
            catch (Exception exception)
            {
                result.Error =
                    ErrorDataContract.ErrorContractFactory(exception);
            }
            return result;
        }

        #endregion
        #endregion
        #endregion
    }
}
