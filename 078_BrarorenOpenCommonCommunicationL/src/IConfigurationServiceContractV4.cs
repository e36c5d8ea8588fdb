using System;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using System.ServiceModel;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Sessions are required because the callback channel is tied to the client's session.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(IConfigurationCallbackContract))]
    public interface IConfigurationServiceContractV4 : IConfigurationServiceContractV3
    {
        /// <summary>
        /// Without OperationContract this method is not exposed as a service operation.
        /// </summary>
        HouseConfigurationDataContract GetHouseConfiguration(ElementTypeFlags elementTypes, PublicationScope publicationScope, bool compressed);

        /// <summary>
        /// Without OperationContract this method is not exposed as a service operation.
        /// </summary>
        ConfigurationVersionsDataContract GetConfigurationVersions();

        /// <summary>
        /// Set a profile v3
        /// </summary>
        /// <param name="profile">The profile to add</param>
        /// <returns>The Error of Managed Exception</returns>
        [OperationContract]
        ErrorDataContract SetProfileV3(ProfileDataContractV3 profile);

        /// <summary>
        /// Subscribe with a callback to ConfigurationVersionsChangeEvent
        /// </summary>
        [OperationContract]
        void SubscribeConfigurationEvent();

        /// <summary>
        /// One-way with a timeout just under five seconds, so unsubscribing never blocks for a
        /// reply.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        [OperationDetails(OperationTimeoutInMilliseconds = 4999)]
        void UnsubscribeConfigurationEvent();
    }
}
