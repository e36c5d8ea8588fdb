namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;

    /// <summary>
    /// DataContract used to get boolean status value
    /// </summary>
    public class BooleanDataContract
    {
        ///<summary>
        /// Boolean value.
        ///</summary>
        [DataMember]
        public bool boolean;
        ///<summary>
        /// DataContract used to send error.
        ///</summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
