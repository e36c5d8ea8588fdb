/*
 * Declares the session-bound measuring service. A client reads device properties and their measure
 * histories, writes schedules and reference modes as raw byte arrays, reads subscriptions and
 * tariffs, and subscribes to pushes sent through the measuring callback contract. Many reads take
 * a boolean that decides whether history or extra data comes with the result.
 */
using System;
using System.Net.NetworkInformation;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IMeasuringCallbackContract))]
	public interface IMeasuringServiceContract
	{
		[OperationContract]
		DevicesPropertyContract GetDeviceProperties(bool addData);

		[OperationContract]
		DevicesPropertyContract GetDevicePropertiesByDeviceUrn(string deviceUrn, bool addData);

		[OperationContract]
		DevicePropertyContract GetDeviceProperty(int devicePropertyId, bool addData);

		/// <summary>
		/// The schedule travels as a byte array whose layout this contract does not define;
		/// GetDevicePropertySchedulation reads it back wrapped in a data contract.
		/// </summary>
		[OperationContract]
		ErrorDataContract SetDevicePropertySchedulation(int devicePropertyId, byte[] schedulation);

		[OperationContract]
		DeviceSchedutationDataContract GetDevicePropertySchedulation(int devicePropertyId);

		[OperationContract]
		DeviceReferenceModesDataContract GetDevicePropertyReferenceModes(int devicePropertyId);

		/// <summary>
		/// Reference modes also go as a raw byte array, the write side of
		/// GetDevicePropertyReferenceModes.
		/// </summary>
		[OperationContract]
		ErrorDataContract SetDevicePropertyReferenceModes(int devicePropertyId, byte[] referenceModes);

		[OperationContract]
		MeasuresHistoryDataContract GetMeasureHistories(bool includeHistory);

		[OperationContract]
		MeasureHistoryDataContract GetMeasureHistory(int measureHistoryId, bool includeHistory);

		[OperationContract]
		MeasuresHistoryDataContract GetMeasureHistoriesByDevicePropertyId(int devicepropertyId, bool includeReferenceModes);

		/// <summary>
		/// Same as the per-property query above, with a start and end date added.
		/// </summary>
		[OperationContract]
		MeasuresHistoryDataContract GetMeasureHistoriesByDevicePropertyIdAndDate(int devicepropertyId, bool includeReferenceModes, DateTime startDate, DateTime endDate);

		[OperationContract]
		MeasureDataHistoryDataContract GetMeasureHistoryData(int measureId);

		/// <summary>
		/// The size comes wrapped in an IntegerDataContract, here for all measures and in the next
		/// operation for one device property.
		/// </summary>
		[OperationContract]
		IntegerDataContract GetMeasuresSize();

		[OperationContract]
		IntegerDataContract GetMeasureSize(int devicePropertyId);

		[OperationContract]
		void SubscribeMeasuringEvent();

		[OperationContract]
		void UnsubscribeMeasuringEvent();

		SubscriptionsDataContract GetSubscriptions(bool includeHistory);

		SubscriptionDataContract GetSubscription(int subscriptionId, bool includeHistory);

		SubscriptionHistoryDataContract GetSubscriptionTariffHistory(int subscriptionId);

		TariffsDataContract GetTariffs(bool includeHistory);

		TariffDataContract GetTariff(int tariffId, bool includeHistory);

		ErrorDataContract SetTariffCurrentCost(int tariffId, double cost);

		TariffHistoryDataContract GetTariffCostHistory(int tariffId);

		/// <summary>
		/// Takes the business object TariffBO directly rather than a data contract, with
		/// ignoreByteArray passed beside it.
		/// </summary>
		ErrorDataContract SetTariff(Braroren.Open.Common.BusinessLayer.BusinessObjects.TariffBO tariff, bool ignoreByteArray);
	}
}
