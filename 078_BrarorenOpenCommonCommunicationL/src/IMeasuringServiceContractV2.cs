/*
 * Adds V2 forms of the two subscription reads, with the same history flag and id parameters but
 * returning the V2 subscription contracts.
 */
using System.Net.NetworkInformation;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IMeasuringCallbackContract))]
	public interface IMeasuringServiceContractV2 :IMeasuringServiceContract
	{
		SubscriptionsDataContractV2 GetSubscriptionsV2(bool includeHistory);

		SubscriptionDataContractV2 GetSubscriptionV2(int subscriptionId, bool includeHistory);		
	}
}
