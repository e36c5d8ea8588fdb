namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange a list of scheduled triggers between client and server.
    /// </summary>
    [DataContract]
    public class ScheduledTriggersDataContract
    {
        /// <summary>
        /// List of scheduled triggers as items of the list
        /// </summary>
        [DataMember]
        public List<ScheduledTriggerDataContract> ScheduledTriggers;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
