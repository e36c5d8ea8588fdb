/*
 * Wraps a list of FavoriteBO objects in one public field, which is null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class FavoritesData
    {
        public List<FavoriteBO> Favorites;
    }
}
