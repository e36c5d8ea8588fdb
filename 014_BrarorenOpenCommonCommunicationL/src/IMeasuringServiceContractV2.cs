using System.ServiceModel;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Adds subscription calls whose data carry a production flag. The V1 subscription calls stay
    /// available through inheritance, so older clients keep working.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required)]
    public interface IMeasuringServiceContractV2 : IMeasuringServiceContract
    {
        #region Subscription version 2 (with selection of main subscription)

        /// <summary>
        /// This method returns the list of enabled subscription
        /// </summary>
        /// <param name="includeHistory"></param>
        /// <returns></returns>
        SubscriptionsDataContractV2 GetSubscriptionsV2(bool includeHistory);

        /// <summary>
        /// This method returns a subscriptionBO object
        /// </summary>
        /// <param name="subscriptionId"></param>
        /// <returns></returns>
        SubscriptionDataContractV2 GetSubscriptionV2(int subscriptionId, bool includeHistory);

        /// <summary>
        /// this method create a new subscription and retrun the new subscriptionBO
        /// </summary>
        /// <param name="subscriptionName"></param>
        /// <param name="subscriptionType"></param>
        /// <returns></returns>
        SubscriptionDataContractV2 AddSubscriptionV2(string subscriptionName, MeasureDataType subscriptionType, bool isProduction);

        /// <summary>
        /// This methods set the properties of a subscription, not it tariff
        /// </summary>
        /// <param name="subscription"></param>
        ErrorDataContract SetSubscriptionV2(SubscriptionBOV2 subscription, bool ignoreByteArray);


        #endregion
    }
}
