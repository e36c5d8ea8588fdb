using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Defines the clients side implementation of the security device service callback interface.
    /// </summary>
    public interface ISecurityDeviceCallbackContract
    {
        /// <summary>
        /// Security status has changed
        /// </summary>
        /// <param name="securityStatus">Security status data contract.</param>
        [OperationContract]
        void SecurityStatusChangedEvent(SecurityStatusDataContract securityStatus);
    }
}
