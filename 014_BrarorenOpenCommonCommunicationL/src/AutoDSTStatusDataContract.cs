namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;

    /// <summary>
    /// Carries the automatic daylight saving time status. Read the flag only when Error shows the
    /// request did not fail.
    /// </summary>
    [DataContract]
    public class AutoDSTStatusDataContract
    {
        /// <summary>
        /// Provides the value representing the automatic Daylight Savings Time status.
        /// </summary>
        [DataMember]
        public bool AutomaticDaylightSavingTimeStatus;

        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
