/*
 * Single-favorite result returned by AddFavorite, DuplicateFavorite and GetFavorite in
 * IContainerServiceContract, wrapping the business object with an error status.
 */
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.ServiceModel;

using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Contract.ConfigurationContract
{
    /// <summary>
    /// Favorite data.
    /// </summary>
    [DataContract]
    public class FavoriteDataContract
    {
        [DataMember]
        public FavoriteBO Favorite;

        /// <summary>
        /// Status of the call that produced Favorite.
        /// </summary>
        [DataMember]
        public ErrorDataContract Error;
    }
}
