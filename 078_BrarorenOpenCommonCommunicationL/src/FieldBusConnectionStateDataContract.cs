using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// FieldBusConnectionState.
    /// </summary>
    [DataContract]
    public class FieldBusConnectionStateDataContract
    {
        /// <summary>
        /// Status of fieldbus interface (Type: FieldBusConnectionState)
        /// </summary>
        [DataMember]
        public Enumerations.FieldBusConnectionState Status;

        /// <summary>
        /// Description (Type: string)
        /// </summary>
        [DataMember]
        public string Description;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
