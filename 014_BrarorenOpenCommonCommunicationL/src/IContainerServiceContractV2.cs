/*
 * Extends the container service with one group camera query that returns a second camera result
 * type.
 */
using System.Net.Sockets;
using System.ServiceModel;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Restated here because ServiceContract is not inherited from the base interface; a binding
    /// without sessions is rejected.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IContainerServiceContractV2 : IContainerServiceContract
    {
        [OperationContract]
        CamerasDataContractV2 GetGroupCamerasV2(int id);
    }
}
