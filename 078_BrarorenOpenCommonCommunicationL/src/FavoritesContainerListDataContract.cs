/*
 * Serializable response that carries a list of favorites containers together with an error record
 * for the same reply.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
    /// <summary>
    /// Neither field is initialized here, so Items and Error stay null unless the producer assigns
    /// them.
    /// </summary>
    [DataContract]
    public class FavoritesContainerListDataContract
    {
        /// <summary>
        /// FavoritesContainerDataContract list (Type: List<FavoritesContainerDataContract>)
        /// </summary>
        [DataMember]
        public List<FavoritesContainerDataContract> Items;

        /// <summary>
        /// Error received
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
