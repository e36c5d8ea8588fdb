namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using System.Runtime.Serialization;
    using ErrorContract;

    /// <summary>
    /// DataContract used to get a state of LED
    /// </summary>
    [DataContract]
    public class LEDStateDataContract
    {
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        /// <summary>
        /// Value of LED
        /// </summary>
        [DataMember]
        public int State; 
    }
}
