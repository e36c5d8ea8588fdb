namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract used to get a dictionary of datapoints and group addresses.
    /// </summary>
    [DataContract]
    public class DatapointsToGroupAddressesDataContract
    {
        /// <summary>
        /// Dictionary of datapoints and group addresses.
        /// </summary>
        [DataMember]
        public Dictionary<int, List<int>> DatapointsToGroupAddresses;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
