/*
 * Prism aggregator event whose payload is one Favorite object.
 */
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Profile
{
    public class FavoritesChangedEvent : CompositePresentationEvent<Favorite>
    {
    }
}
