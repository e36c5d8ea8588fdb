using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using System;
using System.Collections.Generic;

namespace Braroren.Open.Server.DAL.DALInterfaces
{
    /// <summary>
    /// Data-access contract for energy metering: measured device properties, subscriptions,
    /// tariffs, usages, gatherings and measure history.
    /// </summary>
    public interface IDALMeasuring
    {
        #region DevicesPorperties

        /// <summary>
        /// Get full list of devices properties
        /// </summary>
        /// <param name="addData">If true BO contain all measures and scheduling datas</param>
        List<DevicePropertyBO> GetDeviceProperties(bool addData);

        /// <summary>
        /// Get Filtered list of devices properties
        /// </summary>
        /// <param name="deviceUrn">Urn of device to filter or "" for devices</param>
        /// <param name="addData">If true BO contain all measures and scheduling datas</param>
        List<DevicePropertyBO> GetDevicePropertiesByDeviceUrn(string deviceUrn, bool addData);

        /// <summary>
        /// Get on BO dye to filter
        /// </summary>
        /// <param name="deviceUrn">Urn of device (previously known as devicePath)</param>
        /// <param name="propertyName">Property name of measure </param>
        /// <param name="addData">If true BO contain all measures and scheduling datas</param>
        DevicePropertyBO GetDevicePropertiesByName(string deviceUrn, string propertyName, bool addData);

        /// <summary>
        /// Get a device property
        /// </summary>
        /// <param name="devicePropertyId">the device measureProperty Id </param>
        /// <param name="addData">If true BO contain all measures and scheduling datas</param>
        DevicePropertyBO GetDeviceProperty(int devicePropertyId, bool addData);

        /// <summary>
        ///  Add device with minimal parameter
        /// </summary>
        /// <param name="deviceUrn">Urn of device (previously known as devicePath)</param>
        /// <param name="propertyName">Property name of measure</param>
        /// <param name="MeasureDataType">Data type</param>
        DevicePropertyBO AddDeviceProperty(string deviceUrn, string propertyName, MeasureDataType MeasureDataType);

        /// <summary>
        ///   Full Add device with all parameters
        /// </summary>
        /// <param name="deviceUrn">Urn of device (previously known as devicePath)</param>
        /// <param name="propertyName">Property name of measure</param>
        /// <param name="propertyDataType">Data type</param>
        /// <param name="isSchedulationEnabled">flag to disable scheduleType</param>
        /// <param name="currentYear">Year definition is about</param>
        /// <param name="schedulationDefinition">schedulation descriptor</param>
        /// <param name="measureType">Cumulate or Instant (MeasureType.Cumulate or MeasureType.Instant)</param>
        /// <param name="measurePeriodicity">Periodicity between measures</param>
        /// <param name="measureMaxSize">Max measures to keep</param>
        /// <param name="measureEnabled">Is measure enabled </param>
        /// <param name="measureGarbagePeriodicity">time span between two garbage operations</param>
        /// <param name="measureReferenceModes">Reference all modes available for measure</param>
        /// <param name="subscriptionId">the subscription id </param>
        /// <param name="usageid"> the usage id</param>
        /// <param name="energygatheringid"> the gathering id</param>
        DevicePropertyBO AddDeviceProperty(string propertyName, MeasureDataType propertyDataType, string deviceUrn,
            int subscriptionId, bool isSchedulationEnabled, int currentYear, byte[] schedulationDefinition,
            DateTime measureCreationDate, MeasureType measureType, TimeSpan measurePeriodicity, int measureMaxSize,
            bool measureEnabled, TimeSpan measureGarbagePeriodicity,
            DateTime measureLastGarbage, byte[] measureReferenceModes, MeasureSavePolicy measureSavePolicy,
            int usageid, int energygatheringid);

        /// <summary>
        /// Set full measure
        /// </summary>
        void SetDeviceProperty(DevicePropertyBO deviceProperty, bool ignoreByteArrays);

        /// <summary>
        /// Set just piece concerning the scheduling informations
        /// </summary>
        void SetDevicePropertySchedulingPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays);

        /// <summary>
        /// Set just a part concerning the measure informations
        /// </summary>
        void SetDevicePropertyMeasuringPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays);
          
        /// <summary>
        /// Set just a part concerning the subscription informations
        /// </summary>
        void SetDevicePropertySubscription(DevicePropertyBO deviceProperty);

        /// <summary>
        /// Set the gathering id
        /// </summary>
        void SetDevicePropertyGathering(DevicePropertyBO deviceProperty);

        /// <summary>
        /// Sets the maximum number of measures kept, but only for the listed properties.
        /// </summary>
        void SetDevicePropertiesSize(List<int> devicePropertyIds, int size);

        /// <summary>
        /// Applies the same maximum measure count to every device property.
        /// </summary>
        void SetDevicePropertiesSize(int size);

        void RemoveDeviceProperties(List<int> devicePropertiesId);

        /// <summary>
        /// The schedule definition is stored as a raw byte array that callers read and write whole.
        /// </summary>
        byte[] GetDevicePropertySchedulation(int devicePropertyId);

        /// <summary>
        /// Replaces the stored schedule bytes; DevicePropertySchedulationDefinitionChanged carries
        /// the id and the new bytes.
        /// </summary>
        void SetDevicePropertySchedulation(int devicePropertyId, byte[] schedulation);

        /// <summary>
        /// Reference modes are also an opaque byte array, fetched apart from the BO so that BO
        /// reads can skip it.
        /// </summary>
        byte[] GetDevicePropertyReferenceModes(int devicePropertyId);

        void SetDevicePropertyReferenceModes(int devicePropertyId, byte[] referenceModes);

        event DataSourceChangedEventHandler<DevicePropertyBO> DevicePropertyChanged;
        /// <summary>
        /// These byte-array events carry only the property id and the new bytes, not the full BO.
        /// </summary>
        event Action<int, byte[]> DevicePropertyMeasureReferenceModesChanged;
        event Action<int, byte[]> DevicePropertySchedulationDefinitionChanged;

        #endregion

        #region Subscription


        /// <summary>
        /// Returns only the subscriptions flagged as default, as AddSubscription's isDefault
        /// allows.
        /// </summary>
        List<SubscriptionBOV2> GetDefaultSubscriptions();

        /// <summary>
        /// includeHistory decides whether the tariff history bytes are loaded along with each
        /// subscription.
        /// </summary>
        List<SubscriptionBOV2> GetSubscriptions(bool includeHistory);

        SubscriptionBOV2 GetSubscription(int subscriptionId, bool includeHistory);

        /// <summary>
        /// Created with no further arguments, a subscription is a non-default consumption
        /// subscription for Power.
        /// </summary>
        SubscriptionBOV2 AddSubscription(string subscriptionName, MeasureDataType subscriptionType = MeasureDataType.Power,
            bool isProduction = false, bool isDefault = false);

        /// <summary>
        /// With ignoreByteArray true, the tariff history bytes are left as stored and only the
        /// other fields are written.
        /// </summary>
        void SetSubscription(SubscriptionBOV2 subscription, bool ignoreByteArray);

        void RemoveSubscriptions(List<int> subscriptionsId);

        byte[] GetSubscriptionTariffHistory(int subscriptionId);

        void SetSubscriptionTariffHistory(int subscriptionId, byte[] tariffHistory);

        /// <summary>
        /// Reports a storage size summed over all subscriptions; GetSubscriptionSize gives it for
        /// one.
        /// </summary>
        int GetSubscriptionsSize();

        int GetSubscriptionSize(int subscriptionId);

        event DataSourceChangedEventHandler<SubscriptionBOV2> SubscriptionChanged;
        event Action<int, byte[]> SubscriptionTariffChangesHistoryChanged;
        #endregion

        #region Tariff

        /// <summary>
        /// includeHistory decides whether the cost history bytes are filled in on each tariff.
        /// </summary>
        List<TariffBO> GetTariffs(bool includeHistory);

        TariffBO GetTariff(int tariffId, bool includeHistory);

        List<TariffBO> GetTariffsBySubscriptionId(int subscriptionId, bool includeHistory);

        TariffBO AddTariff(string name, int subscriptionId);

        void SetTariff(TariffBO tariff, bool ignoreByteArray);

        /// <summary>
        /// Writes only the current cost, without touching the stored cost history.
        /// </summary>
        void SetTariffCurrentCost(int tariffId, double cost);

        void RemoveTariffs(List<int> tariffsId);

        byte[] GetTariffCostHistory(int tariffId);

        void SetTariffCostHistory(int tariffId, byte[] tariffCostHistory);

        int GetTariffsSize();

        int GetTariffSize(int tariffId);

        event DataSourceChangedEventHandler<TariffBO> TariffChanged;
        event Action<int, byte[]> TariffHistoryChanged;
        #endregion

        #region Usage
        List<UsageBO> GetUsages();

        /// <summary>
        /// Gives one usage summed over every usage of the given measure data type.
        /// </summary>
        UsageBO GetUsageTotalByMeasureDataType(MeasureDataType dataType);

        UsageBO GetUsageById(int usageId);

        #endregion

        #region EnergyGathering

        List<EnergyGatheringBO> GetEnergyGatherings();
        EnergyGatheringBO GetEnergyGatheringById(int energyGatheringId);
        /// <summary>
        /// A gathering groups device properties that share one energy type; each property refers to
        /// it by id.
        /// </summary>
        EnergyGatheringBO AddEnergyGathering(string energyGatheringName, MeasureDataType energyType);
        void SetEnergyGathering(EnergyGatheringBO energyGathering);
        void RemoveEnergyGatherings(List<int> energyGatheringsId);
        event DataSourceChangedEventHandler<EnergyGatheringBO> EnergyGatheringChanged;

        #endregion

        #region MeasureHistory

        /// <summary>
        /// includeHistory controls whether the measure data bytes are loaded or only the metadata.
        /// </summary>
        List<MeasureHistoryBO> GetMeasureHistories(bool includeHistory);

        MeasureHistoryBO GetMeasureHistory(int measureHistoryId, bool includeHistory);

        List<MeasureHistoryBO> GetMeasureHistoriesByDevicePropertyId(int devicepropertyId, bool includeHistory);

        /// <summary>
        /// Returns histories of one device property that fall between startDate and endDate.
        /// </summary>
        List<MeasureHistoryBO> GetMeasureHistoriesByDevicePropertyIdAndDate(int devicepropertyId,
            bool includeHistory, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Last and first give the newest and the oldest history of one property, for finding the
        /// stored range without loading every record.
        /// </summary>
        MeasureHistoryBO GetMeasureLastHistory(int devicePropertyId, bool includeHistory);

        MeasureHistoryBO GetMeasureFirstHistory(int devicePropertyId, bool includeHistory);

        /// <summary>
        /// A new history record starts at startDate; its measure bytes are added later through
        /// SetMeasureHistoryData.
        /// </summary>
        MeasureHistoryBO AddMeasureHistory(int devicepropertyId, DateTime startDate);

        void SetMeasureHistory(MeasureHistoryBO measureHistory, bool ignoreByteArray);

        /// <summary>
        /// The ids here are device property ids, so this drops the whole history of each listed
        /// property.
        /// </summary>
        void RemoveMeasureHistory(List<int> devicepropertiesId);

        void RemoveMeasureHistoryByDevicePropertyId(int deviceProperties);

        byte[] GetMeasureHistoryData(int measureId);

        void SetMeasureHistoryData(int measureId, byte[] measureHistory);

        int GetMeasuresSize();

        int GetMeasureSize(int devicePropertyId);

        /// <summary>
        /// Removes the nbOfItems oldest measures of one property, as used to keep it within its
        /// maximum size.
        /// </summary>
        void RemoveOldestMeasure(int devicePropertyId, int nbOfItems);

        /// <summary>
        /// Returns how many records were removed for that property at dateTime.
        /// </summary>
        int RemoveMeasureHistory(int devicePropertyId, DateTime dateTime);

        /// <summary>
        /// Removes histories of every property later than dateTime and returns how many went.
        /// </summary>
        int RemoveMeasureHistoriesAfter(DateTime dateTime);

        event DataSourceChangedEventHandler<MeasureHistoryBO> MeasureHistoryChanged;
        /// <summary>
        /// Raised with the device property id and the date so listeners can drop matching cached
        /// data.
        /// </summary>
        event Action<int, DateTime> MeasureHistoryRemoved;

        #endregion

    }
}
