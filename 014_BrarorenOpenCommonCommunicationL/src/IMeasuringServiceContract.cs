using System;
using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Session-bound contract for measured device properties, measure histories, database sizes,
    /// subscriptions and tariffs. V2 and V3 extend it, so changing a signature here also changes
    /// every derived contract.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IMeasuringServiceContract
    {
        /// <summary>
        /// This method returns the properties and the variable of the device to measure
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        DevicesPropertyContract GetDeviceProperties(bool addData);


        /// <summary>
        /// This method returns the properties and variables of a device
        /// </summary>
        /// <param name="deviceUrn"></param>
        /// <returns></returns>
        [OperationContract]
        DevicesPropertyContract GetDevicePropertiesByDeviceUrn(string deviceUrn, bool addData);

        /// <summary>
        /// This method returns the properties of a property
        /// </summary>
        /// <param name="devicePropertyId"></param>
        /// <returns></returns>
        [OperationContract]
        DevicePropertyContract GetDeviceProperty(int devicePropertyId, bool addData);

        /// <summary>
        /// This method returns the properties of a property
        /// </summary>
        /// <param name="deviceUrn"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        [OperationContract]
        DevicePropertyContract GetDevicePropertyByName(string deviceUrn, string propertyName, bool addData);

        /// <summary>
        /// This method adds a new property for the existing device
        /// </summary>
        /// <param name="deviceUrn"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        [OperationContract]
        DevicePropertyContract AddDevicePropertyData(string deviceUrn, string propertyName, MeasureDataType MeasureDataType);

        /// <summary>
        /// This method adds a new property for the existing device
        /// </summary>
        /// <param name="deviceUrn"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        [OperationContract]
        DevicePropertyContract AddDeviceMeasuringProperty(string deviceUrn, string propertyName, MeasureDataType MeasureDataType);

        /// <summary>
        /// This method adds a new property for the existing device
        /// </summary>
        /// <param name="deviceUrn"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        [OperationContract]
        DevicePropertyContract AddDeviceProperty(string name, MeasureDataType propertyDataType, string deviceUrn, int subscriptionId, bool isSchedulationEnabled, int currentYear, byte[] schedulationDefinition, DateTime measureCreationDate, MeasureType measureType, TimeSpan measurePeriodicity, int measureMaxSize, bool measureEnabled, TimeSpan measureGarbagePeriodicity, DateTime measureLastGarbage, byte[] measureReferenceModes, MeasureSavePolicy measureSavePolicy, int usage, int energyGathering);

        /// <summary>
        /// This method sets the properties of an existing property
        /// </summary>
        /// <param name="deviceProperty"></param>
        /// <returns></returns>
        [OperationContract]
        ErrorDataContract SetDeviceProperty(DevicePropertyBO deviceProperty, bool ignoreByteArrays);

        /// <summary>
        /// This method sets the schedulation properties of an existing property
        /// </summary>
        /// <param name="deviceProperty"></param>
        /// <returns></returns>
        [OperationContract]
        ErrorDataContract SetDevicePropertySchedulingPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays);

        /// <summary>
        /// This method sets the measuring properties of an existing property
        /// </summary>
        /// <param name="deviceProperty"></param>
        /// <returns></returns>
        [OperationContract]
        ErrorDataContract SetDevicePropertyMeasuringPart(DevicePropertyBO deviceProperty, bool ignoreByteArrays);

        /// <summary>
        /// This method sets the subscription of an existing property
        /// </summary>
        /// <param name="deviceProperty"></param>
        /// <returns></returns>
        [OperationContract]
        ErrorDataContract SetDevicePropertySubscription(DevicePropertyBO deviceProperty);

        /// <summary>
        /// This method deletes one or several properties in a table
        /// </summary>
        /// <param name="devicePropertiesId"></param>
        [OperationContract]
        ErrorDataContract RemoveDeviceProperties(List<int> devicePropertiesId);

        /// <summary>
        /// This method returns the measure schedulation of a property
        /// </summary>
        /// <param name="devicePropertyId"></param>
        /// <returns></returns>
        [OperationContract]
        DeviceSchedutationDataContract GetDevicePropertySchedulation(int devicePropertyId);

        /// <summary>
        /// This method sets the schedulation of a property
        /// </summary>
        /// <param name="schedulation"></param>
        [OperationContract]
        ErrorDataContract SetDevicePropertySchedulation(int devicePropertyId, byte[] schedulation);        

        /// <summary>
        /// This method returns the reference modes of a property
        /// </summary>
        /// <param name="devicePropertyId"></param>
        /// <returns></returns>
        [OperationContract]
        DeviceReferenceModesDataContract GetDevicePropertyReferenceModes(int devicePropertyId);

        /// <summary>
        /// This method sets the reference modes of a property
        /// </summary>
        /// <param name="referenceModes"></param>
        [OperationContract]
        ErrorDataContract SetDevicePropertyReferenceModes(int devicePropertyId, byte[] referenceModes);

        #region MeasureHistories

        /// <summary>
        /// This method returns a string which is an XML message which contains measure histories
        /// </summary>
        /// <param name="includeHistory"></param>
        /// <returns></returns>
        [OperationContract]
        MeasuresHistoryDataContract GetMeasureHistories(bool includeHistory);

        /// <summary>
        /// This method returns the XML measure headers
        /// </summary>
        /// <param name="measureHistoryId"></param>
        /// <param name="includeHistory"></param>
        /// <returns></returns>
        [OperationContract]
        MeasureHistoryDataContract GetMeasureHistory(int measureHistoryId, bool includeHistory);

        /// <summary>
        /// This method returns the XML measure headers
        /// </summary>
        /// <param name="devicepropertyId"></param>
        /// <param name="includeReferenceModes"></param>
        /// <returns></returns>
        [OperationContract]
        MeasuresHistoryDataContract GetMeasureHistoriesByDevicePropertyId(int devicepropertyId, bool includeReferenceModes);

        /// <summary>
        /// This method returns a string which is an XML message which contains measure histories
        /// </summary>
        /// <param name="devicepropertyId"></param>
        /// <param name="includeReferenceModes"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        [OperationDetails(OperationTimeoutInMilliseconds = 30000)]
        MeasuresHistoryDataContract GetMeasureHistoriesByDevicePropertyIdAndDate(int devicepropertyId, bool includeReferenceModes, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Opens a new measure history for the property, starting at startDate, and returns the
        /// created history.
        /// </summary>
        [OperationContract]
        MeasureHistoryDataContract AddMeasureHistory(int devicepropertyId, DateTime startDate);

        /// <summary>
        /// The parameter lists device property ids, so every history attached to those properties
        /// is removed.
        /// </summary>
        [OperationContract]
        ErrorDataContract RemoveMeasureHistory(List<int> devicepropertiesId);

        /// <summary>
        /// Removes the histories of a single device property, identified by its id.
        /// </summary>
        [OperationContract]
        ErrorDataContract RemoveMeasureHistoryByDevicePropertyId(int deviceProperties);


        #endregion MeasureHistories

        #region MeasureDatas

        /// <summary>
        /// This method returns the XML measure datas
        /// </summary>
        /// <param name="measureId"></param>
        /// <returns></returns>
        [OperationContract]
        MeasureDataHistoryDataContract GetMeasureHistoryData(int measureId);

        #endregion MeasureDatas       

        #region Database Size

        /// <summary>
        /// Returns the total size of stored measures as an integer. The unit is not given by this
        /// contract.
        /// </summary>
        [OperationContract]
        IntegerDataContract GetMeasuresSize();

        /// <summary>
        /// Same measure as GetMeasuresSize, limited to one device property.
        /// </summary>
        [OperationContract]
        IntegerDataContract GetMeasureSize(int devicePropertyId);

        #endregion Database Size

        #region Subscription and Tariff

        #region subscription

        /// <summary>
        /// This method returns the list of enabled subscription
        /// </summary>
        /// <param name="includeHistory"></param>
        /// <returns></returns>
        SubscriptionsDataContract GetSubscriptions(bool includeHistory);

        /// <summary>
        /// This method returns a subscriptionBO object
        /// </summary>
        /// <param name="subscriptionId"></param>
        /// <returns></returns>
        SubscriptionDataContract GetSubscription(int subscriptionId, bool includeHistory);

        /// <summary>
        /// this method create a new subscription and retrun the new subscriptionBO
        /// </summary>
        /// <param name="subscriptionName"></param>
        /// <param name="subscriptionType"></param>
        /// <returns></returns>
        SubscriptionDataContract AddSubscription(string subscriptionName, MeasureDataType subscriptionType);

        /// <summary>
        /// This methods set the properties of a subscription, not it tariff
        /// </summary>
        /// <param name="subscription"></param>
        ErrorDataContract SetSubscription(SubscriptionBO subscription, bool ignoreByteArray);

        /// <summary>
        /// This method deletes the subscription not used, and return a list of subscription not delected because used.
        /// </summary>
        /// <param name="subscriptionsId"></param>
        /// <returns></returns>
        ErrorDataContract RemoveSubscriptions(List<int> subscriptionsId);

        /// <summary>
        /// This method returns the tariff history
        /// </summary>
        /// <param name="subscriptionId"></param>
        /// <returns></returns>
        SubscriptionHistoryDataContract GetSubscriptionTariffHistory(int subscriptionId);

        /// <summary>
        /// This method sets the tariff history of a subscription
        /// </summary>
        /// <param name="subscriptionId"></param>
        /// <param name="tariffHistory"></param>
        /// <returns></returns>
        ErrorDataContract SetSubscriptionTariffHistory(int subscriptionId, byte[] tariffHistory);

        /// <summary>
        /// Total size of the stored subscriptions, in the same integer form as GetMeasuresSize.
        /// </summary>
        IntegerDataContract GetSubscriptionsSize();

        /// <summary>
        /// Size for a single subscription.
        /// </summary>
        IntegerDataContract GetSubscriptionSize(int subscriptionId);

        #endregion subscription

        #region Tariff

        /// <summary>
        /// This method returns the tarrif current cost
        /// </summary>
        /// <param name="includeHistory"></param>
        /// <returns></returns>
        TariffsDataContract GetTariffs(bool includeHistory);

        /// <summary>
        /// This method returns a tariffBO object
        /// </summary>
        /// <param name="tariffId"></param>
        /// <returns></returns>
        TariffDataContract GetTariff(int tariffId, bool includeHistory);


        /// <summary>
        /// Creates a named tariff under the subscription given by subscriptionId. The subscription
        /// must already exist.
        /// </summary>
        TariffDataContract AddTariff(string name, int subscriptionId);

        /// <summary>
        /// This methods set the properties of a tariff without it cost
        /// </summary>
        /// <param name="tariff"></param>
        ErrorDataContract SetTariff(TariffBO tariff, bool ignoreByteArray);

        /// <summary>
        /// This methods set the tariff current cost property
        /// </summary>
        /// <param name="tariffId"></param>
        /// <param name="cost"></param>
        ErrorDataContract SetTariffCurrentCost(int tariffId, double cost);

        /// <summary>
        /// This method removes a set of tariffs if they are not in usage. if so, they are removed
        /// </summary>
        /// <param name="tariffsId"></param>
        /// <returns></returns>
        ErrorDataContract RemoveTariffs(List<int> tariffsId);

        /// <summary>
        /// This methods returns the history of tariff cost
        /// </summary>
        /// <param name="tariffId"></param>
        /// <returns></returns>
        TariffHistoryDataContract GetTariffCostHistory(int tariffId);

        /// <summary>
        /// This method sets the history of tariff cost
        /// </summary>
        /// <param name="tariffId"></param>
        /// <param name="tariffCostHistory"></param>
        /// <returns></returns>
        ErrorDataContract SetTariffCostHistory(int tariffId, byte[] tariffCostHistory);

        #endregion Tariff

        /// <summary>
        /// Total size of the stored tariffs, as an integer.
        /// </summary>
        IntegerDataContract GetTariffsSize();

        /// <summary>
        /// Size for a single tariff.
        /// </summary>
        IntegerDataContract GetTariffSize(int tariffId);

        #endregion Subscription and Tariff

        #region Subscription Templates Configuration

        /// <summary>
        /// Retrieve XML file defining all subscription templates
        /// </summary>
        /// <returns>XML document defining the subscription templates</returns>
        XmlSubscriptionTemplatesDataContract GetSubscriptionTemplatesDefinition();

        #endregion
    }
}
