/*
 * Declares four one-way notifications the measuring service sends to a subscribed client: device
 * property, subscription and tariff changes, and removal of a measure history; none waits for a
 * client reply.
 */
using System.Net.NetworkInformation;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
	public interface IMeasuringCallbackContract
	{
		[OperationContract(IsOneWay = true)]
		void DevicePropertyChangeEvent(DevicePropertyChangeEventDataContract deviceProperty);

		[OperationContract(IsOneWay = true)]
		void SubscriptionChangeEvent(SubscriptionChangeEventDataContract subscription);

		[OperationContract(IsOneWay = true)]
		void TariffChangeEvent(TariffChangeEventDataContract tariff);

		[OperationContract(IsOneWay = true)]
		void MeasureHistoryRemovedEvent(MeasureHistoryEventDataContract measureHistoryEvent);
	}
}
