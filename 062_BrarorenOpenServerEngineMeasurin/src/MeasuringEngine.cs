/*
 * Keeps measure configurations, subscriptions and tariffs in memory and feeds device readings into
 * a MeasuringDataManager that caches and flushes them. Start loads tariffs, then measures, then
 * subscriptions from the data layer and hooks its change events. It registers cyclic reads or
 * device subscriptions through FireMessage, and Stop undoes all of this, flushes the data and
 * clears the caches. TreatMessage sends each incoming gateway message to a handler that stores
 * values, switches subscription tariffs, or flushes on hour, day and month changes. A system clock
 * change prunes stored history that now lies in the future. The dictionaries and
 * registered-message lists are reached from data-layer events, message handling and the
 * time-change event, and each is guarded by a lock on its ICollection.SyncRoot.
 */
using Braroren.Framework.IO.Compression;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Server.Engine.EngineMessage.MeasuringEngine;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Open.Server.Engine.EngineMessage.SequenceEngine;
using Braroren.Open.Server.Engine.MeasuringEngine.DataSerialization;
using Braroren.Open.Server.DAL.DALAccessor;
using Microsoft.Win32;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using log4net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.MeasuringEngine
{
    /// <summary>
    /// The measuring engine
    /// </summary>
    public class MeasuringEngine : ASubscriber, IMeasuringEngine
    {
        #region Attributes

        /// <summary>
        /// The measuring engine id
        /// </summary>
        public const string ENGINEID = "MeasuringEngine";

        /// <summary>
        /// Errors from the data-layer event handlers and from tariff actions go to this logger, as
        /// do the debug traces written on day changes and system time changes.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.MeasuringEngine");

        private static readonly ILog systemLogger = LogManager.GetLogger("SystemInfoLogger");

        /// <summary>
        /// 60 minutes, the delay to use for automatic data flush thread
        /// </summary>
        private static int DELAY_FOR_AUTOMATIC_DATA_FLUSH = 60; 

        #region String constants

        /// <summary>
        /// The data allowed size per measure
        /// </summary>
        private static Dictionary<int, int> MEASURES_ALLOWED_SIZE = new Dictionary<int, int>(){{10,  6291456}, 
                                                                                               {25, 2516582}, 
                                                                                               {50, 1258291}, 
                                                                                               {75, 838860}, 
                                                                                               {100, 629145}};

        /// <summary>
        /// The tariff property name
        /// </summary>
        private static string TARIFF_PROPERTY_NAME = "TariffStatus";

        /// <summary>
        /// The subscription id parameter name
        /// </summary>
        private static string SUBSCRIPTION_ID = "SubscriptionId";

        /// <summary>
        /// The measure configuration id parameter name
        /// </summary>
        private static string MEASURE_CONFIGURATION_ID = "MeasureConfigurationId";
        #endregion

        /// <summary>
        /// True if engine is running, false instead
        /// </summary>
        private bool m_IsRunning = false;

        /// <summary>
        /// The measures
        /// </summary>
        private Dictionary<int, MeasureConfiguration> m_Measures;

        /// <summary>
        /// The subscriptions
        /// </summary>
        private Dictionary<int, SubscriptionBOV2> m_Subscriptions;

        /// <summary>
        /// The list of registered cyclic messages
        /// </summary>
        private List<SchedulerCyclicMessage> m_RegisteredCyclicMessages = null;

        /// <summary>
        /// The list of registered device messages
        /// </summary>
        private List<DeviceSubscribeMessage> m_RegisteredDeviceMessages = null;

        /// <summary>
        /// Built in the constructor around the same m_Measures dictionary instance that this class
        /// fills. Most of this class's calls into the manager are made while holding, or just after
        /// releasing, that dictionary's SyncRoot lock.
        /// </summary>
        private MeasuringDataManager m_MeasuringDataManager;

        /// <summary>
        /// Kept so that Stop can cancel exactly this cyclic registration by its Id. It is null
        /// between Stop and the next Start.
        /// </summary>
        private SchedulerCyclicMessage m_PeriodicFlushingMsg;

        /// <summary>
        /// Tariffs already loaded ordered by tariff Id
        /// </summary>
        private Dictionary<int, TariffBO> m_Tariffs;

        /// <summary>
        /// Time of the last TimeChanged event seen. Because it starts at DateTime.MinValue, the
        /// first event is always far outside the five-second window and is acted on.
        /// </summary>
        private DateTime m_LastTimeChangeDateTime = DateTime.MinValue;

        /// <summary>
        /// Debounce window for clock changes. An event closer than five seconds, in either
        /// direction, to the previous event is ignored by FireSystemTimeChange.
        /// </summary>
        private TimeSpan m_TimeChangeDelay = new TimeSpan(0,0,5);
        #endregion

        #region Constructor
        /// <summary>
        /// Create a new instance of MeasuringEngine
        /// </summary>
        public MeasuringEngine()
        {
            // m_Measures must be created before the data manager below, which is handed this very
            // dictionary instance rather than a copy made later.
            m_Tariffs = new Dictionary<int, TariffBO>();
            m_Measures = new Dictionary<int, MeasureConfiguration>();
            m_RegisteredCyclicMessages = new List<SchedulerCyclicMessage>();
            m_MeasuringDataManager = new MeasuringDataManager(m_Measures);
            m_RegisteredDeviceMessages = new List<DeviceSubscribeMessage>();
            m_Subscriptions = new Dictionary<int, SubscriptionBOV2>();
            // These are the message types TreatMessage has a branch for. Adding a type means
            // adding it both here and as a branch in TreatMessage.
            m_SubscribedTypeList.AddRange(new Type[]{
                typeof(DevicePropertyListReadResponseMessage), 
                typeof(PeriodicMeasureSavingMessage), 
                typeof(HourHasChangedMessage), 
                typeof(DayHasChangedMessage), 
                typeof(MonthHasChangedMessage),
                typeof(DeviceReadResponseMessage),
                typeof(ResetMeasureCounterMessage),
                typeof(ElectricalDeviceTariffListMessage),
                typeof(TariffActionMessage)
            });
            // Hooked in the constructor rather than in Start, so clock changes are handled even
            // while the engine is stopped. Stop does not detach this handler.
            SystemEvents.TimeChanged += new EventHandler(this.SystemEvents_TimeChanged);
        }
        #endregion

        #region Public members
        /// <inheritdoc/>
        public bool Check()
        {
            // Reports healthy only after Start has completed and while the data manager's own
            // check passes. The null test comes first in the && chain, so Check returns false
            // instead of calling into a missing manager.
            return IsRunning && m_MeasuringDataManager != null && m_MeasuringDataManager.Check();
        }

        /// <inheritdoc/>
        public void Start()
        {
            // The five handlers are attached before the caches are filled. Stop detaches the same
            // five.
            DALAccessor.Instance.DataLayer.DevicePropertyChanged += DataLayer_DevicePropertyChanged;
            DALAccessor.Instance.DataLayer.DeviceChanged += DataLayer_DeviceChanged;
            DALAccessor.Instance.DataLayer.SubscriptionChanged += DataLayer_SubscriptionChanged;
			DALAccessor.Instance.DataLayer.SubscriptionTariffChangesHistoryChanged += DataLayer_SubscriptionTariffChangesHistoryChanged;
            DALAccessor.Instance.DataLayer.TariffChanged += DataLayer_TariffChanged;
            // Tariffs must load before subscriptions. AddSubscription calls
            // UpdateTariffChangeEmpty, which seeds a subscription's history only when its current
            // tariff is already in m_Tariffs; loading in the other order would skip that seed for
            // every subscription.
            var tariffs = DALAccessor.Instance.DataLayer.GetTariffs(false);
            InitializeTariffs(tariffs);

            // InitializeMeasures keeps only the properties whose MeasureType is not NoMeasure, and
            // registers a gateway message for each one it keeps.
            var AllDeviceProperties = DALAccessor.Instance.DataLayer.GetDeviceProperties(false);
            InitializeMeasures(AllDeviceProperties);

            var subscriptions = DALAccessor.Instance.DataLayer.GetSubscriptions(false);
            InitializeSubscriptions(subscriptions);


            // Message processing starts only after the three caches are filled, so early readings
            // can find their configurations.
            StartMessageProcessing();

            // Registers a scheduler message that sends PeriodicMeasureSavingMessage every
            // DELAY_FOR_AUTOMATIC_DATA_FLUSH minutes. TreatPeriodicMeasureSavingMessage answers
            // each one with FlushAndCheck.
            m_PeriodicFlushingMsg = new SchedulerCyclicMessage(TimeSpan.FromMinutes(DELAY_FOR_AUTOMATIC_DATA_FLUSH), new PeriodicMeasureSavingMessage());//No correlation...
            FireMessage(m_PeriodicFlushingMsg);
            // Set last, so Check keeps returning false while Start is still running or after Start
            // throws partway.
            m_IsRunning = true;
        }

        /// <inheritdoc/>
        public void Stop()
        {
            // Stop must follow a Start, because the periodic flush message created by Start is
            // read just below to build the unsubscription.
            DALAccessor.Instance.DataLayer.DevicePropertyChanged -= DataLayer_DevicePropertyChanged;
            DALAccessor.Instance.DataLayer.DeviceChanged -= DataLayer_DeviceChanged;
            DALAccessor.Instance.DataLayer.SubscriptionChanged -= DataLayer_SubscriptionChanged;
			DALAccessor.Instance.DataLayer.SubscriptionTariffChangesHistoryChanged -= DataLayer_SubscriptionTariffChangesHistoryChanged;
            DALAccessor.Instance.DataLayer.TariffChanged -= DataLayer_TariffChanged;
            
            // Cancels the hourly flush registration by the Id of the message that Start fired.
            FireMessage(new SequenceUnsubscriptionMessage(m_PeriodicFlushingMsg.Id));
            m_PeriodicFlushingMsg = null;

            // Message processing stops before the flush, so no new reading is stored while
            // FlushAllDataAndKillThread writes out the cached data.
            StopMessageProcessing();
            // Data is flushed before the caches are cleared, so no pending values are lost.
            // Subscriptions are cleared here too, and Start reloads them.
            m_MeasuringDataManager.FlushAllDataAndKillThread();
            // Sends the unregistration for each cached measure and then empties m_Measures, which
            // is the same dictionary instance the data manager was constructed with.
            CleanMeasures();
            lock (((ICollection)m_Subscriptions).SyncRoot)
            {
                // Each cached subscription that has a tariff device URN gets a
                // DeviceUnsubscribeMessage before the dictionary is cleared. Subscriptions with an
                // empty URN send nothing.
                new List<SubscriptionBOV2>(m_Subscriptions.Values).ForEach(subscription => RemoveGatewayMessage(subscription));
                m_Subscriptions.Clear();
            }
            CleanTariffs();
            m_IsRunning = false;
        }

        /// <inheritdoc/>
        public void Restart()
        {
            // Clears every cache and reloads it from the data layer. The periodic flush is
            // re-registered under a new message.
            Stop();
            Start();
        }

        ///<inheritdoc/>
        public string Description
        {
            get
            {
                return "The engine used to measure device properties";
            }
        }

        ///<inheritdoc/>
        public bool IsRunning
        {
            get { return m_IsRunning; }
        }

        ///<inheritdoc/>
        public void SetTariffValue(int tariffId, double cost)
        {
            // Ids of zero or below are ignored. The manager records the new cost first, and then
            // the data layer stores it as the tariff's current cost. This method does not update
            // the Cost cached in m_Tariffs.
            if(tariffId > 0)
            {
               m_MeasuringDataManager.StoreTariff(tariffId, cost);
               DALAccessor.Instance.DataLayer.SetTariffCurrentCost(tariffId, cost);
            }
        } 

        #region DataLayer events subscribtion
        /// <summary>
        ///  Called when [dataLayer device property has changed] = DataLayer_DevicePropertyChanged
        /// </summary>
        /// <param name="sourceEvent">The <see cref="Common.Enumerations.ChangeActionEvent"/> instance containing the event data</param>
        /// <param name="source">The <see cref="Common.BusinessLayer.BusinessObjects.DevicePropertyBO"/> instance containing the event data</param>
        private void DataLayer_DevicePropertyChanged(ChangeActionEvent sourceEvent, DevicePropertyBO source)
        {
            // Exceptions are logged and not rethrown, so a failure in one change does not
            // propagate back to whoever raised the data-layer event.
            try
            {
                if (source != null)
                {
                    switch (sourceEvent)
                    {
                        case ChangeActionEvent.Added:
                            AddMeasureConfiguration(source);
                            break;
                        case ChangeActionEvent.Modified:
                            UpdateMeasureConfiguration(source);
                            break;
                        case ChangeActionEvent.Deleted:
                            RemoveMeasureConfiguration(source);
                            break;
                    }
                    // After any add, modify or delete, the per-measure size limit is recomputed
                    // from the total number of measuring properties in the data layer.
                    CheckAndUpdateMeasureSize();
                }
            }
            catch(Exception ex)
            {
                logger.Error(string.Format("Error during DataLayer_DevicePropertyChanged, sourceEvent={0}, source={1}", sourceEvent, source.ID), ex);
            }
        }

        /// <summary>
        /// Called when [dataLayer device has changed] = DataLayer_DeviceChanged
        /// </summary>
        /// <param name="sourceEvent">The <see cref="Common.Enumerations.ChangeActionEvent"/> instance containing the event data</param>
        /// <param name="source">The <see cref="Common.BusinessLayer.BusinessObjects.DeviceBO"/> instance containing the event data</param>
        private void DataLayer_DeviceChanged(ChangeActionEvent sourceEvent, DeviceBO source)
        {
            try
            {
                if (source != null)
                {
                    // Only deletions are acted on. The device's measure and the subscription that
                    // uses it as tariff device are dropped, and then the measure sizes are
                    // recomputed for the new count.
                    if (sourceEvent == ChangeActionEvent.Deleted)
                    {
                        RemoveMeasureConfigurationByDeviceUrn(source);
                        CheckAndUpdateMeasureSize();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(string.Format("Error during DataLayer_DeviceChanged, sourceEvent={0}, source={1}", sourceEvent, source.ID), ex);
            }
        }

        /// <summary>
        /// Called when [Subscription has changed] = DataLayer_SubscriptionChanged
        /// </summary>
        /// <param name="sourceEvent">The <see cref="Common.Enumerations.ChangeActionEvent"/> instance containing the event data</param>
        /// <param name="source">The <see cref="Common.BusinessLayer.BusinessObjects.SubscriptionBOV2"/> instance containing the event data</param>
        private void DataLayer_SubscriptionChanged(ChangeActionEvent sourceEvent, SubscriptionBOV2 source)
        {
            try
            {
                if (source != null)
                {
                    switch (sourceEvent)
                    {
                        case ChangeActionEvent.Added:
                            AddSubscription(source);
                            break;
                        case ChangeActionEvent.Modified:
                            UpdateSubscription(source);
                            break;
                        case ChangeActionEvent.Deleted:
                            RemoveSubscription(source);
                            break;
                    }
                }
            }
            catch(Exception ex)
            {
                logger.Error(string.Format("Error during DataLayer_SubscriptionChanged, sourceEvent={0}, source={1}", sourceEvent, source.ID), ex);
            }
        }

		/// <summary>
		/// Called when [Subscription changed] = DataLayer_SubscriptionTariffChangesHistoryChanged
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="data">The data.</param>
		private void DataLayer_SubscriptionTariffChangesHistoryChanged(int id, byte[] data)
		{
			// Only the size of the new history is recorded, on the cached subscription.
			// UpdateTariffChangeEmpty treats a size of zero or less as no history. An id that is
			// not in the cache is ignored.
			lock (((ICollection)m_Subscriptions).SyncRoot)
			{
				SubscriptionBOV2 subscription = null;
				m_Subscriptions.TryGetValue(id, out subscription);
				if (subscription != null)
				{
					subscription.TariffChangesHistorySize = data.Length;
				}
			}
		}

        /// <summary>
        /// Called when [tariff changed] = Data layer tariff changed.
        /// </summary>
        /// <param name="sourceEvent">The <see cref="Common.Enumerations.ChangeActionEvent"/> instance containing the event data</param>
        /// <param name="source">The <see cref="Common.BusinessLayer.BusinessObjects.TariffBO"/> instance containing the event data</param>
        private void DataLayer_TariffChanged(ChangeActionEvent sourceEvent, TariffBO source)
        {
            // Keeps m_Tariffs in step with the data layer. No gateway registration depends on
            // tariffs, so nothing is fired here.
            if (source != null)
            {
                switch (sourceEvent)
                {
                    case ChangeActionEvent.Added:
                        // An Added tariff whose id is already cached is ignored and does not
                        // replace the existing entry.
                        lock (((ICollection)m_Tariffs).SyncRoot)
                        {
                            if(!m_Tariffs.ContainsKey(source.ID))
                            {
                                m_Tariffs.Add(source.ID, source);
                            }
                        }
                        break;
                    case ChangeActionEvent.Modified:
                        lock (((ICollection)m_Tariffs).SyncRoot)
                        {
                            if (m_Tariffs.ContainsKey(source.ID))
                            {
                                /*
                                 * Bien sûr si le cout du tarif a changé, il faut logger la data
                                 * */
                                if (m_Tariffs[source.ID].Cost != source.Cost)
                                {
                                    // The comparison uses the cached object, so it has to run
                                    // before the entry is replaced just below. For example, a
                                    // cached cost of 0.15 and an incoming 0.17 stores 0.17 in the
                                    // manager, while equal costs store nothing.
                                    m_MeasuringDataManager.StoreTariff(source.ID, source.Cost);
                                }
                                // A Modified event for an id that is not cached is dropped; the
                                // tariff is not added.
                                m_Tariffs[source.ID] = source;
                            }
                        }
                        break;
                    case ChangeActionEvent.Deleted:
                        lock (((ICollection)m_Tariffs).SyncRoot)
                        {
                            if(m_Tariffs.ContainsKey(source.ID))
                            {
                                m_Tariffs.Remove(source.ID);
                            }
                        }
                        break;
                }
            }
        }
        #endregion

        #region Measures managements
        /// <summary>
        /// Initializes the measures
        /// </summary>
        /// <param name="deviceProperties">The device properties</param>
        private void InitializeMeasures(List<DevicePropertyBO> deviceProperties)
        {
            // Unlike AddMeasureConfiguration, there is no ContainsKey test here. The method
            // expects m_Measures to be empty, which Stop's CleanMeasures ensures before a restart.
            // A duplicate id makes Dictionary.Add throw ArgumentException out of Start.
            if(deviceProperties != null)
            {
                deviceProperties.ForEach(deviceProperty =>
                    {
                        if (deviceProperty.MeasureType != MeasureType.NoMeasure)
                        {
                            var newMeasureConfiguration = new MeasureConfiguration(deviceProperty);
                            lock (((ICollection)m_Measures).SyncRoot)
                            {
                                m_Measures.Add(newMeasureConfiguration.Id, newMeasureConfiguration);
                                // The meter is registered with the manager under the same lock
                                // that adds it to the dictionary, so the two never disagree to
                                // another lock holder.
                                m_MeasuringDataManager.AddNewMeter(newMeasureConfiguration);
                            }
                            // Called outside the m_Measures lock. CreateGatewayMessage takes its
                            // own locks on the registered-message lists.
                            CreateGatewayMessage(newMeasureConfiguration);
                        }
                    });
            }
        }

        /// <summary>
        /// Cleans the measures
        /// </summary>
        private void CleanMeasures()
        {
            lock (((ICollection)m_Measures).SyncRoot)
            {
                new List<MeasureConfiguration>(m_Measures.Values).ForEach(measureConfiguration =>
                    {
                        RemoveGatewayMessage(measureConfiguration);
                    });
                m_Measures.Clear();
            }
        }

		/// <summary>
		/// Adds the measureConfiguration
		/// </summary>
		/// <param name="deviceProperty">The device property.</param>
		private void AddMeasureConfiguration(DevicePropertyBO deviceProperty)
		{
			// Inserts use MeasureConfiguration.Id as the key, while lookups in this class use the
			// device property ID. The two must therefore be equal for updates and removals to find
			// the entry.
			if (deviceProperty != null && deviceProperty.MeasureType != MeasureType.NoMeasure)
			{
				MeasureConfiguration newMeasureConfiguration = null;
				lock (((ICollection)m_Measures).SyncRoot)
				{
					// A repeated Added event for a cached id is ignored, so neither the meter nor
					// the registration is created twice.
					if (!m_Measures.ContainsKey(deviceProperty.ID))
					{
						newMeasureConfiguration = new MeasureConfiguration(deviceProperty);
						m_MeasuringDataManager.AddNewMeter(newMeasureConfiguration);
						m_Measures.Add(newMeasureConfiguration.Id, newMeasureConfiguration);
					}
				}

				// newMeasureConfiguration stays null when the id was already present, which skips
				// the registration.
				if (newMeasureConfiguration != null)
				{
					CreateGatewayMessage(newMeasureConfiguration);
				}
			}
		}

        /// <summary>
        /// Updates the measureConfiguration
        /// </summary>
        /// <param name="deviceProperty">The device property.</param>
        private void UpdateMeasureConfiguration(DevicePropertyBO deviceProperty)
        {
            // An unknown id is treated as an add, and a switch to NoMeasure is treated as a
            // removal. Otherwise the entry is replaced only when one of seven compared fields
            // differs.
            if(deviceProperty != null)
            {
                MeasureConfiguration oldMeasureConfiguration = null, newMeasureConfiguration = null;
                lock (((ICollection)m_Measures).SyncRoot)
                {
                    oldMeasureConfiguration = null;
                    m_Measures.TryGetValue(deviceProperty.ID, out oldMeasureConfiguration);
                    if (oldMeasureConfiguration != null)
                    {
                        if (deviceProperty.MeasureType != MeasureType.NoMeasure)
                        {
                            newMeasureConfiguration = new MeasureConfiguration(deviceProperty);
                            // A change in any of these seven fields re-registers the measure. Any
                            // other property edit keeps the old configuration object and its
                            // registration. For example, moving Periodicity from 5 to 15 minutes
                            // takes the property out of the 5-minute cyclic read and adds it to a
                            // 15-minute one.
                            if (
                                newMeasureConfiguration.DeviceUrn != oldMeasureConfiguration.DeviceUrn ||
                                newMeasureConfiguration.Enabled != oldMeasureConfiguration.Enabled ||
                                newMeasureConfiguration.GarbagePeriodicity != oldMeasureConfiguration.GarbagePeriodicity ||
                                newMeasureConfiguration.MaxSize != oldMeasureConfiguration.MaxSize ||
                                newMeasureConfiguration.MeasuringType != oldMeasureConfiguration.MeasuringType ||
                                newMeasureConfiguration.Periodicity != oldMeasureConfiguration.Periodicity ||
                                newMeasureConfiguration.PropertyName != oldMeasureConfiguration.PropertyName)
                            {
                                // The dictionary entry is swapped before the gateway update.
                                // UpdateGatewayMessage works only from the two objects it is
                                // given, so this order does not affect it.
                                m_Measures[deviceProperty.ID] = newMeasureConfiguration;
                                UpdateGatewayMessage(oldMeasureConfiguration, newMeasureConfiguration);
                            }
                        }
                        else
                        {
                            // RemoveMeasureConfiguration takes the m_Measures lock again. Monitor
                            // locks are reentrant for the thread that holds them, so this nested
                            // call does not block. Switching a property to NoMeasure also deletes
                            // its stored measure history.
                            RemoveMeasureConfiguration(deviceProperty);
                        }
                    }
                    else
                    {
                        // A Modified event for a property that is not yet measured adds it, as
                        // happens when its MeasureType changes away from NoMeasure.
                        AddMeasureConfiguration(deviceProperty);
                    }
                }
                
            }
        }

        /// <summary>
        /// Removes the measureConfiguration
        /// </summary>
        /// <param name="deviceProperty">The device property.</param>
        private void RemoveMeasureConfiguration(DevicePropertyBO deviceProperty)
        {
            // The gateway unregistration and meter removal happen under the lock. The cached
            // values and stored history are cleaned afterwards, outside it. History is deleted
            // even when the id was not in the cache.
            if (deviceProperty != null)
            {
                MeasureConfiguration oldMeasureConfiguration;
                lock (((ICollection)m_Measures).SyncRoot)
                {
                    oldMeasureConfiguration = null;
                    m_Measures.TryGetValue(deviceProperty.ID, out oldMeasureConfiguration);
                    if (oldMeasureConfiguration != null)
                    {
                        RemoveGatewayMessage(oldMeasureConfiguration);
                        m_MeasuringDataManager.RemoveMeter(oldMeasureConfiguration);
                    }
                    m_Measures.Remove(deviceProperty.ID);
                }
                m_MeasuringDataManager.CleanMeasures(deviceProperty.ID);
                DALAccessor.Instance.DataLayer.RemoveMeasureHistoryByDevicePropertyId(deviceProperty.ID);
            }
        }

        /// <summary>
        /// Removes the measureConfiguration with the device urn.
        /// </summary>
        /// <param name="device">The device.</param>
        private void RemoveMeasureConfigurationByDeviceUrn(DeviceBO device)
        {
            if (device != null)
            {
                MeasureConfiguration measureToRemove;
                lock (((ICollection)m_Measures).SyncRoot)
                {
                    // FirstOrDefault removes at most one measure per call, even when several
                    // measures share the device URN.
                    measureToRemove = m_Measures.Values.Where(measure => measure.DeviceUrn == device.Urn).FirstOrDefault();
                    if (measureToRemove != null)
                    {
                        m_Measures.Remove(measureToRemove.Id);
                        m_MeasuringDataManager.RemoveMeter(measureToRemove);
                        RemoveGatewayMessage(measureToRemove);
                    }
                }
                lock (((ICollection)m_Subscriptions).SyncRoot)
                {
                    // string.Equals compares by value, so a subscription whose tariff URN is null
                    // or empty does not match a device with a real URN. At most one subscription
                    // is handled per call.
                    SubscriptionBOV2 subscriptionToUpdate = m_Subscriptions.Values.Where(subs => string.Equals(subs.DeviceTariffUrn, device.Urn)).FirstOrDefault();
                    if (subscriptionToUpdate != null)
                    {
                        subscriptionToUpdate.DeviceTariffUrn = string.Empty;
                        RemoveGatewayMessage(subscriptionToUpdate);
                    }
                }
            }
        }

        /// <inheritdoc/>
        public MeasureHistoryBO GetCachedMeasures(int measureId, DateTime start, DateTime end, bool excludeStoredData)
        {
            // Passes the request straight to the data manager, with excludeStoredData unchanged.
            return m_MeasuringDataManager.GetCachedMeasures(measureId, start, end, excludeStoredData);
        }
        #endregion

        #region Subscriptions management
        /// <summary>
        /// Initializes the subscriptions.
        /// </summary>
        /// <param name="subscriptions">The subscriptions to initialize.</param>
        private void InitializeSubscriptions(List<SubscriptionBOV2> subscriptions)
        {
            // A null or empty list adds nothing. Each subscription goes through AddSubscription,
            // which registers the subscription and may seed its tariff history.
            if (subscriptions != null && subscriptions.Count > 0)
            {
                subscriptions.ForEach(subscription =>
                {
                    AddSubscription(subscription);
                });
            }
        }

        /// <summary>
        /// Adds the subscription.
        /// </summary>
        /// <param name="subscription">The subscription to add.</param>
        private void AddSubscription(SubscriptionBOV2 subscription)
        {
            if (subscription != null)
            {
                lock (((ICollection)m_Subscriptions).SyncRoot)
                {
                    // Dictionary.Add throws on an id that is already present.
                    // DataLayer_SubscriptionChanged logs that, while during Start the exception
                    // leaves Start.
                    m_Subscriptions.Add(subscription.ID, subscription);
                }
                // Registration and the history seed run outside the subscription lock.
                // UpdateTariffChangeEmpty takes the tariff lock instead.
                CreateGatewayMessage(subscription);
                UpdateTariffChangeEmpty(subscription);
            }
        }

        /// <summary>
        /// Updates the subscription.
        /// </summary>
        /// <param name="subscription">The subscription to update.</param>
        private void UpdateSubscription(SubscriptionBOV2 subscription)
        {
            if (subscription != null)
            {
                SubscriptionBOV2 oldSubscription;
                lock (((ICollection)m_Subscriptions).SyncRoot)
                {
                    oldSubscription = null;
                    m_Subscriptions.TryGetValue(subscription.ID, out oldSubscription);
                    if (oldSubscription != null)
                    {
                        // Only a change of current tariff or of tariff device URN is acted on.
                        // Changes to other fields leave the old cached object in place.
                        if (oldSubscription.CurrentTariffId != subscription.CurrentTariffId ||
                            oldSubscription.DeviceTariffUrn != subscription.DeviceTariffUrn)
                        {
                            // A new current tariff is recorded in the manager's subscription
                            // history. For example, going from tariff 3 to tariff 5 stores tariff
                            // 5 for this subscription id.
                            if (subscription.CurrentTariffId != oldSubscription.CurrentTariffId)
                            {
                                m_MeasuringDataManager.StoreSubscription(subscription.ID, subscription.CurrentTariffId);
                            }

                            // There are three cases. A new non-empty URN that differs from the old
                            // one is re-registered by removing the old registration and creating a
                            // new one. A new empty URN where the old one was set is unregistered.
                            // An unchanged URN keeps its registration.
                            if (!string.IsNullOrEmpty(subscription.DeviceTariffUrn))
                            {
                                if (subscription.DeviceTariffUrn != oldSubscription.DeviceTariffUrn)
                                {
                                    UpdateGatewayMessage(oldSubscription, subscription);
                                }
                            }
                            else if (!string.IsNullOrEmpty(oldSubscription.DeviceTariffUrn))
                            {
                                RemoveGatewayMessage(oldSubscription);
                            }

                            m_Subscriptions[subscription.ID] = subscription;

                            // Seeds a first history entry only when the subscription still has
                            // none; see UpdateTariffChangeEmpty.
                            UpdateTariffChangeEmpty(m_Subscriptions[subscription.ID]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the tariff change empty with the subscription.
        /// </summary>
        /// <param name="subscription">The subscription to use to update the tariff change empty.</param>
        private void UpdateTariffChangeEmpty(SubscriptionBOV2 subscription)
        {
            // Stores a first entry dated DateTime.MinValue when the subscription's tariff is in
            // the cache and its history size is zero or less. For example, subscription 4 on
            // cached tariff 2 with size 0 stores (4, 2, MinValue); with size 120 nothing is
            // stored. Ids below zero are skipped.
            lock (((ICollection)m_Tariffs).SyncRoot)
            {
                if (m_MeasuringDataManager != null && subscription != null && subscription.ID > -1 &&
                    m_Tariffs.ContainsKey(subscription.CurrentTariffId) && subscription.TariffChangesHistorySize <= 0)
                {
                    m_MeasuringDataManager.StoreSubscription(subscription.ID, subscription.CurrentTariffId, DateTime.MinValue);
                }
            }
        }

        /// <summary>
        /// Removes the subscription.
        /// </summary>
        /// <param name="subscription">The subscription to remove.</param>
        private void RemoveSubscription(SubscriptionBOV2 subscription)
        {
            // Unregisters the cached copy, which carries the URN that was registered, and then
            // removes the id. An id that is not cached only goes through a no-op Remove.
            if (subscription != null)
            {
                lock (((ICollection)m_Subscriptions).SyncRoot)
                {
                    SubscriptionBOV2 oldSubscription = null;
                    m_Subscriptions.TryGetValue(subscription.ID, out oldSubscription);
                    if (oldSubscription != null)
                    {
                        RemoveGatewayMessage(oldSubscription);
                    }
                    m_Subscriptions.Remove(subscription.ID);
                }
            }
        }


        /// <inheritdoc/>
        public byte[] GetCachedSubscriptionChanges(int subscriptionId, DateTime start, DateTime end)
        {
            return null;
        }
        #endregion

        #region Tariff management
        /// <summary>
        /// Initializes the tariffs.
        /// </summary>
        /// <param name="tariffs">The tariffs.</param>
        private void InitializeTariffs(List<TariffBO> tariffs)
        {
            // The lock is taken once per tariff. A duplicate id makes Dictionary.Add throw out of
            // Start.
            if (tariffs != null)
            {
                tariffs.ForEach(tariff =>
                    {
                        lock (((ICollection)m_Tariffs).SyncRoot)
                        {
                            m_Tariffs.Add(tariff.ID, tariff);
                        }
                    });
            }
        }

        /// <summary>
        /// Cleans the tariffs.
        /// </summary>
        private void CleanTariffs()
        {
            lock (((ICollection)m_Tariffs).SyncRoot)
            {
                m_Tariffs.Clear();
            }
        }
        #endregion

        #region Gateway messages management
        /// <summary>
        /// Creates the gateway message.
        /// </summary>
        /// <param name="measureConfiguration">The measureConfiguration.</param>
        private void CreateGatewayMessage(MeasureConfiguration measureConfiguration)
        {
            // Disabled measures register nothing. File measures share one SchedulerCyclicMessage
            // per periodicity, whose DevicePropertyListReadMessage maps device URNs to property
            // names. Only a newly created cyclic message is fired; later measures with the same
            // periodicity are added into the map of the message already registered. Each counter
            // measure gets its own DeviceSubscribeMessage, tagged with the configuration id so
            // that removal can find it.
            IGatewayMessage messageToRegister = null;
            if (measureConfiguration != null && measureConfiguration.Enabled)
            {
                if (measureConfiguration.MeasuringType == MeasureType.File)
                {
                    SchedulerCyclicMessage registeredMeasureConfigurationMessage = null;
                    lock (((ICollection)m_RegisteredCyclicMessages).SyncRoot)
                    {
                        // For example, two File measures at 10 minutes on devices A and B share
                        // one message whose map becomes {A:[p1], B:[p2]}. A third measure at 30
                        // minutes creates and fires a second message.
                        registeredMeasureConfigurationMessage = m_RegisteredCyclicMessages.Find(message =>
                               message.CyclicTimeSpan == measureConfiguration.Periodicity);
                        if (registeredMeasureConfigurationMessage == null)
                        {
                            registeredMeasureConfigurationMessage = new SchedulerCyclicMessage(measureConfiguration.Periodicity, new DevicePropertyListReadMessage(measureConfiguration.DeviceUrn, measureConfiguration.PropertyName));
                            messageToRegister = registeredMeasureConfigurationMessage;
                            m_RegisteredCyclicMessages.Add(registeredMeasureConfigurationMessage);
                        }
                        else
                        {
                            // The cast holds because only this method adds to
                            // m_RegisteredCyclicMessages, and each message it adds wraps a
                            // DevicePropertyListReadMessage.
                            DevicePropertyListReadMessage readRegisteredMessage = (DevicePropertyListReadMessage)registeredMeasureConfigurationMessage.MessageToSend;
                            lock (((ICollection)readRegisteredMessage.DeviceProperties).SyncRoot)
                            {
                                List<string> devicePropertiesList = null;
                                readRegisteredMessage.DeviceProperties.TryGetValue(measureConfiguration.DeviceUrn, out devicePropertiesList);
                                if (devicePropertiesList == null)
                                {
                                    // Nothing is fired on this branch; only the map inside the
                                    // registered message changes.
                                    readRegisteredMessage.DeviceProperties.Add(measureConfiguration.DeviceUrn, new List<string>() { measureConfiguration.PropertyName });
                                }
                                else
                                {
                                    devicePropertiesList.Add(measureConfiguration.PropertyName);
                                }
                            }
                        }
                    }
                }
                else if (measureConfiguration.MeasuringType == MeasureType.SlowCounter || measureConfiguration.MeasuringType == MeasureType.QuickCounter || measureConfiguration.MeasuringType == MeasureType.QuickCounterManual)
                {
                    // The property name is stored under "Property" and the configuration id under
                    // MeasureConfigurationId. TreatDeviceReadResponseMessage reads "Property" back
                    // to tell a measure reading from a tariff status.
                    DeviceSubscribeMessage measureSubscribeMessage = new DeviceSubscribeMessage();
                    measureSubscribeMessage.DeviceId = measureConfiguration.DeviceUrn;
                    measureSubscribeMessage.Parameters.Add("Property", measureConfiguration.PropertyName);
                    measureSubscribeMessage.Parameters.Add(MEASURE_CONFIGURATION_ID, measureConfiguration.Id);
                    messageToRegister = measureSubscribeMessage;
                    lock (((ICollection)m_RegisteredDeviceMessages).SyncRoot)
                    {
                        m_RegisteredDeviceMessages.Add(measureSubscribeMessage);
                    }
                }
            }

            if (messageToRegister != null)
            {
                // Fired only after every lock in this method has been released.
                FireMessage(messageToRegister);
            }
        }

        /// <summary>
        /// Removes the gateway message.
        /// </summary>
        /// <param name="measureConfiguration">The measureConfiguration.</param>
        private void RemoveGatewayMessage(MeasureConfiguration measureConfiguration)
        {
            // Mirrors CreateGatewayMessage. For a File measure, the property is taken out of the
            // shared map, and the cyclic message is unsubscribed only when its map becomes empty.
            // For example, with {A:[p1,p2]}, removing p1 leaves {A:[p2]} and fires nothing.
            // Removing p2 then empties both A and the map, so a SequenceUnsubscriptionMessage for
            // the cyclic message's id is fired.
            IGatewayMessage messageToRegister = null;
            if (measureConfiguration != null)
            {
                if (measureConfiguration.MeasuringType == MeasureType.File)
                {
                    SchedulerCyclicMessage registeredMeasureConfigurationMessage = null;
                    lock (((ICollection)m_RegisteredCyclicMessages).SyncRoot)
                    {
                        registeredMeasureConfigurationMessage = m_RegisteredCyclicMessages.Find(message =>
                                message.CyclicTimeSpan == measureConfiguration.Periodicity);
                        if (registeredMeasureConfigurationMessage != null)
                        {
                            DevicePropertyListReadMessage readRegisteredMessage = (DevicePropertyListReadMessage)registeredMeasureConfigurationMessage.MessageToSend;
                            lock (((ICollection)readRegisteredMessage.DeviceProperties).SyncRoot)
                            {
                                List<string> devicePropertiesList = null;
                                readRegisteredMessage.DeviceProperties.TryGetValue(measureConfiguration.DeviceUrn, out devicePropertiesList);
                                if (devicePropertiesList != null)
                                {
                                    // List.Remove takes out only the first equal name, so a
                                    // property that was added twice needs two removals.
                                    devicePropertiesList.Remove(measureConfiguration.PropertyName);
                                    if (devicePropertiesList.Count == 0)
                                    {
                                        readRegisteredMessage.DeviceProperties.Remove(measureConfiguration.DeviceUrn);
                                        if (readRegisteredMessage.DeviceProperties.Count == 0)
                                        {
                                            messageToRegister = new SequenceUnsubscriptionMessage(registeredMeasureConfigurationMessage.Id);
                                            m_RegisteredCyclicMessages.Remove(registeredMeasureConfigurationMessage);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (measureConfiguration.MeasuringType == MeasureType.SlowCounter || measureConfiguration.MeasuringType == MeasureType.QuickCounter || measureConfiguration.MeasuringType == MeasureType.QuickCounterManual)
                {
                    lock (((ICollection)m_RegisteredDeviceMessages).SyncRoot)
                    {
                        // A match needs the same device URN and a MeasureConfigurationId parameter
                        // equal to the configuration id. int.CompareTo(object) returns 0 only for
                        // an equal boxed int. Tariff subscriptions carry SubscriptionId instead,
                        // so they never match here.
                        DeviceSubscribeMessage measureSubscribeMessage = m_RegisteredDeviceMessages.Find(deviceMessage =>
                            deviceMessage.DeviceId == measureConfiguration.DeviceUrn &&
                            deviceMessage.Parameters.ContainsKey(MEASURE_CONFIGURATION_ID) &&
                            measureConfiguration.Id.CompareTo(deviceMessage.Parameters[MEASURE_CONFIGURATION_ID]) == 0);
                        if (measureSubscribeMessage != null)
                        {
                            m_RegisteredDeviceMessages.Remove(measureSubscribeMessage);
                            messageToRegister = new DeviceUnsubscribeMessage(measureSubscribeMessage);
                        }
                    }
                }
            }
            if (messageToRegister != null)
            {
                FireMessage(messageToRegister);
            }
        }

        /// <summary>
        /// Updates the gateway message.
        /// </summary>
        /// <param name="oldMeasureConfiguration">The old measureConfiguration.</param>
        /// <param name="newMeasureConfiguration">The new measureConfiguration.</param>
        private void UpdateGatewayMessage(MeasureConfiguration oldMeasureConfiguration, MeasureConfiguration newMeasureConfiguration)
        {
            // The old registration is removed before the new one is created. With an unchanged
            // periodicity, if the property was the last entry in its map, the cyclic message is
            // unsubscribed and a new one is created and fired.
            if (oldMeasureConfiguration != null)
            {
                RemoveGatewayMessage(oldMeasureConfiguration);
            }
            if (newMeasureConfiguration != null && newMeasureConfiguration.MeasuringType != MeasureType.NoMeasure)
            {
                CreateGatewayMessage(newMeasureConfiguration);
            }
        }

        /// <summary>
        /// Creates the gateway message.
        /// </summary>
        /// <param name="subscription">The subscription to use.</param>
        private void CreateGatewayMessage(SubscriptionBOV2 subscription)
        {
            IGatewayMessage messageToRegister = null;
            // Subscriptions without a tariff device URN register nothing. The message asks the
            // tariff device for its TariffStatus property and carries the subscription id.
            if (subscription != null && !string.IsNullOrEmpty(subscription.DeviceTariffUrn))
            {
                DeviceSubscribeMessage measureSubscribeMessage = new DeviceSubscribeMessage();
                measureSubscribeMessage.DeviceId = subscription.DeviceTariffUrn;
                measureSubscribeMessage.Parameters.Add("Property", TARIFF_PROPERTY_NAME);
                measureSubscribeMessage.Parameters.Add(SUBSCRIPTION_ID, subscription.ID);
                messageToRegister = measureSubscribeMessage;
                lock (((ICollection)m_RegisteredDeviceMessages).SyncRoot)
                {
                    m_RegisteredDeviceMessages.Add(measureSubscribeMessage);
                }
            }

            if (messageToRegister != null)
            {
                FireMessage(messageToRegister);
            }
        }

        /// <summary>
        /// Removes the gateway message.
        /// </summary>
        /// <param name="subscription">The subscription to use.</param>
        private void RemoveGatewayMessage(SubscriptionBOV2 subscription)
        {
            IGatewayMessage messageToRegister = null;
            if (subscription != null && !string.IsNullOrEmpty(subscription.DeviceTariffUrn))
            {
                lock (((ICollection)m_RegisteredDeviceMessages).SyncRoot)
                {
                    // A match needs the same tariff URN and a SubscriptionId parameter equal to
                    // this id. Measure subscriptions carry MeasureConfigurationId instead, so they
                    // never match here.
                    DeviceSubscribeMessage measureSubscribeMessage = m_RegisteredDeviceMessages.Find(deviceMessage =>
                        deviceMessage.DeviceId == subscription.DeviceTariffUrn &&
                        deviceMessage.Parameters.ContainsKey(SUBSCRIPTION_ID) &&
                        subscription.ID.CompareTo(deviceMessage.Parameters[SUBSCRIPTION_ID]) == 0);
                    if (measureSubscribeMessage != null)
                    {
                        m_RegisteredDeviceMessages.Remove(measureSubscribeMessage);
                        messageToRegister = new DeviceUnsubscribeMessage(measureSubscribeMessage);
                    }
                }
            }

            if (messageToRegister != null)
            {
                FireMessage(messageToRegister);
            }
        }

        /// <summary>
        /// Updates the gateway message.
        /// </summary>
        /// <param name="oldSubscription">The old subscription.</param>
        /// <param name="newSubscription">The new subscription.</param>
        private void UpdateGatewayMessage(SubscriptionBOV2 oldSubscription, SubscriptionBOV2 newSubscription)
        {
            // The old registration is removed before the new one is created. CreateGatewayMessage
            // then registers nothing if the new URN is empty.
            if (oldSubscription != null)
            {
                RemoveGatewayMessage(oldSubscription);
            }

            if (newSubscription != null)
            {
                CreateGatewayMessage(newSubscription);
            }
        }
        #endregion

        #region Messages Handler
        /// <summary>
        /// Treats the message subscribed
        /// </summary>
        /// <param name="gatewayMessages">The list of gateway messages to treat</param>
        public override void TreatMessage(List<IGatewayMessage> gatewayMessages)
        {
            // Messages are handled in list order, and each one is bracketed by
            // MarkLastMessageTreat and AckLastMessageTreat. Dispatch compares exact runtime types,
            // so an instance of a derived type matches no branch and is only marked and
            // acknowledged.
            if (gatewayMessages != null)
            {
                gatewayMessages.ForEach(message =>
                    {
                        MarkLastMessageTreat(message);
                        Type messageType = message.GetType();
                        if (messageType == typeof(DevicePropertyListReadResponseMessage))
                        {
                            TreatDevicePropertyListReadResponseMessage((DevicePropertyListReadResponseMessage)message);
                        }
                        else if (messageType == typeof(DeviceReadResponseMessage))
                        {
                            TreatDeviceReadResponseMessage((DeviceReadResponseMessage)message);
                        }
                        else if (messageType == typeof(ResetMeasureCounterMessage))
                        {
                            TreatResetMeasureCounterMessage((ResetMeasureCounterMessage)message);
                        }
                        else if (messageType == typeof(PeriodicMeasureSavingMessage))
                        {
                            TreatPeriodicMeasureSavingMessage((PeriodicMeasureSavingMessage)message);
                        }
                        else if (messageType == typeof(MonthHasChangedMessage))
                        {
                            TreatMonthHasChangedMessage((MonthHasChangedMessage)message);
                        }
                        else if (messageType == typeof(HourHasChangedMessage))
                        {
                            TreatHourHasChangedMessage((HourHasChangedMessage)message);
                        }
                        else if (messageType == typeof(DayHasChangedMessage))
                        {
                            TreatDayHasChangedMessage((DayHasChangedMessage)message);
                        }
                        else if (messageType == typeof(ElectricalDeviceTariffListMessage))
                        {
                            TreatElectricalDeviceTariffListMessage((ElectricalDeviceTariffListMessage)message);
                        }
                        else if (messageType == typeof(TariffActionMessage))
                        {
                            TreatTariffActionMessage((TariffActionMessage)message);
                        }
                        AckLastMessageTreat();
                    });
            }
        }

        /// <summary>
        /// Treats the tariff action message.
        /// </summary>
        /// <param name="tariffActionMessage">The tariff action message to treat.</param>
        private void TreatTariffActionMessage(TariffActionMessage tariffActionMessage)
        {
            // A SubscriptionId of "0" selects the first cached subscription whose type is
            // ElectricalTariff. Any other value is parsed and matched by ID. An unparsable id
            // leaves subscriptionId at 0, and since its text is not "0", only a subscription whose
            // ID is 0 can match.
            if (tariffActionMessage != null)
            {
                SubscriptionBOV2 oldSubscription = null;
                {
                    int subscriptionId = 0;
                    try
                    {
                        subscriptionId = int.Parse(tariffActionMessage.SubscriptionId);
                    }
                    catch (Exception) { }

                    oldSubscription = null;
                    if (tariffActionMessage.SubscriptionId == 0.ToString())
                    {
                        oldSubscription = new List<SubscriptionBOV2>(m_Subscriptions.Values).Find(sub => sub.SubscriptionDataType == MeasureDataType.ElectricalTariff);
                    }
                    else
                    {
                        oldSubscription = new List<SubscriptionBOV2>(m_Subscriptions.Values).Find(sub =>
                          sub.ID == subscriptionId);
                    }
                }
                if (oldSubscription != null)
                {
                    try
                    {
                        // A new subscription object is built with the new tariff id and saved
                        // through the data layer, and the cached object is left unchanged here. A
                        // non-numeric TariffId makes int.Parse throw, and that exception is
                        // logged.
                        SubscriptionBOV2 newSubscription = new SubscriptionBOV2(oldSubscription.ID, oldSubscription.Name, oldSubscription.Description, oldSubscription.DeviceTariffUrn, int.Parse(tariffActionMessage.TariffId), oldSubscription.TariffChangesHistorySize, oldSubscription.SubscriptionDataType, oldSubscription.TemplateId, oldSubscription.IsProduction, oldSubscription.IsDefault);
                        DALAccessor.Instance.DataLayer.SetSubscription(newSubscription, true);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("TreatTariffActionMessage error", ex);
                    }
                }
            }
        }

        /// <summary>
        /// Treats the reset measure counter message.
        /// </summary>
        /// <param name="resetMeasureCounterMessage">The reset measure counter message.</param>
        private void TreatResetMeasureCounterMessage(ResetMeasureCounterMessage resetMeasureCounterMessage)
        {
            if (resetMeasureCounterMessage != null)
            {
                // The data manager finds the meter by device URN and property name and resets it
                // to the given counter value.
                m_MeasuringDataManager.ResetMeter(resetMeasureCounterMessage.DeviceUrn, resetMeasureCounterMessage.PropertyName, resetMeasureCounterMessage.CounterValue);
            }
        }

        /// <summary>
        /// Treats the month has changed message
        /// </summary>
        /// <param name="monthHasChangedMessage">The message to treat</param>
        private void TreatMonthHasChangedMessage(MonthHasChangedMessage monthHasChangedMessage)
        {
            if (monthHasChangedMessage != null)
            {
                // The flush runs first, so every cached value is written before GarbageMeasures
                // runs.
                m_MeasuringDataManager.FlushAllMeasures();
                m_MeasuringDataManager.GarbageMeasures();
            }
        }

        // m_CurrentDay is the day currently used to store values
        private DateTime m_CurrentDay = DateTime.MinValue;

        /// <summary>
        /// Treats the hour has changed message
        /// </summary>
        /// <param name="hourHasChangedMessage">The message to treat</param>
        private void TreatHourHasChangedMessage(HourHasChangedMessage hourHasChangedMessage)
        {
            // m_CurrentDay is the date that hourly values belong to. For example, hour messages at
            // 22:00 and 23:00 on the 4th store and flush. The first one dated the 5th only moves
            // m_CurrentDay forward and returns without storing.
            if (hourHasChangedMessage != null)
            {
                // Initialisation is only done for the first hourHasChangedMessage is no day has been set
                // (ENGINE restarted during the day....)
                if (m_CurrentDay == DateTime.MinValue)
                {
                    // On the first hour message after start, its date is simply adopted, so that
                    // message is processed normally.
                    m_CurrentDay = hourHasChangedMessage.CurrentDateTime.Date;
                }

                // It is not a good day : we skip it as day hourly will be done by dayhaschanged message
                if (m_CurrentDay.Date < hourHasChangedMessage.CurrentDateTime.Date)
                {
                    m_CurrentDay = hourHasChangedMessage.CurrentDateTime.Date;
                    return ;
                }

                // The message's own time is passed to StoreLastMeasures, and then all cached data
                // is flushed.
                m_MeasuringDataManager.StoreLastMeasures(hourHasChangedMessage.CurrentDateTime);
                m_MeasuringDataManager.FlushAllData(true);
            }
        }

        /// <summary>
        /// Treats the HourHasChanged event.
        /// </summary>
        /// <param name="newDate">The new date of the day</param>
        private void TreatHourHasChanged(DateTime newDate)
        {
            // Does the same store and flush as the hourly path, but dated with the day that is
            // passed in instead of a message time.
            m_MeasuringDataManager.StoreLastMeasures(newDate);
            m_MeasuringDataManager.FlushAllData(true);
            logger.Debug("TreatHourHasChangedMessage after day changed : " + newDate.ToShortDateString());
        }

        /// <summary>
        /// Treats the day has changed message
        /// </summary>
        /// <param name="dayHasChangedMessage">The message to treat</param>
        private void TreatDayHasChangedMessage(DayHasChangedMessage dayHasChangedMessage)
        {
            if (dayHasChangedMessage != null)
            {
                /*
                 * Here we reset the hourly counters
                 * */
                logger.Debug("TreatDayHasChangedMessage" + m_CurrentDay.ToShortDateString());
                // Hourly meters are reset before the store and flush. The store is dated
                // m_CurrentDay, which is still DateTime.MinValue if no hour message has arrived
                // since the engine was created.
                m_MeasuringDataManager.ResetHourlyMeters();
                TreatHourHasChanged(m_CurrentDay);
            }
        }

        /// <summary>
        /// Treats the DevicePropertyListReadResponseMessage
        /// </summary>
        /// <param name="devicePropertyListReadResponseMessage"></param>
        private void TreatDevicePropertyListReadResponseMessage(DevicePropertyListReadResponseMessage devicePropertyListReadResponseMessage)
        {
            // Builds one map from configuration id to value across all devices in the response and
            // stores it in a single StoreMeasures call. Values whose device and property have no
            // cached configuration are dropped. For example, {A:{p1:7, x:9}} with configuration 12
            // on A/p1 yields {12:7}.
            if (devicePropertyListReadResponseMessage != null)
            {
                Dictionary<int, object> deviceValues = new Dictionary<int, object>();
                foreach (string deviceUrn in devicePropertyListReadResponseMessage.DevicePropertyValues.Keys)
                {
                    List<MeasureConfiguration> measureConfigurations;
                    lock (((ICollection)m_Measures).SyncRoot)
                    {
                        measureConfigurations = m_Measures.Values.Where(measure => measure.DeviceUrn == deviceUrn).ToList();

                        if (measureConfigurations != null && measureConfigurations.Count > 0)
                        {
                            foreach (string propertyName in devicePropertyListReadResponseMessage.DevicePropertyValues[deviceUrn].Keys)
                            {
                                MeasureConfiguration measureConfiguration = measureConfigurations.Find(measure => measure.PropertyName == propertyName);
                                if (measureConfiguration != null)
                                {
                                    // If two cached configurations on one device share a property
                                    // name, Find returns the first one and the other receives
                                    // nothing.
                                    deviceValues.Add(measureConfiguration.Id, devicePropertyListReadResponseMessage.DevicePropertyValues[deviceUrn][propertyName]);
                                }
                            }
                        }
                    }
                }
                m_MeasuringDataManager.StoreMeasures(deviceValues);
            }
        }

        /// <summary>
        /// A response is tied to its DeviceSubscribeMessage through CorrelationId, and responses
        /// with an unknown id are ignored. The stored "Property" parameter chooses the path: any
        /// name other than TariffStatus is a measure reading, and TariffStatus is a subscription's
        /// tariff status.
        /// </summary>
        private void TreatDeviceReadResponseMessage(DeviceReadResponseMessage deviceReadResponseMessage)
        {
            if (deviceReadResponseMessage != null)
            {
                DeviceSubscribeMessage measureSubscribeMessage = null;
                lock (((ICollection)m_RegisteredDeviceMessages).SyncRoot)
                {
                    measureSubscribeMessage = m_RegisteredDeviceMessages.Find(message => message.Id == deviceReadResponseMessage.CorrelationId);
                }
                if (measureSubscribeMessage != null)
                {
                    string devicePropertyName = measureSubscribeMessage["Property"].ToString();
                    if (devicePropertyName != TARIFF_PROPERTY_NAME)//This is a measure message
                    {
                        MeasureConfiguration measureConfiguration;
                        lock (((ICollection)m_Measures).SyncRoot)
                        {
                            // The measure is looked up again by device URN and property name, not
                            // by the MeasureConfigurationId parameter, so the first match wins if
                            // several share both.
                            measureConfiguration = m_Measures.Values.Where(measure => measure.DeviceUrn == measureSubscribeMessage.DeviceId && devicePropertyName == measure.PropertyName).FirstOrDefault();
                        }
                        if (measureConfiguration != null)
                        {
                            m_MeasuringDataManager.StoreMeasure(measureConfiguration.Id, deviceReadResponseMessage.Parameters["RawData"]);
                        }
                    }
                    else//This is a tariff message
                    {
                        List<SubscriptionBOV2> subscriptions;
                        lock (((ICollection)m_Subscriptions).SyncRoot)
                        {
                            // Every subscription whose tariff device is the responding device is
                            // updated. ToList copies them so that the work below runs outside the
                            // lock.
                            subscriptions = m_Subscriptions.Values.Where(sub => sub.DeviceTariffUrn == measureSubscribeMessage.DeviceId).ToList();
                        }
                        if (subscriptions != null)
                        {
                            // The raw value is unboxed as a byte and compared with each cached
                            // tariff's DeviceTariffId, together with the subscription id.
                            byte rawData = (byte)deviceReadResponseMessage.Parameters["RawData"];
                            subscriptions.ForEach(subscription =>
                                {
                                    // tariffId stays -1 when no cached tariff matches, so an
                                    // unmatched status still moves the subscription to -1. For
                                    // example, rawData 2 with tariff 7 (DeviceTariffId 2,
                                    // SubscriptionId 4) sets subscription 4 to 7, while rawData 9
                                    // with no match sets it to -1.
                                    int tariffId = -1;
                                    TariffBO foundTariff;
                                    lock (((ICollection)m_Tariffs).SyncRoot)
                                    {
                                        foundTariff = new List<TariffBO>(m_Tariffs.Values).Find(tariff => (tariff.DeviceTariffId == rawData && tariff.SubscriptionId == subscription.ID));
                                        if (foundTariff != null)
                                        {
                                            tariffId = foundTariff.ID;
                                        }
                                    }
                                    if (tariffId != subscription.CurrentTariffId)
                                    {
                                        m_MeasuringDataManager.StoreSubscription(subscription.ID, tariffId);
                                        // The cached object itself is changed before it is saved.
                                        // A SubscriptionChanged event that comes back with the
                                        // same values then shows no tariff change in
                                        // UpdateSubscription, so the change is not stored twice.
                                        subscription.CurrentTariffId = tariffId;
                                        DALAccessor.Instance.DataLayer.SetSubscription(subscription, true);
                                    }
                                });

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Treats the periodic measure saving message
        /// </summary>
        /// <param name="periodicMeasureSavingMessage">The message to treat</param>
        private void TreatPeriodicMeasureSavingMessage(PeriodicMeasureSavingMessage periodicMeasureSavingMessage)
        {
            if (periodicMeasureSavingMessage != null)
            {
                // Reached from the cyclic message that Start registers.
                FlushAndCheck();
            }
        }

        /// <summary>
        /// Flushes all cached data and then runs the manager's database size check. It is reached
        /// from the periodic saving message and can also be called directly.
        /// </summary>
        public void FlushAndCheck()
        {
            m_MeasuringDataManager.FlushAllData(true);
            m_MeasuringDataManager.CheckDataBaseSize();
        }

        /// <summary>
        /// Treats the electrical device tariff list message.
        /// </summary>
        /// <param name="electricalDeviceTariffListMessage">The electrical device tariff list message.</param>
        private void TreatElectricalDeviceTariffListMessage(ElectricalDeviceTariffListMessage electricalDeviceTariffListMessage)
        {
            if (electricalDeviceTariffListMessage != null)
            {
                // The as casts turn a missing or wrongly typed parameter into null. The check
                // below then ignores the whole message.
                string deviceUrn = electricalDeviceTariffListMessage.Parameters[ElectricalDeviceTariffListMessage.DEVICEID_PARAMETER_NAME] as string;
                string propertyName = electricalDeviceTariffListMessage.Parameters[ElectricalDeviceTariffListMessage.PROPERTY_PARAMETER_NAME] as string;
                List<ElectricalDeviceTariff> tariffs = electricalDeviceTariffListMessage.Parameters[ElectricalDeviceTariffListMessage.LIST_PARAMETER_NAME] as List<ElectricalDeviceTariff>;
                if (!string.IsNullOrEmpty(deviceUrn) && !string.IsNullOrEmpty(propertyName) && tariffs != null)
                {
                    MeasureConfiguration measureConfiguration;
                    lock (((ICollection)m_Measures).SyncRoot)
                    {
                        measureConfiguration = m_Measures.Values.Where(measure => (measure.DeviceUrn == deviceUrn && propertyName == measure.PropertyName)).FirstOrDefault();
                    }
                    if (measureConfiguration != null)
                    {
                        // The tariff list is attached to the first cached measure on that device
                        // and property. A message for an unmeasured property is dropped.
                        m_MeasuringDataManager.StoreTariffAttributes(measureConfiguration.Id, tariffs);
                    }
                }
            }
        }

        /// <summary>
        /// Check the measures size and update if it is necessary.
        /// </summary>
        private void CheckAndUpdateMeasureSize()
        {
            // Picks one per-measure size from MEASURES_ALLOWED_SIZE by the number of measuring
            // properties: the first key, in enumeration order, that is at least that count. For
            // example, with keys enumerated as 10, 25, 50, 75, 100, 30 measures pick the entry for
            // 50. With no measures, or more measures than the largest key, nothing changes.
            var deviceProperties = DALAccessor.Instance.DataLayer.GetDeviceProperties(false);
            deviceProperties.RemoveAll(measure => measure.MeasureType == MeasureType.NoMeasure);
            if(deviceProperties.Count > 0)
            {
                foreach(int numberOfMeasures in MEASURES_ALLOWED_SIZE.Keys)
                {
                    if(numberOfMeasures >= deviceProperties.Count)
                    {
                        // deviceProperties is reassigned to the properties whose size differs from
                        // the chosen one. If none remain, the size is already applied and the loop
                        // just breaks.
                        deviceProperties = deviceProperties.Where(dP => dP.MeasureMaxSize != MEASURES_ALLOWED_SIZE[numberOfMeasures]).ToList();
                        if(deviceProperties != null && deviceProperties.Count > 0)
                        {
                            // The new size is written for all properties through the data layer.
                            // Then each property that had a different size is trimmed by calling
                            // CheckDataBaseSize(id) again until it returns false. Finally every
                            // cached configuration receives the new MaxSize.
                            DALAccessor.Instance.DataLayer.SetDevicePropertiesSize(MEASURES_ALLOWED_SIZE[numberOfMeasures]);
                            deviceProperties.ForEach(dP =>
                                {
                                    while (m_MeasuringDataManager.CheckDataBaseSize(dP.ID))
                                        ;
                                });
                            lock (((ICollection)m_Measures).SyncRoot)
                            {
                                foreach (var measure in m_Measures)
                                {
                                    measure.Value.MaxSize = MEASURES_ALLOWED_SIZE[numberOfMeasures];
                                }
                            }
                        }
                        // Breaks at the first qualifying key, whether or not anything was changed.
                        break;
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Measure management

        #endregion

        #region SystemEvents' Methods

        /// <summary>
        /// Called when system time changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SystemEvents_TimeChanged(object sender, EventArgs e)
        {
            // Forwards every TimeChanged event to the debounce check.
            this.FireSystemTimeChange();
        }

        private void FireSystemTimeChange()
        {
		    DateTime now = DateTime.Now;

            // Math.Abs makes the window two-sided, so a clock that is set backwards is still
            // measured by distance. For example, events at 10:00:00 and 10:00:03 run
            // SystemTimeChange once. A third event at 10:00:07 is only 4 s after the second and is
            // ignored as well, because the last time is updated on every event.
            long delay = Math.Abs(now.Ticks - this.m_LastTimeChangeDateTime.Ticks);
            if (delay > m_TimeChangeDelay.Ticks)
            {
                this.SystemTimeChange();
            }
            this.m_LastTimeChangeDateTime = now;
        }

		/// <summary>
		/// Removes history that now lies in the future. Measure histories after now are deleted,
		/// and then the latest history of each cached measure is trimmed. The tariff-change history
		/// of every subscription and the cost history of every tariff are trimmed in the same way.
		/// Each is unzipped, cut at now, and zipped and written back only when something was
		/// removed.
		/// </summary>
		internal void SystemTimeChange()
        {
            lock (((ICollection)this.m_Measures).SyncRoot)
            {
                if (this.m_Measures.Count > 0)
                {
                    if (logger.IsDebugEnabled)
                    {
                        logger.Debug("Measuring engine SystemTimeChange");
                    }

                    // This measure step runs only when at least one measure is cached, and it
                    // holds the m_Measures lock throughout. The subscription and tariff steps
                    // below run either way.
                    DALAccessor.Instance.DataLayer.RemoveMeasureHistoriesAfter(DateTime.Now);
                    
                    foreach (MeasureConfiguration currentMeasure in this.m_Measures.Values)
                    {
                        // Only the latest record of each measure is opened. Records that lie
                        // wholly after now were deleted just above.
                        MeasureHistoryBO measureHistory = DALAccessor.Instance.DataLayer.GetMeasureLastHistory(currentMeasure.Id, true);
                        if (measureHistory != null)
                        {
                            // The data is unzipped, deserialized and trimmed. It is written back
                            // only when RemoveDataNewerThan reports that something was removed.
                            byte[] values = DataZipper.UnzipData(measureHistory.Values);
                            MeasuresSerializer serializer = new MeasuresSerializer(values);
                            bool dataChanged = serializer.RemoveDataNewerThan(DateTime.Now);
                            if (dataChanged)
                            {
                                byte[] updatedValues = serializer.GetMeasuresData();
                                byte[] zippedUpdatedValues = DataZipper.ZipData(updatedValues);
                                DALAccessor.Instance.DataLayer.SetMeasureHistoryData(measureHistory.ID, zippedUpdatedValues);
                            }

                        }
                    }
                }
            }

            #region Update Subscription
            // Subscriptions here are read from the data layer, not from the cache, with the flag
            // set to true unlike in Start. Those whose TariffChangesHistory is null are skipped.
            List<SubscriptionBOV2> subscriptions = DALAccessor.Instance.DataLayer.GetSubscriptions(true);
            foreach (SubscriptionBOV2 currentSubscription in subscriptions)
            {
                if (currentSubscription.TariffChangesHistory != null)
                {
                    byte[] values = DataZipper.UnzipData(currentSubscription.TariffChangesHistory);
                    SubscriptionSerializer serializer = new SubscriptionSerializer(values);
                    bool dataChanged = serializer.RemoveDataNewerThan(DateTime.Now);
                    if (dataChanged)
                    {
                        byte[] updatedValues = serializer.GetSubscriptionData();
                        byte[] zippedUpdatedValues = DataZipper.ZipData(updatedValues);
                        DALAccessor.Instance.DataLayer.SetSubscriptionTariffHistory(currentSubscription.ID, zippedUpdatedValues);
                    }
                }
            }
            #endregion
            #region Update Tariff
            // Trims each tariff's cost history the same way and saves it with
            // SetTariffCostHistory. Tariffs whose History is null are skipped.
            List<TariffBO> tariffs = DALAccessor.Instance.DataLayer.GetTariffs(true);
            foreach (TariffBO currentTariff in tariffs)
            {
                if (currentTariff.History != null)
                {
                    byte[] values = DataZipper.UnzipData(currentTariff.History);
                    TariffSerializer serializer = new TariffSerializer(values);
                    bool dataChanged = serializer.RemoveDataNewerThan(DateTime.Now);
                    if (dataChanged)
                    {
                        byte[] updatedValues = serializer.GetTariffCostHistoryData();
                        byte[] zippedUpdatedValues = DataZipper.ZipData(updatedValues);
                        DALAccessor.Instance.DataLayer.SetTariffCostHistory(currentTariff.ID, zippedUpdatedValues);
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
