namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;
    ///<summary>
    /// Data contract to get an application configuration file.
    ///</summary>
    [DataContract]
    public class ApplicationConfigurationFileDataContract
    {
        ///<summary>
        /// ApplicationConfigurationFileDataContract file.
        ///</summary>
        [DataMember]
        public byte[] File;
        ///<summary>
        /// DataContract used to send error.
        ///</summary>
        [DataMember]
        public ErrorDataContract Error; 
    }
}
