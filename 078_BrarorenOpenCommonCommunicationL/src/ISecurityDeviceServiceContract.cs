using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Defines the contract of the security device service server side implementation.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ISecurityDeviceCallbackContract))]
    public interface ISecurityDeviceServiceContract
    {
        /// <summary>
        /// Gets the security status (sent in a xml format).
        /// </summary>
        /// <returns>The security status</returns>
        [OperationContract]
        SecurityStatusDataContract GetSecurityStatus();
    }
}
