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
	public interface IConfigurationServiceContractV3 : IConfigurationServiceContractV2
	    {
		/// <summary>
		/// Gets the settings of the Server.
		/// </summary>
		[OperationContract]
		[OperationDetails(ProcessingPriority = System.Threading.ThreadPriority.AboveNormal)]
		ServerSettingsDataContractV2 GetServerSettingsV2();
	}
}
