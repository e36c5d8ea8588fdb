using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Contract specifiying json serialized object
    /// </summary>
    [DataContract]
    public class CameraDoorPhoneListDataContract
    {
        /// <summary>
        /// List of camera door phones
        /// </summary>
        [DataMember]
        public List<CameraDoorPhoneDataContract> Items;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
