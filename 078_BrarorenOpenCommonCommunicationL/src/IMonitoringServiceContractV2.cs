using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
	/// <summary>
	/// Contract has to be updated each time a service is modified
	/// Contract V2 uses new DataContracts
	/// </summary>
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IMonitoringCallbackContract))]
	public interface IMonitoringServiceContractV2 : IMonitoringServiceContract
	{
		/// <summary>
		/// Reserved for IMM use
		/// </summary>
		/// <param name="profileID">The profile ID for which retrieve sorting steps</param>
		/// <returns>The sorting steps for the given profile id</returns>
		[OperationContract]
		ProfileSortingOrderStreamDataContract GetProfileSortingOrder(int profileID);

		/// <summary>
		/// This method returns all available light profiles
		/// </summary>
		/// <returns>The list of all available light profiles</returns>
		[OperationContract]
		ProfileListDataContractV2 GetAllProfilesV2();

		/// <summary>
		/// This method gets the default light profile V2
		/// </summary>
		/// <returns>The default light profile V2</returns>
		[OperationContract]
		ProfileDataContractV2 GetDefaultProfileV2();

		/// <summary>
		/// This method gets the light profile V2 that contains the id parameter
		/// </summary>
		/// <param name="id">The light profile to search</param>
		/// <returns>The light profile V2</returns>
		[OperationContract]
		ProfileDataContractV2 GetProfileByIDV2(int id);
	}
}
