/*
 * Extends the extended history service with a second version of the camera archive query, taking
 * the same filter type and value but returning the V2 archive list contract.
 */
using System.Net.NetworkInformation;
using System.ServiceModel;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IHistoryCallbackContract))]
    public interface IHistoryServiceContractV2 : IExtendedHistoryServiceContract
    {
        [OperationContract]
        CameraArchiveListDataContractV2 GetCameraArchivesV2(CameraArchiveFilterType filterType, string filterValue);
    }
}
