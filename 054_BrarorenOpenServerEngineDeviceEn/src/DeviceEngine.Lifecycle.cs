/*
 * Manages the device engine's lifecycle and keeps its in-memory devices in step with the data
 * layer. Start attaches handlers to data-layer change events and home-server events, starts the
 * controllers, loads groups, devices and cameras from the data layer into the engine and its
 * controllers, initializes tariffs, marks the engine running, then replays stored property
 * messages. Stop clears camera and security state, saves electrical and generic device data,
 * detaches the data-layer handlers, closes and disposes the home server, raises the stopped event
 * and stops the controllers. The change handlers rebuild device entries and reload subscriptions
 * and tariffs, while security status changes are forwarded to subscribers and to the home server.
 */
#region using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Devices.CameraDevices;
using Braroren.Open.Server.Engine.BusinessObjects.DeviceEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using log4net;
using Braroren.Framework.Messaging;
using Braroren.Framework.Serialization.GenericSerialization;
using Newtonsoft.Json;

#endregion

namespace Braroren.Open.Server.Engine.DeviceEngine
{
	public partial class DeviceEngine : ASubscriber, IDeviceEngine
	{
		#region Api properties

	    /// <summary>
	    /// Re-binds electrical devices to a subscription when a device property changes. Add and
	    /// Modif reload the subscription and its tariffs from the data layer and set the
	    /// usage-total, production and current-tariff values. Delete falls back to the device's
	    /// default subscription. Any exception is caught and logged.
	    /// </summary>
	    private void DataLayer_DevicePropertyChanged(ChangeActionEvent sourceEvent, DevicePropertyBO source)
	    {
	        try
	        {
	            // Properties with no subscription (null source or SubscriptionId of 0 or less) are
	            // ignored for every event kind.
	            if (source != null && source.SubscriptionId > 0)
	            {
	                switch (sourceEvent)
	                {
	                    case ChangeActionEvent.Add:
	                    case ChangeActionEvent.Modif:
	                        // Every electrical device whose Urn equals the property's DeviceUrn
	                        // gets the update. Devices with other URNs are untouched.
	                        this.m_ElectricalDevices.ForEach(electricalDevice =>
	                            {
	                                if ((electricalDevice as IBasicDevice).Urn == source.DeviceUrn)
	                                {
	                                    SubscriptionBOV2 newSubscription = DALAccessor.Instance.DataLayer.GetSubscription(source.SubscriptionId, false);
	                                    List<TariffBO> tariffsBO = DALAccessor.Instance.DataLayer.GetTariffsBySubscriptionId(source.SubscriptionId, false);
	                                    // Find returns null when the subscription's
	                                    // CurrentTariffId is not among its tariffs; that case is
	                                    // handled below by resetting the tariff.
	                                    TariffBO newTariffBO = tariffsBO.Find(t => t.ID == newSubscription.CurrentTariffId);
	                                    electricalDevice.TariffsBO = tariffsBO;
	                                    electricalDevice.SubscriptionId = source.SubscriptionId;
	                                    TrySetDeviceSubscription(electricalDevice, newSubscription);
	                                    // The usage total for the subscription's data type decides
	                                    // IsUsageTotal: if its ID is 7 and the property's UsageId
	                                    // is 7 the device is the usage total, otherwise it is not.
	                                    // A null usage total gives false.
	                                    UsageBO usagetotal = DALAccessor.Instance.DataLayer.GetUsageTotalByMeasureDataType(newSubscription.SubscriptionDataType);
	                                    
	                                    // The two service checks are exclusive, so a device
	                                    // implementing both interfaces only receives the
	                                    // energy-indication values.
	                                    if (electricalDevice is IElectricalEnergyIndicationService)
	                                    {
	                                        if (usagetotal != null)
	                                        {
	                                            (electricalDevice as IElectricalEnergyIndicationService).IsUsageTotal = (usagetotal.ID == source.UsageId);
	                                        }else
	                                        {
	                                            (electricalDevice as IElectricalEnergyIndicationService).IsUsageTotal = false;
	                                        }
	                                        (electricalDevice as IElectricalEnergyIndicationService).IsProduction = newSubscription.IsProduction;
                                        }
	                                    else if (electricalDevice is IVolumeCountIndicationService)
	                                    {
	                                        if (usagetotal != null)
	                                        {
	                                            (electricalDevice as IVolumeCountIndicationService).IsUsageTotal = (usagetotal.ID == source.UsageId);
	                                        }
	                                        else
	                                        {
	                                            (electricalDevice as IVolumeCountIndicationService).IsUsageTotal = false;
	                                        }
	                                        (electricalDevice as IVolumeCountIndicationService).IsProduction = newSubscription.IsProduction;
	                                    }

	                                    if (newTariffBO != null)
	                                    {
	                                        electricalDevice.UpdateTariff(newTariffBO.ID, newTariffBO.Cost);
	                                    }
	                                    else
	                                    {
	                                        // A tariff ID of -1 with cost 0 is what a device
	                                        // receives when no current tariff is found.
	                                        electricalDevice.UpdateTariff(-1, 0);
	                                    }
	                                }
	                            });
	                        break;
	                    // On delete the device falls back to its default subscription, and the
	                    // tariffs are read from that subscription's ID. SubscriptionId is set
	                    // from that subscription as well.
	                    case ChangeActionEvent.Delete:
	                        this.m_ElectricalDevices.ForEach(electricalDevice =>
	                            {
	                                if ((electricalDevice as IBasicDevice).Urn == source.DeviceUrn)
	                                {
	                                    // The delete path only resets subscription and tariff;
	                                    // IsUsageTotal and IsProduction keep their previous
	                                    // values.
	                                    SubscriptionBOV2 newSubscription = GetDefaultSubscription(electricalDevice);
	                                    List<TariffBO> tariffsBO = DALAccessor.Instance.DataLayer.GetTariffsBySubscriptionId(newSubscription.ID, false);
	                                    TariffBO newTariffBO = tariffsBO.Find(t => t.ID == newSubscription.CurrentTariffId);
	                                    electricalDevice.TariffsBO = tariffsBO;
	                                    electricalDevice.SubscriptionId = newSubscription.ID;
	                                    TrySetDeviceSubscription(electricalDevice, newSubscription);

	                                    if (newTariffBO != null)
	                                    {
	                                        electricalDevice.UpdateTariff(newTariffBO.ID, newTariffBO.Cost);
	                                    }
	                                    else
	                                    {
	                                        electricalDevice.UpdateTariff(-1, 0);
	                                    }
	                                }
	                            });
	                        break;
	                }
	            }
	        }
	        catch (Exception ex)
	        {
	            logger.Error(string.Format("Error during DataLayer_DevicePropertyChanged, sourceEvent={0}, source={1}", sourceEvent, source.ID), ex);
	        }
	    }

	    /// <summary>
	    /// Mirrors device changes from the data layer into the engine list, the controllers and the
	    /// groups. There is no try/catch here, so exceptions go back to whoever raised the
	    /// data-layer event.
	    /// </summary>
	    private void DataLayer_OnDeviceChanged(ChangeActionEvent sourceEvent, DeviceBO source)
	    {
	        switch (sourceEvent)
	        {
	            case ChangeActionEvent.Add:
	                AddDeviceToDevicesList(ConvertDevice(source));
	                CreateDeviceInControllers(source);
	                break;
	            case ChangeActionEvent.Modif:
	                // Modif does nothing for a URN the engine does not already hold.
	                IBasicDevice device = this[source.Urn];
                    if (device != null)
                    {
						DeviceBO updatedDevice;
		                // Only a change carrying a configuration is pushed to the controllers and
		                // used as is. Without one, the full device is re-read from the data layer
		                // by URN before the engine entry is rebuilt.
		                if (source.Configuration != null)
		                {
			                ChangeDeviceInControllers(source, device);
							updatedDevice = source;
						}
						else
						{
			                updatedDevice = DALAccessor.Instance.DataLayer.GetDeviceByUrn(source.Urn);
						}

		                // The entry is replaced by removing it by URN and adding a freshly
		                // converted device, rather than by updating the existing object.
		                RemoveDeviceToDevicesList(updatedDevice.Urn);
						AddDeviceToDevicesList(ConvertDevice(updatedDevice));

		                // Groups and the properties-changed notification receive the device
		                // instance fetched before the replacement, not the newly converted one.
		                m_GroupedDeviceManager.UpdateDeviceInGroups(device, updatedDevice);
                        Device_OnPropertiesChanged(device.GetProperties());
                    }
	                break;
	            // The engine entry is removed by URN before RemoveDevice handles the device
	            // itself.
	            case ChangeActionEvent.Delete:
	                RemoveDeviceToDevicesList(source.Urn);
	                RemoveDevice(source);
	                break;
	        }
	    }

		#endregion

        #region ISubscriber used

		/// <summary>
		/// Always reports the subscriber as ready.
		/// </summary>
		public bool Check()
		{
           return true;
		}

		/// <summary>
		/// Any exception is logged and ends the sequence early. In that case m_IsRunning is not set
		/// to true and later steps, such as tariff initialization, are skipped.
		/// </summary>
		public void Start()
		{
		    try
		    {
                ((IMeasuringConfigurationService)m_HomeServer).HistoryItemDataChanged +=OnHistoryItemDataChanged;

                DALAccessor.Instance.DataLayer.DeviceChanged += this.DataLayer_OnDeviceChanged;
                DALAccessor.Instance.DataLayer.CameraChanged += this.DataLayer_OnCameraChanged;
                DALAccessor.Instance.DataLayer.DevicePropertyChanged += this.DataLayer_DevicePropertyChanged;
                DALAccessor.Instance.DataLayer.TariffChanged += this.DataLayer_TariffChanged;
                DALAccessor.Instance.DataLayer.SubscriptionChanged += this.DataLayer_SubscriptionChanged;
                

                // Start the controllers
                StartControllers();

		        // Groups are added before any device is loaded into the controllers.
		        List<GroupBO> groups = DALAccessor.Instance.DataLayer.GetGroups();
		        m_GroupedDeviceManager.AddGroups(groups);

                // Create the devices known by the DB in the controllers
                List<DeviceBO> devices = DALAccessor.Instance.DataLayer.GetDevices();
                if (devices != null)
                {
                    // m_Devices is rebuilt on every Start, so a Restart does not keep entries from
                    // the previous run. A null device list yields an empty list instead of null.
                    m_Devices = ConvertDevices(devices);

		            devices.ForEach(CreateDeviceInControllers);
                }
                else
                {
                    m_Devices = new List<Device>();
                }

                // Create the cameras known by the DB in the controllers
		        List<CameraBOV4> cameras = DALAccessor.Instance.DataLayer.GetCameras();
		        if (cameras != null)
		        {
		            // Cameras are created in the controllers only; they are not added to
		            // m_Devices.
		            cameras.ForEach(CreateDeviceInControllers);
		        }

                // Start to listen the events
                m_SecurityDeviceManager.SecurityStatusChange += OnSecurityDeviceManagerStatusChange;

                // Fire the IDeviceEngine.EngineStarted event
                if (this.m_EngineStarted != null)
                {
                    // EngineStarted is raised before tariffs are initialized and before
                    // m_IsRunning becomes true, so handlers still see IsRunning as false.
                    this.m_EngineStarted(this.HomeServer as IHomeServer);
                }

                ((IMonitoringService)m_HomeServer).ExtendedNotificationResponse += OnExtendedNotificationResponse;

				InitializeTariff();

			    // Set only after every earlier step has succeeded.
			    m_IsRunning = true;

			    // SendPropertiesChangedStored in Start()
			    // on startup not every subscriber is registered on messages when other subscribers send the 
			    // stored messages ...
                SendPropertiesChangedStored();

                // Weather comfort data is loaded last, after the engine is already marked running.
                InitializeDataFromWeatherComfort();

                if (logger.IsInfoEnabled)
                {
                    logger.Info("DeviceEngine started");
                }
            }
		    catch (Exception ex)
		    {
                logger.Error("DeviceEngine Start", ex);
            }
		}

        /// <summary>
        /// Runs work for each history event on its own background thread, so the caller is not
        /// blocked. Only Measurement events do anything. The id is used as a tariff ID: its
        /// subscription is loaded and every electrical device bound to that subscription recomputes
        /// its costs for the last 24 hours.
        /// </summary>
        private void OnHistoryItemDataChanged(int id, string dataName, HistoryItemType type, byte[] data)
        {
            Thread refreshMeasurementsThread = new Thread(() =>
            {
                switch (type)
                {
                    case HistoryItemType.Measurement:
                        try
                        {
                            // First throws when no tariff has this ID. The catch below logs it and
                            // no device is refreshed.
                            TariffBO tariff = DALAccessor.Instance.DataLayer.GetTariffs(false).First(t => t.ID == id);
                            SubscriptionBOV2 subscription = DALAccessor.Instance.DataLayer.GetSubscription(tariff.SubscriptionId, true);
                            foreach (IElectricalDevice device in m_ElectricalDevices)
                            {
                                if (device.SubscriptionId == subscription.ID)
                                {
                                    device.RefreshCostsForLast24(subscription);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            logger.Error("Unable to refresh costs for the last 24h", e);
                        }
                        break;
                }
            });
            // A background thread does not keep the process alive at shutdown.
            refreshMeasurementsThread.IsBackground = true;
            // The managed thread ID gives each refresh thread a distinct name in logs.
            refreshMeasurementsThread.Name = "RefreshCostsForLast24 " + refreshMeasurementsThread.ManagedThreadId;
            refreshMeasurementsThread.Start();
        }

        #endregion

        #region Api methods
        /// <summary>
        /// Gets the Description of the service.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public string Description
        {
            get { return "Engine used to managed all kind of devices"; }
        }

        /// <summary>
        /// Gets the  value indicating whether the exchange with the device adapter is open.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public bool IsRunning
        {
            get { return m_IsRunning; }
        }

        /// <summary>
        /// Stops IDeviceEngine job.
        /// </summary>
		public void Stop()
		{
		    // Steps run in a fixed order and the first exception skips the rest. For example, a
		    // failing SaveData leaves the data-layer handlers attached, m_IsRunning unchanged and
		    // the controllers running.
		    try
		    {

                m_SipCamerasForIss.Clear();
		        UnregisterIssNotifications();

		        RemoveAllStoredSecurityMessages();

		        m_GroupedDeviceManager.Clean();
		        // The security manager is guarded against null here, though other handlers use it
		        // without a check.
		        if (m_SecurityDeviceManager != null)
		        {
		            m_SecurityDeviceManager.SecurityStatusChange -= OnSecurityDeviceManagerStatusChange;
		            m_SecurityDeviceManager.Clean();
		        }

		        // Saving happens while holding the list's SyncRoot, so other code locking the same
		        // object cannot change the list during the loop.
		        lock (((ICollection)m_ElectricalDevices).SyncRoot)
                {
                    m_ElectricalDevices.ForEach(electricalDevices =>
                    {
                        electricalDevices.SaveData();
                    });
                }

                lock (((ICollection)m_GenericDevices).SyncRoot)
                {
                    m_GenericDevices.ForEach(genericDevice =>
                    {
                        ((IGenericDeviceService)genericDevice).SaveData();
                    });
                }

                // Only the data-layer handlers are detached here; the history-item handler
                // attached in Start is not removed.
                DALAccessor.Instance.DataLayer.DeviceChanged -= this.DataLayer_OnDeviceChanged;
                DALAccessor.Instance.DataLayer.CameraChanged -= this.DataLayer_OnCameraChanged;
                DALAccessor.Instance.DataLayer.DevicePropertyChanged -= this.DataLayer_DevicePropertyChanged;
                DALAccessor.Instance.DataLayer.TariffChanged -= this.DataLayer_TariffChanged;
                DALAccessor.Instance.DataLayer.SubscriptionChanged -= this.DataLayer_SubscriptionChanged;

                // The home server is unhooked and told the service is closing before it is
                // disposed, so its closing notification is raised while it is still usable.
                if (m_HomeServer != null)
                {
                    // Stop to listen the events
                    ((IMonitoringService) m_HomeServer).ExtendedNotificationResponse -= OnExtendedNotificationResponse;

                    // Fire the IServiceProvider.ServiceClosing event
                    ((IMonitoringService) m_HomeServer).FireServiceClosingEvent();

                    // Close the device server
                    ((IDisposable)m_HomeServer).Dispose();
                }

                // m_IsRunning is cleared before EngineStopped fires, so handlers see the engine as
                // stopped. The controllers are stopped after that.
                m_IsRunning = false;

                // Fire the IDeviceEngine.EngineStopped event
                if (this.m_EngineStopped != null)
                {
                    this.m_EngineStopped();
                }

                // Stop the controllers
                StopControllers();

                if (logger.IsInfoEnabled)
                {
                    logger.Info("DeviceEngine stopped");
                }
            }
	        catch (Exception ex)
	        {
                logger.Error("DeviceEngine Stop", ex);
            }
		}

		/// <summary>
		/// Restart the all engine and reconnect the device service exchange.
		/// </summary>
		public void Restart()
		{
			// Stop and Start each catch their own exceptions, so Start runs even if Stop failed
			// partway.
			Stop();
			Start();
		}

        #endregion

        #region Private methods

        /// <summary>
        /// A null status is ignored. A blocked status wraps a blocking-done message in a scheduler
        /// delay of BLOCKING_TIMEOUT seconds and fires it, so it is delivered after the timeout.
        /// Engine subscribers and then the home server are notified of every non-null status.
        /// </summary>
        private void OnSecurityDeviceManagerStatusChange(SecurityStatusDataContract newSecurityStatus)
        {
            // Send a notification because of a Security change
            if (newSecurityStatus != null)
            {
				if (newSecurityStatus.IsBlocked)
				{
                    SecurityBlockingDoneMessage securityBlockingDoneMessage = m_SecurityDeviceManager.GenerateSecurityBlockingDoneMessage();
					// When the manager produces no blocking-done message, nothing is scheduled,
					// but subscribers are still notified.
					if (securityBlockingDoneMessage != null)
					{

                        EngineMessage.SchedulerEngine.SchedulerDelayMessage schedulerDelayMessage = new EngineMessage.SchedulerEngine.SchedulerDelayMessage(SecurityDeviceManager.BLOCKING_TIMEOUT.TotalSeconds, securityBlockingDoneMessage);

                        this.FireMessage(schedulerDelayMessage);
					}
				}

                if (m_SecurityStatusChanged != null)
                {
                    m_SecurityStatusChanged(newSecurityStatus);
                }

                // Notify the rest api connection device service
                if (m_HomeServer != null)
                {
                    ((ISecurityDeviceService)m_HomeServer).FireSecurityStatusChangeEvent(newSecurityStatus);
                }
	            else
	            {
	                logger.Error("ERROR : the HomeServer doesnt exist and can notifiy the security status modification");
	            }
            }
        }

        /// <summary>
        /// Hands a non-null security action to the security manager; a null message is only logged
        /// at debug level.
        /// </summary>
        private void TreatSecurityMessage(SecurityActionMessage securityMessage)
        {
            if (securityMessage != null)
            {
                m_SecurityDeviceManager.TreatSecurityMessage(securityMessage);
            }
            else
            {
                if (logger.IsDebugEnabled)
                {
                    logger.Debug("DeviceEngine TreatSecurityMessage securityMessage null");
                }
            }
        }

        /// <summary>
        /// Delegates the reset to the home server through its database configuration service. The
        /// cast throws if the home server does not implement that interface.
        /// </summary>
        private void TreatResetServerMessage(EngineMessage.System.ResetServerMessage resetServerMessage)
        {
            ((IDatabaseConfigurationService)m_HomeServer).Reset();
        }

        /// <summary>
        /// Delegates the restart to the home server's settings configuration service. The message
        /// contents are not used.
        /// </summary>
        private void TreatRestartServerMessage(EngineMessage.System.RestartServerMessage restartServerMessage)
        {
            ((ISettingsConfigurationService)m_HomeServer).Restart();
        }

        #endregion
    }
}
