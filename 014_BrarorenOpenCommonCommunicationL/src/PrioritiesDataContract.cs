namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    using ErrorContract;
    using Open.Common.Enumerations;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// DataContract used to get priorities, it's a dictionnary where the key is an Item Priority and the value is a list of add the type name that need the item priority.
    /// </summary>
    [DataContract]
    public class PrioritiesDataContract
    {
        /// <summary>
        /// Dictionnary where the key is an Item Priority and the value is a list of add the type name that need the item priority.
        /// </summary>
        [DataMember]
        public Dictionary<ItemPriority, List<string>> priorities;
        /// <summary>
        /// DataContract used to send error.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
