namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System;
    using System.Runtime.Serialization;
    using ErrorContract;

    /// <summary>
    /// DataContract used to send Configuration's last modification date 
    /// <para>The Configuration represents all settings and descriptions</para>
    /// </summary>
    public class LastModificationDataContract
    {
        /// <summary>
        /// Configuration's last modification date
        /// </summary>
        [DataMember]
        public DateTime LastConfigurationModificationDate;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
