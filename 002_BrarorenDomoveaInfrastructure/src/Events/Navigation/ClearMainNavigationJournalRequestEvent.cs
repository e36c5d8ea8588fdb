using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Navigation
{
    /// <summary>
    ///     Event raised to ask navigation journal clear
    /// </summary>
    public class ClearMainNavigationJournalRequestEvent : CompositePresentationEvent<object>
    {
    }
}
