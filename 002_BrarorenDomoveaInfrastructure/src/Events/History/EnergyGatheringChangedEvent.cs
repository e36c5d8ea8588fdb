/*
 * Prism aggregator event carrying an EnergyGathering payload to its subscribers.
 */
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.History
{
    public class EnergyGatheringChangedEvent : CompositePresentationEvent<EnergyGathering>
    {
    }
}
