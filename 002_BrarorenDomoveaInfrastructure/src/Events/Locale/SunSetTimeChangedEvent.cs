using System;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Locale
{
    /// <summary>
    ///     This event is raised when the sunset time changes.
    /// </summary>
    public class SunsetTimeChangedEvent: CompositePresentationEvent<DateTime>
    {
    }
}
