namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;

    /// <summary>
    /// Carries whether publication runs automatically. Read the flag only when Error shows the
    /// request did not fail.
    /// </summary>
    [DataContract]
    public class AutomaticPublicationDataContract
    {
        /// <summary>
        /// Provides the value representing the automatic publication state.
        /// </summary>
        [DataMember]
        public bool IsPublicationAutomatic;

        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
