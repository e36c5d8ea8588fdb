using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// HouseStatusListDataContract
    /// </summary>
    [DataContract]
    public class HouseStatusListDataContract
    {
        /// <summary>
        /// Items (Type: List<HouseStatusDataContract>)
        /// </summary>
        [DataMember]
        public List<HouseStatusDataContract> Items;

        /// <summary>
        /// error report
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
