/*
 * Exposes the home server's measuring configuration operations (measure histories, subscriptions,
 * tariffs, usages and energy gatherings) as members of the partial HomeServerDevice class. Most
 * methods pass their arguments unchanged to the data layer singleton reached through
 * DALAccessor.Instance.DataLayer. On failure they log the exception with loggerMesuring under a
 * message naming the method, then rethrow it. The date-ranged measure history query also appends a
 * cached measure from the measuring engine registered in m_Core. Reading the subscription
 * templates file goes to disk instead, and on failure it logs with logger and returns null.
 */
using System;
using System.Reflection;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.DAL.DALExceptions;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Server.DAL.DALInterfaces;
using System.Linq;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.EngineInterface;
using System.IO;

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : Braroren.Framework.Messaging.ASubscriber, IHomeServerDevice
    {
        #region IMeasuringService Members

        /// <summary>
        /// Sets the device property subscription
        /// </summary>
        /// <param name="deviceProperty">Device property</param>
        public void SetDevicePropertySubscription(DevicePropertyBO deviceProperty)
        {
            // Every data layer method here has the same shape: the call sits in a try block, and
            // the catch only adds a log entry before rethrowing. A failure therefore shows up
            // twice, once in the log and once to the caller.
            try
            {
                // The device property object goes to the data layer as is, and this method makes
                // no null or content check on it.
                DALAccessor.Instance.DataLayer.SetDevicePropertySubscription(deviceProperty);
            }
            catch (Exception e)
            {
                // The message prefix names the configuration area and the method, which is how
                // entries from each method here can be told apart in the measuring log.
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetDevicePropertySubscription", e);
                throw e;
            }
        }

        /// <summary>
        /// Sets the device property gathering
        /// </summary>
        /// <param name="deviceProperty">Device property</param>
        public void SetDevicePropertyGathering(DevicePropertyBO deviceProperty)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetDevicePropertyGathering(deviceProperty);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetDevicePropertyGathering", e);
                throw e;
            }
        }

        /// <summary>
        /// Gets the reference modes of the specified device property.
        /// </summary>
        public byte[] GetDevicePropertyReferenceModes(int devicePropertyId)
        {
            // The method returns this value only after the data layer assignment succeeds, and on
            // failure the catch rethrows. A null reaching the caller therefore comes from the data
            // layer, not from this initial value.
            byte[] deviceMeasureReference = null;
            try
            {
                deviceMeasureReference = DALAccessor.Instance.DataLayer.GetDevicePropertyReferenceModes(devicePropertyId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetDevicePropertyReferenceModes", e);
                throw e;
            }
            return deviceMeasureReference;
        }

        /// <summary>
        /// Stores the reference modes byte array for the given device property, the counterpart of
        /// GetDevicePropertyReferenceModes; the bytes are passed through without being inspected
        /// here.
        /// </summary>
        public void SetDevicePropertyReferenceModes(int devicePropertyId, byte[] referenceModes)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetDevicePropertyReferenceModes(devicePropertyId, referenceModes);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetDevicePropertyReferenceModes", e);
                throw e;
            }
        }

        /// <summary>
        /// Get the list of Measure History
        /// </summary>
        public List<MeasureHistoryBO> GetMeasureHistories(bool includeHistory)
        {
            List<MeasureHistoryBO> measureHistories = null;
            try
            {
                // includeHistory is forwarded unchanged, and this method does not act on it
                // itself.
                measureHistories = DALAccessor.Instance.DataLayer.GetMeasureHistories(includeHistory);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetMeasureHistories", e);
                throw e;
            }
            return measureHistories;
        }

        /// <summary>
        /// Fetches a single measure history by its id, forwarding includeHistory unchanged to the
        /// data layer.
        /// </summary>
        public MeasureHistoryBO GetMeasureHistory(int measureHistoryId, bool includeHistory)
        {
            MeasureHistoryBO measureHistory = null;
            try
            {
                measureHistory = DALAccessor.Instance.DataLayer.GetMeasureHistory(measureHistoryId, includeHistory);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetMeasureHistory", e);
                throw e;
            }
            return measureHistory;
        }

        /// <summary>
        /// Gets the Measure Histories with the specified device property id.
        /// </summary>
        /// <param name="devicepropertyId">The device property id.</param>
        /// <param name="includeReferenceModes">if set to <c>true</c> [include reference modes].</param>
        public List<MeasureHistoryBO> GetMeasureHistoriesByDevicePropertyId(int devicepropertyId, bool includeReferenceModes)
        {
            List<MeasureHistoryBO> measureHistories = null;
            try
            {
                measureHistories = DALAccessor.Instance.DataLayer.GetMeasureHistoriesByDevicePropertyId(devicepropertyId, includeReferenceModes);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetMeasureHistoriesByDevicePropertyId", e);
                throw e;
            }
            return measureHistories;
        }

        /// <summary>
        /// Get the Measure Histories with the specified device property id.
        /// </summary>
        public List<MeasureHistoryBO> GetMeasureHistoriesByDevicePropertyIdAndDate(int devicepropertyId, bool includeMeasureData, DateTime startDate, DateTime endDate)
        {
            List<MeasureHistoryBO> measures = null;
            try
            {
                // The stored histories inside the date window come from the data layer first.
                // includeMeasureData is passed there and also decides below whether cached data is
                // merged in.
                measures = DALAccessor.Instance.DataLayer.GetMeasureHistoriesByDevicePropertyIdAndDate(devicepropertyId, includeMeasureData, startDate, endDate);
                // The measuring engine's cache is consulted only when measure data is requested.
                // Otherwise the result is exactly the list the data layer returned.
                if (includeMeasureData)
                {
                    DateTime maxDate;
                    // The cache lookup starts where the stored history ends, so the latest
                    // HistoryDate among the returned histories becomes its start. For example,
                    // stored histories dated 08:00 and 09:00 give a maxDate of 09:00, and the
                    // cache is queried from 09:00 to endDate.
                    if (measures.Count > 0)
                    {
                        // LINQ's Max over DateTime values throws InvalidOperationException on an
                        // empty sequence, which is why the count check guards this call.
                        maxDate = measures.Max(measure => measure.HistoryDate);
                    }
                    else
                    {
                        // With no stored histories in the window, the cache lookup covers the
                        // whole requested range from startDate to endDate.
                        maxDate = startDate;
                    }
                    // The measuring engine is looked up by name in m_Core and cast to
                    // IMeasuringEngine. If that entry is of another type, the cast throws and the
                    // catch below logs and rethrows it like any data layer failure.
                    MeasureHistoryBO cachedMeasure = ((IMeasuringEngine)m_Core["MeasuringEngine"]).GetCachedMeasures(devicepropertyId, maxDate, endDate, true);
                    // When the engine returns null nothing is appended, so the list holds only the
                    // stored histories.
                    if (cachedMeasure != null)
                    {
                        // The cached measure is appended after the stored histories, so when
                        // present it is the last element of the returned list.
                        measures.Add(cachedMeasure);
                    }
                }
            }
            catch (Exception e)
            {
                // This catch covers the data layer query, the Max computation and the cache lookup
                // alike, so all three failures log under the same message.
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetMeasureHistoriesByDevicePropertyIdAndDate", e);
                throw e;
            }
            return measures;
        }

        /// <summary>
        /// Add a measure history
        /// </summary>
        public MeasureHistoryBO AddMeasureHistory(int devicepropertyId, DateTime startDate)
        {
            MeasureHistoryBO measureHistoryBO = null;
            try
            {
                // startDate is forwarded as given, and the object returned by the data layer is
                // what the caller receives.
                measureHistoryBO = DALAccessor.Instance.DataLayer.AddMeasureHistory(devicepropertyId, startDate);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration AddMeasureHistory", e);
                throw e;
            }
            return measureHistoryBO;
        }

        /// <summary>
        /// Remove the specified measure histories
        /// </summary>
        public void RemoveMeasureHistory(List<int> devicepropertiesId)
        {
            try
            {
                // The whole id list goes to the data layer in a single call, so the handling of an
                // empty list or duplicate ids is left to the data layer.
                DALAccessor.Instance.DataLayer.RemoveMeasureHistory(devicepropertiesId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration RemoveMeasureHistory", e);
                throw e;
            }
        }

        /// <summary>
        /// Remove the measure histories of the specified device property
        /// </summary>
        public void RemoveMeasureHistoryByDevicePropertyId(int deviceProperties)
        {
            try
            {
                // A single device property id is forwarded, and the data layer decides which
                // measure histories it covers.
                DALAccessor.Instance.DataLayer.RemoveMeasureHistoryByDevicePropertyId(deviceProperties);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration RemoveMeasureHistoryByDevicePropertyId", e);
                throw e;
            }
        }

        /// <summary>
        /// Get the Measure History data
        /// </summary>
        public byte[] GetMeasureHistoryData(int measureId)
        {
            byte[] byteArray = null;
            try
            {
                // The history data comes back as a raw byte array that this method does not parse.
                byteArray = DALAccessor.Instance.DataLayer.GetMeasureHistoryData(measureId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetMeasureHistoryData", e);
                throw e;
            }
            return byteArray;
        }

        /// <summary>
        /// Returns the size figure the data layer reports for the stored measures; no unit
        /// conversion or adjustment is applied here.
        /// </summary>
        public int GetMeasuresSize()
        {
            int size = 0;
            try
            {
                size = DALAccessor.Instance.DataLayer.GetMeasuresSize();
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetMeasuresSize", e);
                throw e;
            }
            return size;
        }

        /// <summary>
        /// Same as GetMeasuresSize, but limited to the single device property id passed in.
        /// </summary>
        public int GetMeasureSize(int devicePropertyId)
        {
            int size = 0;
            try
            {
                size = DALAccessor.Instance.DataLayer.GetMeasureSize(devicePropertyId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetMeasureSize", e);
                throw e;
            }
            return size;
        }

        #endregion

        #region ISubscriptionService Members

        /// <summary>
        /// Gets the Subscription list;
        /// </summary>
        public List<SubscriptionBOV2> GetSubscriptions(bool includeHistory)
        {
            List<SubscriptionBOV2> subscriptions = null;
            try
            {
                subscriptions = DALAccessor.Instance.DataLayer.GetSubscriptions(includeHistory);
                
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetSubscriptions", e);
                throw e;
            }
            return subscriptions;
        }

        /// <summary>
        /// Gets the Subscription with the specified id.
        /// </summary>
        public SubscriptionBOV2 GetSubscription(int subscriptionId, bool includeHistory)
        {
            // This fresh instance is never returned. A successful call replaces it with the data
            // layer's result, even a null one, and a failed call rethrows.
            SubscriptionBOV2 subscription = new SubscriptionBOV2();
            try
            {
                subscription = DALAccessor.Instance.DataLayer.GetSubscription(subscriptionId, includeHistory);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetSubscription", e);
                throw e;
            }
            return subscription;
        }

        /// <summary>
        /// Adds a subscription
        /// </summary>
        public SubscriptionBOV2 AddSubscription(string subscriptionName, MeasureDataType subscriptionType, bool isProduction, bool isDefault)
        {
            try
            {
                // The result is returned directly from inside the try block, so no local variable
                // is needed to carry it past the catch.
                return DALAccessor.Instance.DataLayer.AddSubscription(subscriptionName, subscriptionType, isProduction, isDefault);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration AddSubscription", e);
                // The bare throw rethrows the caught exception object itself once it has been
                // logged.
                throw;
            }
        }

        /// <summary>
        /// Saves the subscription.
        /// </summary>
        public void SetSubscription(SubscriptionBOV2 subscription, bool ignoreByteArray)
        {
            try
            {
                // ignoreByteArray is forwarded unchanged, and this method does not act on it.
                DALAccessor.Instance.DataLayer.SetSubscription(subscription, ignoreByteArray);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetSubscription", e);
                throw e;
            }
        }

        /// <summary>
        /// Removes the subscriptions with the specified ids.
        /// </summary>
        /// <param name="subscriptionsId"></param>
        public void RemoveSubscriptions(List<int> subscriptionsId)
        {
            try
            {
                // As with the other removals, the id list is passed in one call, and empty or
                // duplicate ids are left to the data layer.
                DALAccessor.Instance.DataLayer.RemoveSubscriptions(subscriptionsId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration RemoveSubscriptions", e);
                throw e;
            }
        }

        /// <summary>
        /// Gets the Subscription Tariff History with the specified id.
        /// </summary>
        public byte[] GetSubscriptionTariffHistory(int subscriptionId)
        {
            byte[] ByteArray = null;
            try
            {
                // The tariff history is returned as the raw byte array from the data layer and is
                // not parsed here.
                ByteArray = DALAccessor.Instance.DataLayer.GetSubscriptionTariffHistory(subscriptionId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetSubscriptionTariffHistory", e);
                throw e;
            }
            return ByteArray;
        }

        /// <summary>
        /// Sets the Tariff History with the specified subscription id and bytearray.
        /// </summary>
        public void SetSubscriptionTariffHistory(int subscriptionId, byte[] tariffHistory)
        {
            try
            {
                // The byte array is forwarded as given, with no size or null check made here.
                DALAccessor.Instance.DataLayer.SetSubscriptionTariffHistory(subscriptionId, tariffHistory);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetSubscriptionTariffHistory", e);
                throw e;
            }
        }

        /// <summary>
        /// Compute subscriptions size
        /// </summary>
        public int GetSubscriptionsSize()
        {
            // This method itself never returns -1: success overwrites it with the data layer's
            // value and failure rethrows. A -1 seen by the caller therefore comes from the data
            // layer.
            int size = -1;
            try
            {
                size = DALAccessor.Instance.DataLayer.GetSubscriptionsSize();
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetSubscriptionsSize", e);
                throw e;
            }
            return size;
        }

        /// <summary>
        /// Compute subscription size
        /// </summary>
        public int GetSubscriptionSize(int subscriptionId)
        {
            int size = -1;
            try
            {
                size = DALAccessor.Instance.DataLayer.GetSubscriptionSize(subscriptionId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetSubscriptionSize", e);
                throw e;
            }
            return size;
        }

        #endregion

        #region ITariffService Members

        /// <summary>
        /// Get the list of tariffs
        /// </summary>
        public List<TariffBO> GetTariffs(bool includeHistory)
        {
            // The empty list created here is always replaced, either by the data layer's result or
            // by the rethrown exception, so callers do not get it back on failure.
            List<TariffBO> tariffs = new List<TariffBO>();
            try
            {
                tariffs = DALAccessor.Instance.DataLayer.GetTariffs(includeHistory);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetTariffs", e);
                throw e;
            }
            return tariffs;
        }

        /// <summary>
        /// Get the specified tariff
        /// </summary>
        public TariffBO GetTariff(int tariffId, bool includeHistory)
        {
            // As with the list above, this new TariffBO is replaced by the data layer result or
            // discarded when the catch rethrows.
            TariffBO tariff = new TariffBO();
            try
            {
                tariff = DALAccessor.Instance.DataLayer.GetTariff(tariffId, includeHistory);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetTariff", e);
                throw e;
            }
            return tariff;
        }

        /// <summary>
        /// Add a tariff
        /// </summary>
        public TariffBO AddTariff(string name , int subscriptionId)
        {
            TariffBO tariffBO = null;
            try
            {
                // The name and subscription id are passed through unchecked, and the tariff object
                // the data layer creates is returned.
                tariffBO = DALAccessor.Instance.DataLayer.AddTariff(name, subscriptionId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration AddTariff", e);
                throw e;
            }
            return tariffBO;
        }

        /// <summary>
        /// Save the tariff
        /// </summary>
        /// <param name="tariff"></param>
        public void SetTariff(TariffBO tariff, bool ignoreByteArray)
        {
            try
            {
                DALAccessor.Instance.DataLayer.SetTariff(tariff, ignoreByteArray);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetTariff", e);
                throw e;
            }
        }

        /// <summary>
        /// Sets the current cost of the tariff with the specified id.
        /// </summary>
        public void SetTariffCurrentCost(int tariffId, double cost)
        {
            //call dataLayer
            try
            {
                // The cost is a double passed straight through, and no range or sign check is made
                // on it here.
                DALAccessor.Instance.DataLayer.SetTariffCurrentCost(tariffId, cost);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetTariffCurrentCost", e);
                throw e;
            }
        }

        /// <summary>
        /// Removes the tariffs with the specified ids.
        /// </summary>
        /// <param name="tariffsId"></param>
        public void RemoveTariffs(List<int> tariffsId)
        {
            //call dataLayer
            try
            {
                // The id list goes to the data layer in one call, so an empty or duplicate list is
                // handled there.
                DALAccessor.Instance.DataLayer.RemoveTariffs(tariffsId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration RemoveTariffs", e);
                throw e;
            }
        }

        /// <summary>
        /// Gets the tariff cost history.
        /// </summary>
        /// <param name="tariffId">The id.</param>
        public byte[] GetTariffCostHistory(int tariffId)
        {
            byte[] ByteArray = null;
            try
            {
                // Returns the cost history as an unparsed byte array.
                ByteArray = DALAccessor.Instance.DataLayer.GetTariffCostHistory(tariffId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetTariffCostHistory", e);
                throw e;
            }
            return ByteArray;
        }

        /// <summary>
        /// Sets the TariffCost History with the specified tariff id and bytearray.
        /// </summary>
        /// <param name="tariffId">The id.</param>
        /// <param name="tariffCostHistory">The TariffCost history.</param>
        public void SetTariffCostHistory(int tariffId, byte[] tariffCostHistory)
        {
            try
            {
                // The cost history bytes are forwarded unchanged.
                DALAccessor.Instance.DataLayer.SetTariffCostHistory(tariffId, tariffCostHistory);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetTariffCostHistory", e);
                throw e;
            }
        }

        /// <summary>
        /// Compute tariffs size
        /// </summary>
        public int GetTariffsSize()
        {
            int size = -1;
            try
            {
                size = DALAccessor.Instance.DataLayer.GetTariffsSize();
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetTariffsSize", e);
                throw e;
            }
            return size;
        }

        /// <summary>
        /// Compute tariff size
        /// </summary>
        public int GetTariffSize(int tariffId)
        {
            int size = -1;
            try
            {
                // As with GetTariffsSize, a -1 seen by the caller can only come from the data
                // layer, since failures rethrow.
                size = DALAccessor.Instance.DataLayer.GetTariffSize(tariffId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetTariffSize", e);
                throw e;
            }
            return size;
        }

        #endregion

        #region IUsageService Members

        /// <summary>
        /// Get Usages
        /// </summary>
        public List<UsageBO> GetUsages()
        {
            List<UsageBO> usageBOs = null;
            try
            {
                // The list is returned as the data layer produced it, with no filtering or
                // ordering applied here.
                usageBOs = DALAccessor.Instance.DataLayer.GetUsages();
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetUsages", e);
                throw e;
            }
            return usageBOs;
        }

        /// <summary>
        /// Get Usage By Measure Data Type
        /// </summary>
        public UsageBO GetUsageTotalByMeasureDataType(MeasureDataType dataType)
        {
            UsageBO usageBO = null;
            try
            {
                // Asks for the usage total of one MeasureDataType value, and the result is a
                // single UsageBO rather than a list.
                usageBO = DALAccessor.Instance.DataLayer.GetUsageTotalByMeasureDataType(dataType);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetUsageTotalByMeasureDataType", e);
                throw e;
            }
            return usageBO;
        }

        /// <summary>
        /// Get Usage
        /// </summary>
        public UsageBO GetUsage(int usageId)
        {
            UsageBO usageBO = null;
            try
            {
                // The public method is GetUsage while the data layer call is GetUsageById, and log
                // entries use the public name.
                usageBO = DALAccessor.Instance.DataLayer.GetUsageById(usageId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetUsage", e);
                throw e;
            }
            return usageBO;
        }

        #endregion

        #region EnergyGathering Members

        /// <summary>
        /// Get Energy Gatherings
        /// </summary>
        public List<EnergyGatheringBO> GetEnergyGatherings()
        {
            List<EnergyGatheringBO> measureEnergyGatherings = null;
            try
            {
                measureEnergyGatherings = DALAccessor.Instance.DataLayer.GetEnergyGatherings();
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetEnergyGatherings", e);
                throw e;
            }
            return measureEnergyGatherings;
        }

        /// <summary>
        /// Get Energy Gathering
        /// </summary>
        public EnergyGatheringBO GetEnergyGathering(int energyGatheringId)
        {
            EnergyGatheringBO measureEnergyGatheringBO = null;
            try
            {
                // The data layer lookup used here is GetEnergyGatheringById, and the log message
                // uses the public method name.
                measureEnergyGatheringBO = DALAccessor.Instance.DataLayer.GetEnergyGatheringById(energyGatheringId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration GetEnergyGathering", e);
                throw e;
            }
            return measureEnergyGatheringBO;
        }

        /// <summary>
        /// Add Energy Gathering
        /// </summary>
        public EnergyGatheringBO AddEnergyGathering(string energyGatheringName, MeasureDataType energyGatheringType)
        {
            EnergyGatheringBO measureEnergyGatheringBO = null;
            try
            {
                // The name and MeasureDataType are forwarded unchanged, and the created energy
                // gathering returned by the data layer goes back to the caller.
                measureEnergyGatheringBO = DALAccessor.Instance.DataLayer.AddEnergyGathering(energyGatheringName, energyGatheringType);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration AddEnergyGathering", e);
                throw e;
            }
            return measureEnergyGatheringBO;
        }

        /// <summary>
        /// Set EnergyGathering
        /// </summary>
        /// <param name="energyGathering"></param>
        public void SetEnergyGathering(EnergyGatheringBO energyGathering)
        {
            try
            {
                // The energy gathering object is saved as given, with no check made on it here.
                DALAccessor.Instance.DataLayer.SetEnergyGathering(energyGathering);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration SetEnergyGathering", e);
                throw e;
            }
        }

        /// <summary>
        /// Remove EnergyGatherings
        /// </summary>
        /// <param name="energyGatheringsId"></param>
        public void RemoveEnergyGatherings(List<int> energyGatheringsId)
        {
            try
            {
                // The id list is passed in one call, so empty or duplicate ids are left to the
                // data layer.
                DALAccessor.Instance.DataLayer.RemoveEnergyGatherings(energyGatheringsId);
            }
            catch (Exception e)
            {
                loggerMesuring.Error("HomeServerMeasuringConfiguration RemoveEnergyGatherings", e);
                throw e;
            }
        }

        #endregion

        #region IMeasuringService Members

        /// <summary>
        /// Reads the subscription templates file from a Data folder next to the running assembly
        /// and returns its whole content as bytes, or null if opening or reading it fails.
        /// </summary>
        public byte[] GetSubscriptionTemplatesFile() 
        {
            byte[] templatesByteArray = null;
            try
            {
                // The directory comes from the fully qualified path of the executing assembly's
                // first module, so the lookup follows where the assembly file was loaded from, not
                // the process working directory.
                string dirName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
                // The path is joined with literal backslashes. For example, a module directory D
                // gives D\Data\ followed by the XMLSUBSCRIPTIONTEMPLATES file name.
                string xmlFilePath = dirName + "\\Data\\" + XMLSUBSCRIPTIONTEMPLATES;
                // FileMode.Open throws when the file does not exist. The using block closes the
                // stream whether or not reading succeeds.
                using (Stream xmlFile = File.Open(xmlFilePath, FileMode.Open))
                {
                    // The buffer is sized to the full stream length so that the file content can
                    // be returned in a single array.
                    templatesByteArray = new byte[xmlFile.Length];
                    xmlFile.Read(templatesByteArray, 0, (Int32)xmlFile.Length);
                }
            }
            catch (Exception e)
            {
                // Unlike the other methods here, this one logs with logger instead of
                // loggerMesuring and does not rethrow. A missing or unreadable file therefore
                // reaches the caller only as a null return.
                logger.Error("HomeServerMeasuringConfiguration GetSubscriptionTemplatesFile", e);
            }
            // Null unless both opening and reading the file completed, so callers have to check
            // for it before using the bytes.
            return templatesByteArray;
        }

        #endregion
    }
}
