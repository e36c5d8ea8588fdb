using System;
using System.Net.NetworkInformation;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Each version inherits the previous one, so a V6 client also reaches every earlier operation.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IConfigurationCallbackContract))]
    public interface IConfigurationServiceContractV6 : IConfigurationServiceContractV5
    {
        /// <summary>
        /// Set a profile v5
        /// </summary>
        /// <param name="profile">The profile to add</param>
        /// <returns>The Error of Managed Exception</returns>
        [OperationContract]
        ErrorDataContract SetProfileV5(ProfileDataContractV5 profile);
    }
}
