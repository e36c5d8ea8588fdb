using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// The AlarmGroup TargetValue an the code used.
    /// </summary>
    [DataContract]
    public class AlarmGroupTargetRequestDataContract
    {
        #region Public functions

        /// <summary>
        /// The AlarmGroup Id and his value
        /// </summary>
        [DataMember]
        public Dictionary<int /* AlarmGroupId */, bool> TargetValue;

        /// <summary>
        /// Code
        /// </summary>
        [DataMember]
        public string Code;
        #endregion
    }
}
