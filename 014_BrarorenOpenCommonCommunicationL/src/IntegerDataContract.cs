namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;

    /// <summary>
    /// DataContract used to get an integer status value
    /// </summary>
    public class IntegerDataContract
    {
        ///<summary>
        /// Integer value.
        ///</summary>
        [DataMember]
        public int integer;
        ///<summary>
        /// DataContract used to send error.
        ///</summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
