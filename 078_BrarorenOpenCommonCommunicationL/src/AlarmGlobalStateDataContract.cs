using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;
using System.Runtime.Serialization;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Store the Alarm State
    /// Can contains error contract
    /// </summary>
    [DataContract]
    public class AlarmGlobalStateDataContract
    {
        #region Public functions

        /// <summary>
        /// State Value
        /// </summary>
        [DataMember]
        public AlarmState StateValue;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }
}
