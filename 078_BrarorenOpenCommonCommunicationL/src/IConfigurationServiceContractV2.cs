using System;
using System.Net.NetworkInformation;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
	/// <summary>
	/// Contains the operations of the configuration service.
	/// </summary>
	[ServiceContract]
	public interface IConfigurationServiceContractV2 : IConfigurationServiceContract
	{
		/// <summary>
		/// Set a profile
		/// </summary>
		/// <param name="profile">The profile to set</param>
		/// <returns>The Error of Managed Exception</returns>
		[OperationContract]
		ErrorDataContract SetProfileV2(ProfileDataContractV2 profile);
	}
}
