/*
 * Prism aggregator event type carrying an untyped object payload when published.
 */
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Modules.Settings.Events
{
    public class ApplyProfileSettingsRequestEvent : CompositePresentationEvent<object>
    {
    }
}
