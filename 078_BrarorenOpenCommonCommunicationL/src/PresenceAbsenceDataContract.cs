namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System;
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// One flag for presence or absence, plus an error slot.
    /// </summary>
    [DataContract]
    public class PresenceAbsenceDataContract
    {
        /// <summary>
        /// Presence Absence if true Presence if false Absence
        /// </summary>
        [DataMember]
        public Boolean PresenceAbsenceValue;

        /// <summary>
        /// Error Data
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
