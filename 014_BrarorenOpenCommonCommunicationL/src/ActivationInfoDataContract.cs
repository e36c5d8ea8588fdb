namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;
    ///<summary>
    /// Data contract to get an Activation info.
    ///</summary>
    [DataContract]
    public class ActivationInfoDataContract
    {
        ///<summary>
        /// Serial number.
        ///</summary>
        [DataMember]
        public string SerialNumber;
        ///<summary>
        /// Activation Code.
        ///</summary>
        [DataMember]
        public string ActivationCode;
        ///<summary>
        /// DataContract used to send error.
        ///</summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
