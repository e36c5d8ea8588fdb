using System.Runtime.Serialization;

using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// This extended data contract contains information about NotificationType and the destination (Pushwoosh/Azure)
    /// </summary>
    [DataContract]
    public class ExtendedNotificationDataContractV2 : ExtendedNotificationDataContract
    {
        /// <summary>
        /// Type of the notification, added on top of the members inherited from
        /// ExtendedNotificationDataContract.
        /// </summary>
        [DataMember]
        public NotificationType NotificationType;

        /// <summary>
        /// Destination service for the notification, kept as free text with no validation here.
        /// </summary>
        [DataMember]
        public string Destination;
    }
}
