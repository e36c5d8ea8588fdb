using System.Windows;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Locale
{
    /// <summary>
    ///     This event is raised when the size of the window changes.
    /// </summary>
    public class ApplicationSizeChangedEvent: CompositePresentationEvent<Size>
    {
    }
}
