using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Store the AlarmGroup Targets
    /// Can contains error contract
    /// </summary>
    [DataContract]
    public class AlarmGroupTargetDataContract
    {
        #region Public functions

        /// <summary>
        /// The AlarmGroup Id and his value
        /// </summary>
        [DataMember]
        public Dictionary<int /* AlarmGroupId */, bool> TargetValue;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }
}
