using System.Net.Sockets;
using System.ServiceModel;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Service to manage the MyHome System.
    /// </summary>
    [ServiceContract]
    public interface IExtendedSystemServiceContract : ISystemServiceContract
    {
        /// <summary>
        /// Gets Server system informations.
        /// </summary>
        [OperationContract]
        SystemInfoDataContract GetSystemInfo();

        /// <summary>
        /// Empties MyHome Server memory.
        /// </summary>
        [OperationContract]
        SystemInfoDataContract EmptyStore();

        /// <summary>
        /// Turns the VPN connection on or off. Its timeout is set to 30000 ms.
        /// </summary>
        [OperationContract]
        [OperationDetails(OperationTimeoutInMilliseconds = 30000)]
        ErrorDataContract SetVpnConnectionState(bool state);
    }

}
