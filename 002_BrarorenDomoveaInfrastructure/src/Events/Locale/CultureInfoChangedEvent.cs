using System.Globalization;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Locale
{
    /// <summary>
    ///     This event is raised when the culture of the application has changed, and when the language is the same or not.
    /// </summary>
    public class CultureInfoChangedEvent: CompositePresentationEvent<CultureInfo>
    {
    }
}
