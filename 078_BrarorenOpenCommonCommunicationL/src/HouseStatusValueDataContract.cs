using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// HouseStatusValueDataContract
    /// </summary>
    [DataContract]
    public class HouseStatusValueDataContract
    {
        /// <summary>
        /// Value (Type: int)
        /// </summary>
        [DataMember]
        public int Value;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
