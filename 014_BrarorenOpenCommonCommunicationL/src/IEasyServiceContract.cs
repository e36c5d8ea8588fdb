/*
 * Service contract to read, replace and erase the Easy installation database; it sets no
 * SessionMode, so the WCF default of sessions allowed but not required applies.
 */
using System.Net.Sockets;
using System.ServiceModel;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// MyHome EASY DATABASE Service IContract Interface
    /// </summary>
    [ServiceContract]
    public interface IEasyServiceContract
    {
        [OperationContract]
        EasyInstallationDataContract GetEasyDatabase();

        /// <summary>
        /// Only this operation gets a longer 20000 ms operation timeout, set through the
        /// OperationDetails attribute.
        /// </summary>
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 20000)]
        ErrorDataContract SetEasyDatabase(EasyInstallationBO installation);

        [OperationContract]
        ErrorDataContract EraseEasyDatabase();
    }
}
