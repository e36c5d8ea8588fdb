namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange a list of triggered actions between client and server.
    /// </summary>
    [DataContract]
    public class SequenceTriggeredActionsDataContract
    {
        /// <summary>
        /// List of triggered actions as items of the list
        /// </summary>
        [DataMember]
        public List<SequenceTriggeredActionDataContract> SequenceTriggeredActions;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange a list of triggered house status actions between client and server.
    /// </summary>
    [DataContract]
    public class HouseStatusTriggeredActionsDataContract
    {
        /// <summary>
        /// List house status triggered actions as items of the list
        /// </summary>
        [DataMember]
        public List<HouseStatusTriggeredActionDataContract> HouseStatusTriggeredActionBO;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
