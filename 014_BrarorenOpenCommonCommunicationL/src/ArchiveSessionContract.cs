namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System;
    using System.Runtime.Serialization;
    using ErrorContract;

    /// <summary>
    /// Data contract to get an archive session.
    /// </summary>
    public class ArchiveSessionContract
    {
        /// <summary>
        /// Archive session identifier.
        /// </summary>
        [DataMember]
        public Guid ID;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
