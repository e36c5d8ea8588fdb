using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// ProfilePrioritiesDataContract
    /// </summary>
    [DataContract]
    public class ProfilePrioritiesDataContract
    {
        /// <summary>
        /// Priorities of profiles
        /// </summary>
        [DataMember]
        public Dictionary<ItemPriority, List<string>> Priorities;

        /// <summary>
        /// error as received
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ProfilePrioritiesDataContract()
        {
        }

        /// <summary>
        /// Constructor with arguments
        /// </summary>
        public ProfilePrioritiesDataContract(Dictionary<ItemPriority, List<string>> priorities)
        {
            // The dictionary is stored by reference, not copied, and Error stays null; a null
            // argument leaves Priorities null.
            Priorities = priorities;
        }
    }
}
