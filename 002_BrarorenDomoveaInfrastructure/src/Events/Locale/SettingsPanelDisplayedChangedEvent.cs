/*
 * Prism aggregator event class whose payload is a single Uri value.
 */
using System;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Locale
{
    public class SettingsPanelDisplayedChangedEvent: CompositePresentationEvent<Uri>
    {
    }
}
