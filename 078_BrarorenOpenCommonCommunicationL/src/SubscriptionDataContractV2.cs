/*
 * Carries one SubscriptionBOV2 business object directly as a data member, with an Error contract,
 * instead of mapping it to a separate contract type.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class SubscriptionDataContractV2
    {
        [DataMember]
        public SubscriptionBOV2 Subscription;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
