using System;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
	/// <summary>
	/// Defines the clients side implementation of the monitoring service callback interface.
	/// </summary>
	public interface IMonitoringCallbackContract
	{

		/// <summary>
		/// Server is sending the information that the state of the HouseStatus has changed
		/// </summary>
		[OperationContract(IsOneWay = true)]
		void HouseStatusChangeEvent(HouseStatusState houseStatusValue);

		/// <summary>
		/// Server is sending the information that a content that we displayed on the clients side has changed
		/// </summary>
		/// <param name="body">contains the Updated item and the UpdateChange object</param>
		[OperationContract(IsOneWay = true)]
		void ServerContentChangeEvent(ServerContentChangeDataContract body);

		/// <summary>
		/// Server is sending the notification parameters
		/// </summary>
		/// <param name="body">contains the notification message and the buttons</param>
		[OperationContract(IsOneWay = true)]
		void ServerNotificationEvent(NotificationDataContract body);

		/// <summary>
		/// Server is sending the information that the client has responded to a notification.
		/// </summary>
		/// <param name="NotificationId">Notification ID</param>
		[OperationContract(IsOneWay = true)]
		void ServerExtendedNotificationDoneEvent(Guid NotificationId);

		/// <summary>
		/// Server is sending the information that the state of the FieldBus has changed
		/// </summary>
		/// <param name="body">contains all necessary information about the FieldBus State</param>
		[OperationContract(IsOneWay = true)]
		void FieldBusConnectionStateChangeEvent(FieldBusConnectionStateDataContract body);

        /// <summary>
        /// Server is sending the information that the server is closing and that the client should not try to reconnect 
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void ServiceClosingEvent();
	}
}
