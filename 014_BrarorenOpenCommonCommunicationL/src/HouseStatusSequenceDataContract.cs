namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;
    using Open.Common.BusinessLayer.BusinessObjects;
    using Open.Common.Enumerations;

    /// <summary>
    /// DataContract used to get a HouseStatusSequence.
    /// </summary>
    [DataContract]
    public class HouseStatusSequenceDataContract
    {
        /// <summary>
        /// Indicate how the object is modified
        /// </summary>
        [DataMember]
        public ChangeActionEvent Modification;

        /// <summary>
        /// HouseSTatusSequence object
        /// </summary>
        [DataMember]
        public HouseStatusSequenceBO HouseStatusSequence;

        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary> 
    /// DataContract used to get a HouseStatus. 
    /// </summary> 
    public class HouseStatusDataContract
    {
        /// <summary> 
        /// HouseStatusInstanceBO object. 
        /// </summary> 
        [DataMember]
        public HouseStatusInstanceBO HouseStatus;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
