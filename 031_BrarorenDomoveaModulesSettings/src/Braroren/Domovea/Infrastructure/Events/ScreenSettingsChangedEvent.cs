/*
 * Prism aggregator event whose published payload is a BrarorenViewModelBase instance.
 */
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events
{
    public class ScreenSettingsChangedEvent : CompositePresentationEvent<BrarorenViewModelBase>
    {
    }
}
