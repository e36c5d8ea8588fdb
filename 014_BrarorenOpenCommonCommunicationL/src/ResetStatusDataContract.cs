namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using Open.Common.Enumerations;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract used to get information about supervisor reset status.
    /// </summary>
    [DataContract]
    public class ResetStatusDataContract
    {
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        /// <summary>
        /// Supervisor Reset status.
        /// </summary>
        [DataMember]
        public ResetStatus Status; 
    }
}
