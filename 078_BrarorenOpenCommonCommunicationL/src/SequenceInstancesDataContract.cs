namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange a list of sequences instances between client and server.
    /// </summary>
    [DataContract]
    public class SequenceInstancesDataContract
    {
        /// <summary>
        /// List of sequences instances not completed as items of the list
        /// </summary>
        [DataMember]
        public List<SequenceInstanceDataContract> Items;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange a limit range of house status instances between client and server.
    /// </summary>
    [DataContract]
    public class HouseStatusInstancesDataContract
    {
        /// <summary>
        /// List of house status instances not completed as items of the list
        /// </summary>
        [DataMember]
        public List<ScheduledHouseStatusInstanceDataContract> Items;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
