using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Status Binary sensor data contract
    /// </summary>
    [DataContract]
    public class StatusBinarySensorIndicationDataContract
    {
        /// <summary>
        /// Status of Service enables / disabled
        /// </summary>
        [DataMember]
        public bool Status;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }

}
