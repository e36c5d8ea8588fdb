/*
 * Prism aggregator event whose payload is a SubscriptionItem. Its explicit constructor is empty
 * and only runs the base constructor.
 */
using Microsoft.Practices.Prism.Events;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;

namespace Braroren.Domovea.Infrastructure.Events.Subscription
{
    public class SubscriptionChangedEvent : CompositePresentationEvent<SubscriptionItem>
    {
        public SubscriptionChangedEvent()
        {

        }

    }
}
