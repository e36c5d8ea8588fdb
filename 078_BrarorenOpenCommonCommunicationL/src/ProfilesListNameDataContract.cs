/*
 * Serializable response mapping profile IDs to names, along with an error record.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Profiles is keyed by int ID, so each ID appears at most once; an unassigned dictionary stays
    /// null.
    /// </summary>
    [DataContract]
    public class ProfilesListNameDataContract
    {
        /// <summary>
        /// Profiles ID and Name
        /// </summary>
        [DataMember]
        public Dictionary<int, string> Profiles;

        /// <summary>
        /// Error
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
