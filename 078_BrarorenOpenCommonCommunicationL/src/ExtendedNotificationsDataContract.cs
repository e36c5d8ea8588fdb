using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// ExtendedNotificationsDataContract.
    /// </summary>
    [DataContract]
    public class ExtendedNotificationsDataContract
    {
        /// <summary>
        /// ExtendedNotications (Type: List<ExtendedNotificationDataContract>)
        /// </summary>
        [DataMember]
        public List<ExtendedNotificationDataContract> ExtendedNotications;

        /// <summary>
        /// Error (Type: ErrorDataContract)
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
