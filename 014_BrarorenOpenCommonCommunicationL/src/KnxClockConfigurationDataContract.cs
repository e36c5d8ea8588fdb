namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Runtime.Serialization;
    using Open.Common.BusinessLayer.BusinessObjects;

    /// <summary>
    /// DataContract used to get an Knx Clock Configuration.
    /// </summary>
    public class KnxClockConfigurationDataContract
    {
        /// <summary>
        /// A KnxClock Configuration.
        /// </summary>
        [DataMember]
        public KnxClockConfigurationBO ClockConfiguration;
        
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
        
    }
}
