/*
 * Event payload pairing an EnergyGatheringBO business object with a ChangeActionEvent value, so a
 * receiver gets both the object and the change action applied to it.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.Enumerations;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class EnergyGatheringChangeEventDataContract
    {
        /// <summary>
        /// EnergyGathering
        /// </summary>
        [DataMember]
        public EnergyGatheringBO EnergyGathering;

        /// <summary>
        /// Change Action event 
        /// </summary>
        [DataMember]
        public ChangeActionEvent ChangeAction;
    }
}
