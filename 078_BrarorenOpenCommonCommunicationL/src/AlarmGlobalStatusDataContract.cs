using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Store the Alarm States
    /// Can contains error contract
    /// </summary>
    [DataContract]
    public class AlarmGlobalStatusDataContract
    {
        #region Public functions

        /// <summary>
        /// Set state to true if the door is opened
        /// </summary>
        [DataMember]
        public bool IsDoorOpened;

        /// <summary>
        /// Set state to true if there is an unacknowledged Unset ControlPoint anomaly
        /// </summary>
        [DataMember]
        public bool IsAnomaly;

        /// <summary>
        /// Set state to true if there is a discrete pre-alarm (there is a least one ControlPoint that was violated)
        /// </summary>
        [DataMember]
        public bool IsDiscretePreAlarm;

        /// <summary>
        /// Set state to true if there is a full pre-alarm (all of armed ControlPoints are violated)
        /// </summary>
        [DataMember]
        public bool IsFullPreAlarm;

        /// <summary>
        /// Set state to true if there is an intrusion detection by a Intrusion ControlPoining not isolated
        /// </summary>
        [DataMember]
        public bool IsIntrusion;

        /// <summary>
        /// Set state to true if there is an intrusion detection by the Confirmation Intrusion ControlPoining not isolated
        /// </summary>
        [DataMember]
        public bool IsIntrusionConfirmed;

        /// <summary>
        /// Set state to true if there is an alert detection by the Alert ControlPoining not isolated 
        /// </summary>
        [DataMember]
        public bool IsAlert;

        /// <summary>
        /// Set state to true if there is an silent alert detection by the Silent Alert ControlPoining not isolated 
        /// </summary>
        [DataMember]
        public bool IsSilentAlert;

        /// <summary>
        /// Set state to true if there is an fire alarm detection by the Fire ControlPoining not isolated 
        /// </summary>
        [DataMember]
        public bool IsFireAlarm;

        /// <summary>
        /// Set state to true if there is an technical alarm detection by the Technical ControlPoining not isolated 
        /// </summary>
        [DataMember]
        public bool IsTechnicalAlarm;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        #endregion
    }
}
