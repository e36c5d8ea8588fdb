/*
 * Serializable response pairing a list of favorites, each an ID with an object type, with an error
 * record.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// No constructor is declared, so the implicit parameterless one leaves both fields null until
    /// assigned.
    /// </summary>
    [DataContract]
    public class FavoritesListDataContract
    {
        /// <summary>
        /// FavoritesDataContract list (Type: List<FavoritesDataContract>)
        /// </summary>
        [DataMember]
        public List<FavoritesDataContract> Items;

        /// <summary>
        /// Error received
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
