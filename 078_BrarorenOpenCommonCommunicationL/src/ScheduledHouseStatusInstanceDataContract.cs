namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the border house status between client and server.
    /// </summary>
    [DataContract]
    public class ScheduledHouseStatusInstanceDataContract
    {
        /// <summary>
        /// House status Id
        /// </summary>
        [DataMember]
        public int HouseStatus;

        /// <summary>
        /// Scheduled task instance which belongs to the border house status
        /// </summary>
        [DataMember]
        public ScheduledTaskInstanceDataContract ScheduledTaskInstance;
    }
}
