using System.Collections.Generic;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Data corresponding to notification marked as done for this session.
	/// </summary>
	public class NotificationsDoneEventArgs : ServantEventArgs<List<string>>
	{
		/// <summary>
		/// NotificationsDoneEventArgs class constructor.
		/// </summary>
		/// <param name="notificationIds">List of notification ids.</param>
		public NotificationsDoneEventArgs(List<string> notificationIds)
		{
			// The list is stored by reference, not copied, so later changes by the caller show
			// through Data.
			SetEventData(notificationIds);
		}
	}
}
