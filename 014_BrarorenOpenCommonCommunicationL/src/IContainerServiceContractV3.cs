/*
 * Adds a third group camera query; through inheritance a V3 endpoint exposes every V1 operation
 * plus both later camera variants.
 */
using System.Net.Sockets;
using System.ServiceModel;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IContainerServiceContractV3 : IContainerServiceContractV2
    {
        [OperationContract]
        CamerasDataContractV3 GetGroupCamerasV3(int id);
    }
}
