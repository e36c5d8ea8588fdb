using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// NotificationDataContract.
    /// </summary>
    [DataContract]
    public class NotificationDataContract
    {
        /// <summary>
        /// Title (Type: string)
        /// </summary>
        [DataMember]
        public string Title;

        /// <summary>
        /// Message (Type: string)
        /// </summary>
        [DataMember]
        public string Message;

        /// <summary>
        /// Date (Type: DateTime)
        /// </summary>
        [DataMember]
        public DateTime Date;

        /// <summary>
        /// CameraID (Type: string)
        /// </summary>
        [DataMember]
        public string CameraID;

        /// <summary>
        /// Timeout (Type: TimeSpan)
        /// </summary>
        [DataMember]
        public TimeSpan TimeOut;

        /// <summary>
        /// Notification severity (Type: Severity)
        /// </summary>
        [DataMember]
        public Severity NotificationSeverity;

        /// <summary>
        /// Date and TimeOut default to DateTime.MinValue and TimeSpan.Zero when not assigned.
        /// </summary>
        public NotificationDataContract()
        {

        }
    }

    /// <summary>
    /// ExtendedNotificationDataContract.
    /// </summary>
    [DataContract]
    public class ExtendedNotificationDataContract
    {
        /// <summary>
        /// Title (Type: string)
        /// </summary>
        [DataMember]
        public string Title;

        /// <summary>
        /// Message (Type: string)
        /// </summary>
        [DataMember]
        public string Message;

        /// <summary>
        /// Date (Type: DateTime)
        /// </summary>
        [DataMember]
        public DateTime Date;

        /// <summary>
        /// CameraID (Type: string)
        /// </summary>
        [DataMember]
        public string CameraID;

        /// <summary>
        /// NotificationId (Type: Guid)
        /// </summary>
        [DataMember]
        public Guid NotificationId;

        /// <summary>
        /// Notification buttons (Type: List)
        /// </summary>
        [DataMember]
        public List<NotificationButton> NotificationButtons;

        /// <summary>
        /// Notification severity (Type: Severity)
        /// </summary>
        [DataMember]
        public Severity NotificationSeverity;

        /// <summary>
        /// Unlike NotificationDataContract, this type carries a NotificationId and buttons but no
        /// TimeOut; NotificationButtons stays null until assigned.
        /// </summary>
        public ExtendedNotificationDataContract()
        {

        }
    }
}
