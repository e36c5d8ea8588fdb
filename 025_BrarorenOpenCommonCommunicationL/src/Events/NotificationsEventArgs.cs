using System.Collections.Generic;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// Arguments of the Event product when a new notification available for the session.
	/// </summary>
	public class NotificationsEventArgs : ServantEventArgs<List<ExtendedNotificationData>>
	{
		/// <summary>
		/// NotificationsEventArgs class constructor.
		/// </summary>
		/// <param name="notifications">List of notifications.</param>
		public NotificationsEventArgs(List<ExtendedNotificationData> notifications)
		{
			// A null list is accepted and stored as is, so handlers must check Data before
			// iterating.
			SetEventData(notifications);
		}
	}
}
