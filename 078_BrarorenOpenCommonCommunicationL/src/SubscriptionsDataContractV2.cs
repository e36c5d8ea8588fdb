/*
 * List form of SubscriptionDataContractV2: several SubscriptionBOV2 business objects carried
 * directly in one response, together with a single Error contract.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using System.Collections.Generic; 
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    [DataContract]
    public class SubscriptionsDataContractV2
    {
        [DataMember]
        public List<SubscriptionBOV2> Subscriptions;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
