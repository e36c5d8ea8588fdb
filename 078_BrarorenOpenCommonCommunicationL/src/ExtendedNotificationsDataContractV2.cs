/*
 * Wraps a list of V2 extended notifications and an error contract into one serializable reply.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    [DataContract]
    public class ExtendedNotificationsDataContractV2
    {
        /// <summary>
        /// No initializer is shown, so this list stays null until set.
        /// </summary>
        [DataMember]
        public List<ExtendedNotificationDataContractV2> ExtendedNotications;

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
