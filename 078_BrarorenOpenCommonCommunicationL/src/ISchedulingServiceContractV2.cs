using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
	/// <summary>
	/// Define contract V2 (extends V1)
	/// </summary>
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ISchedulingCallbackContract))]
	public interface ISchedulingServiceContractV2 : ISchedulingServiceContract
	{
		/// <summary>
		/// Gets the sequence notifications from the V2 data type.
		/// </summary>
		/// <returns>Sequence notifications</returns>
		[OperationContract]
		ExtendedNotificationsDataContractV2 GetSequenceNotificationsV2();
	}
}
