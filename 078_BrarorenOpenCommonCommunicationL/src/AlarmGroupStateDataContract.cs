using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Store the Alarm Group States.
    /// Can contains error contract
    /// </summary>
    [DataContract]
    public class AlarmGroupStateDataContract
    {
        #region Public functions

        /// <summary>
        /// Alarm Group State
        /// </summary>
        [DataMember]
        public Dictionary<int, AlarmGroupStatusDataContract> GroupState;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }
}
