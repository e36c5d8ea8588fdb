using System;
using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Repeats session and callback settings so this derived contract keeps the same channel shape
    /// as V4.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IConfigurationCallbackContract))]
    public interface IConfigurationServiceContractV5 : IConfigurationServiceContractV4
    {
        /// <summary>
        /// Set a profile v4
        /// </summary>
        /// <param name="profile">The profile to add</param>
        /// <returns>The Error of Managed Exception</returns>
        [OperationContract]
        ErrorDataContract SetProfileV4(ProfileDataContractV4 profile);

        /// <summary>
        /// Set one or more profile extensions.
        /// </summary>
        /// <param name="extensions">List of the extensions to add or update</param>
        /// <returns>The Error of Managed Exception</returns>
        [OperationContract]
        ErrorDataContract SetProfileExtensions(List<ExtensionDataContract> extensions);

        /// <summary>
        /// Remove one or more profile extensions.
        /// </summary>
        /// <param name="extensionsIds">List of the Ids of the extensions to remove</param>
        /// <returns>The Error of Managed Exception</returns>
        [OperationContract]
        ErrorDataContract RemoveProfileExtensions(List<int> extensionsIds);
	}
}
