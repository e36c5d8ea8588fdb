namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary> 
    /// DataContract used to get a list of HouseStatus. 
    /// </summary> 
    public class HouseStatusListDataContract
    {
        /// <summary> 
        /// List of HouseStatusInstanceBO object. 
        /// </summary> 
        [DataMember]
        public List<HouseStatusInstanceBO> HouseStatus;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
