using System.ServiceModel;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{	
	/// <summary>
	/// Defines the clients side implementation of the scheduling service callback interface.
	/// </summary>
	public interface ISchedulingCallbackContract
	{
		/// <summary>
		/// Server is sending the information that the state of the Sequence has changed
		/// </summary>
		/// <param name="body">contains all necessary information about the State</param>
		[OperationContract(IsOneWay = true)]
		void SequenceStatusChangeEvent(SequenceStateDataContract body);

		/// <summary>
		/// Server is sending the information that the mode of a Sequence has changed.
		/// </summary>
		/// <param name="body">SequenceModeDataContract</param>
		[OperationContract(IsOneWay = true)]
		void SequenceModeChangeEvent(SequenceModeDataContract body);

		/// <summary>
		/// Server is sending the information that the planned start time of a sequence has changed.
		/// The body uses the same SequenceInstanceDataContract that GetNextSequenceLaunchDate and
		/// GetSequenceInstanceState return, so a client can treat it like a fresh result of those
		/// calls. Being one-way, the server does not wait for the client to handle it, and errors
		/// thrown by the client handler are not reported back to the server.
		/// </summary>
		[OperationContract(IsOneWay = true)]
		void SequenceStartTimeChangeEvent(SequenceInstanceDataContract body);

		/// <summary>
		/// Server is sending the information that the TriggerException has changed
		/// </summary>
		/// <param name="body">contains all necessary information about the trigger exception</param>
		[OperationContract(IsOneWay = true)]
		void TriggerExceptionChangeEvent(ChangeActionEvent changeAction, TriggerExceptionDataContract body);

		/// <summary>
		/// Server is sending the information that the Trigger has changed
		/// </summary>
		/// <param name="body">contains all necessary information about the scheduled trigger</param>
		[OperationContract(IsOneWay = true)]
		void TriggerChangeEvent(ScheduledTriggerDataContract body);

		/// <summary>
		/// Server is sending an event that a trigger has been added
		/// </summary>
		/// <param name="sequenceId">The sequence Id concerned by the event</param>
		/// <param name="body">contains all necessary information about the scheduled trigger</param>
		[OperationContract(IsOneWay = true)]
		void SequenceTriggerAddedEvent(int sequenceId, ScheduledTriggerDataContract body);

		/// <summary>
		/// Server is sending an event that a device has been added
		/// </summary>
		/// <param name="houseStatus">The house status concerned by the event</param>
		/// <param name="body">contains all necessary information about the scheduled trigger</param>
		[OperationContract(IsOneWay = true)]
		void HouseStatusTriggerAddedEvent(int houseStatus, ScheduledTriggerDataContract body);
	}
}
