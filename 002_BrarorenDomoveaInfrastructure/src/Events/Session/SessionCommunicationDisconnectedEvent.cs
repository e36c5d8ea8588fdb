using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Session
{
	/// <summary>
	///     Event raised when the session communication is disconnected.
	/// </summary>
	/// <seealso cref="Microsoft.Practices.Prism.Events.CompositePresentationEvent{Object}" />
	public class SessionCommunicationDisconnectedEvent : CompositePresentationEvent<object>
	{
	}
}
