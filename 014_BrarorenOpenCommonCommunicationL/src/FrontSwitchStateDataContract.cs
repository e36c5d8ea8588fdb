namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;


    /// <summary>
    /// DataContract used to get a state of front switch
    /// </summary>
    [DataContract]
    public class FrontSwitchStateDataContract
    {
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        /// <summary>
        /// Indicate if the switch is activated or not
        /// </summary>
        [DataMember]
        public bool State;
    } 
}
