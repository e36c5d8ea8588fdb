using System;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Locale
{
    /// <summary>
    ///     This event is raised when the time changes.
    /// </summary>
    public class CurrentTimeChangedEvent: CompositePresentationEvent<DateTime>
    {
    }
}
