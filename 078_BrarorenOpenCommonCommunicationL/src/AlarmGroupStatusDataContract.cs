using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Store the CurrentState and the information about the current state is active or not
    /// </summary>
    [DataContract]
    public class AlarmGroupStatusDataContract
    {
        /// <summary>
        /// True if group armed
        /// </summary>
        [DataMember]
        public bool CurrentState;

        /// <summary>
        /// True if the state is active
        /// </summary>
        [DataMember]
        public bool IsActive;
    }
}
