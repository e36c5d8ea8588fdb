namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get a HouseStatusTriggeredAction.
    /// </summary>
    public class HouseStatusTriggeredActionDataContract
    {
        /// <summary>
        /// HouseStatusTriggeredAction object.
        /// </summary>
        [DataMember]
        public HouseStatusTriggeredActionBO HouseStatusTriggeredAction;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error; 
    }

    /// <summary>
    /// DataContract used to get a list of HouseStatusTriggeredActions.
    /// </summary>
    [DataContract]
    public class HouseStatusTriggeredActionsDataContract
    {
        /// <summary>
        /// List of HouseStatusTriggeredActionBO object.
        /// </summary>
        [DataMember]
        public List<HouseStatusTriggeredActionBO> HouseStatusTriggeredActionBO;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
