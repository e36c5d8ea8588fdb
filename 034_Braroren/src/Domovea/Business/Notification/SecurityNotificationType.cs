namespace Braroren.Domovea.Business.Notification
{
    /// <summary>
    /// Notifications of the security btn
    /// </summary>
    public static class SecurityNotificationType
    {
        /// <summary>
        /// Raised when an anomaly is detected (e.g. multiple errors on bus or over threshold temperature).
        /// </summary>
        public const string IsAnomaly = "IsAnomaly";

        /// <summary>
        /// Raised when an emergency has occurred (e.g. movement detection).
        /// </summary>
        public const string IsAlert = "IsAlert";

        /// <summary>
        /// Raised when a technical anomaly is detected (e.g. out of order).
        /// </summary>
        public const string IsTechnicalAlarm = "IsTechnicalAlarm";

        /// <summary>
        /// Raised when an alert is triggered in silent mode
        /// </summary>
        public const string IsSilentAlert = "IsSilentAlert";

        /// <summary>
        /// Raised when a door has been opened without a password and beyond the accepted time (e.g. open an exterior gate without password).
        /// </summary>
        public const string IsDoorOpened = "IsDoorOpened";

        /// <summary>
        /// Raised when the house is supposed to be empty and a movement is detected.
        /// </summary>
        public const string IsIntrusion = "IsIntrusion";

        /// <summary>
        /// The IsIntrusionConfirmed property
        /// </summary>
        public const string IsIntrusionConfirmed = "IsIntrusionConfirmed";

        /// <summary>
        /// The IsDiscretePreAlarm property
        /// </summary>
        public const string IsDiscretePreAlarm = "IsDiscretePreAlarm";

        /// <summary>
        /// The IsFullPreAlarm property
        /// </summary>
        public const string IsFullPreAlarm = "IsFullPreAlarm";

        /// <summary>
        /// The IsFireAlarm property
        /// </summary>
        public const string IsFireAlarm = "IsFireAlarm";

        /// <summary>
        /// The IsFrostAlarm property
        /// </summary>
        public const string IsFrostAlarm = "IsFrostAlarm";

        /// <summary>
        /// The IsWindAlarm property
        /// </summary>
        public const string IsWindAlarm = "IsWindAlarm";
    }
}
