namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    using System.Runtime.Serialization;
    using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

    /// <summary>
    /// [WCF CLIENT|SERVER] Contract that will exchange the rain status between client and server.
    /// </summary>
    [DataContract]
    public class RainStatusDataContract
    {
        /// <summary>
        /// Is it raining ?
        /// </summary>
        [DataMember]
        public bool IsRaining;

        /// <summary>
        /// Contract error information.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
