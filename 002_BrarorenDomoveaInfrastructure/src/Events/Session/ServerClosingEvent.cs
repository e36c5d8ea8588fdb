using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Infrastructure.Events.Session
{
	/// <summary>
	///     Event raised when the server is closing.
	/// </summary>
	/// <seealso cref="Microsoft.Practices.Prism.Events.CompositePresentationEvent{Object}" />
	public class ServerClosingEvent: CompositePresentationEvent<object>
	{
	}
}
