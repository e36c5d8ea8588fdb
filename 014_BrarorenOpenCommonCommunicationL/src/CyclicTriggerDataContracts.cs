namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using Open.Common.BusinessLayer.BusinessObjects;
    using Open.Common.Enumerations;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract used to get a CyclicTrigger.
    /// </summary>
    [DataContract]
    public class CyclicTriggerDataContract
    {
        /// <summary>
        /// CyclicTrigger object.
        /// </summary>
        [DataMember]
        public CyclicTriggerBO CyclicTrigger;
        /// <summary>
        /// Indicates how the CyclicTrigger must be modified.
        /// </summary>
        [DataMember]
        public ChangeActionEvent Modification;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

    /// <summary>
    /// DataContract used to get a list of CyclicTrigger.
    /// </summary>
    [DataContract]
    public class CyclicTriggersDataContract
    {
        /// <summary>
        /// List of CyclicTriggerBO object.
        /// </summary>
        [DataMember]
        public List<CyclicTriggerBO> CyclicTriggers;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
