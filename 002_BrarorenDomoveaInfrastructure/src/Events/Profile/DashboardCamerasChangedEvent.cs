/*
 * Prism aggregator event carrying one DashboardCamera object as its payload.
 */
using Braroren.Domovea.Business.HouseConfig.Models;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Profile
{
    public class DashboardCamerasChangedEvent : CompositePresentationEvent<DashboardCamera>
    {
    }
}
