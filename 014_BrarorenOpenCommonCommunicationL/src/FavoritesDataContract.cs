/*
 * List result returned by GetFavorites in IContainerServiceContract, whose call carries a 20000 ms
 * operation timeout.
 */
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Favorites data
    /// </summary>
    [DataContract]
    public class FavoritesDataContract
    {
        /// <summary>
        /// Holds the business objects directly, so FavoriteBO's own serialized shape travels inside
        /// this contract.
        /// </summary>
        [DataMember]
        public List<FavoriteBO> Favorites;

        [DataMember]
        public ErrorDataContract Error;
    }
}
