using System;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Locale
{
    /// <summary>
    ///     This event is raised when the sunrise time changes.
    /// </summary>
    public class SunriseTimeChangedEvent: CompositePresentationEvent<DateTime>
    {
    }
}
