using System;
using System.Collections.Generic;
using System.ServiceModel;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;
using Braroren.Open.Common.Enumerations;


namespace Braroren.Open.Common.CommunicationLayer.Contract.DevicesContract
{
	/// <summary>
	/// Defines the contract of the scheduling service server side implementation.
	/// </summary>
	[ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ISchedulingCallbackContract))]
	public interface ISchedulingServiceContract
	{
		/// <summary>
		/// Executes Sequence actions which can have the following values:
		/// <code>
		/// public enum SequenceAction
		/// {
		///		Execute,
		///		Start,
		///		Stop,
		///		Resume,
		///		Suspend
		///	}
		/// </code>
		/// </summary>
		/// <param name="action">see <see cref="SequenceAction" /></param>
		/// <param name="sequenceID">Sequence identficator which has to be executed</param>
		/// <returns>
		/// error object, if the execution fails
		/// </returns>
		[OperationContract]
		ErrorDataContract ExecuteSequenceAction(SequenceAction action, int sequenceID);

		/// <summary>
		/// get all sequence that fit to the filter criteria
		/// </summary>
		/// <param name="filter">see <see cref="ItemFilterType" /></param>
		/// <param name="filterValue">filter values are applicable for some filter types like a specified room</param>
		/// <returns>sequence items</returns>
		[OperationContract]
		SequenceListDataContract GetSequences(ItemFilterType filter, string filterValue);
     
    /// <summary>
		/// Get current sequence state
		/// </summary>
		/// <param name="sequenceID">
		/// For which sequence
		/// </param>
		/// <returns>
		/// SequenceStateDataContract... 
		/// Sequence state or Errorcode.
		/// </returns>
		[OperationContract]
		SequenceStateDataContract GetSequenceState(int sequenceID);

		/// <summary>
		/// Get all sequences from given state.
		/// </summary>
		/// <param name="status">
		/// SequenceStatus: Enum value is available.
		/// </param>
		/// <returns>all sequences from given state</returns>
		[OperationContract]
		SequenceListDataContract GetSequencesByState(SequenceStatus status);

		/// <summary>
		/// Create a sequence for a given room or a page.
		/// </summary>
		/// <param name="name">
		/// the name of the Sequence
		/// </param>
		/// <param name="icon">
		/// Sequence icon
		/// </param>
		/// <param name="type">
		/// Room or Page.
		/// </param>
		/// <param name="containerID">
		/// Id of the Room or the page.
		/// </param>
		[OperationContract]
		ErrorDataContract CreateSequenceSnapshot(string name, string icon, ContainerType type, string containerID);

		/// <summary>
		/// Get the next defined date/time of the Sequences
		/// </summary>
		/// <param name="Count">
		/// provides number of Sequences which are to be returned
		/// </param>
		[OperationContract]
		SequenceInstancesDataContract GetNextScheduledSequence(int Count);

		/// <summary>
		/// get the next time a sequence with given id is planned to execute
		/// </summary>
		/// <param name="sequenceID">The id of the sequence for which you want to obtain the planned execute time</param>
		/// <returns>A SequenceInstanceDataContract with a SequenceDateTime as local UserTime</returns>
		[OperationContract]
		SequenceInstanceDataContract GetNextSequenceLaunchDate(int sequenceID);

		/// <summary>
		/// Subscribe this service client to data change events <see cref="ISchedulingCallbackContract" />
		/// </summary>
		[OperationContract]
		void SubscribeSchedulingEvent();

		/// <summary>
		/// Unsubscribe this service client from data change events <see cref="ISchedulingCallbackContract" />
		/// </summary>
		[OperationContract(IsOneWay = true), OperationDetails(OperationTimeoutInMilliseconds = 5000 - 1)]
		void UnsubscribeSchedulingEvent();
	
		/// <summary>
		/// Get Sequence global state
		/// Containts, if sequence status enabled, disabled
		/// and mode, automatic, manual or disabled.
		/// </summary>
		/// <param name="sequenceID">The sequence ID</param>
		[OperationContract]
		SequenceGlobalStateDataContract GetSequenceGlobalState(int sequenceID);

		/// <summary>
		/// Get Ephemerides for given date.
		/// </summary>
		/// <param name="Date">The DateTime, for which Ephemerides is needed</param>
		[OperationContract]
		EphemerideDataContract GetEphemerides(DateTime Date);

		/// <summary>
		/// Enable or disable the sequence.
		/// </summary>
		/// <param name="sequenceID">SequenceID</param>
		/// <param name="enable">true for enable (false for disable)</param>
		/// <returns>error object with information if the execution fails</returns>
		[OperationContract]
		ErrorDataContract EnableSequence(int sequenceID, bool enable);

		/// <summary>
		/// Get the sequence enabled state
		/// </summary>
		/// <param name="sequenceId">sequence id</param>
		/// <returns>return the sequence enabled state</returns>
		[OperationContract]
		SequenceEnableDataContract GetSequenceEnableState(int sequenceId);

		/// <summary>
		/// Get all sequences notification
		/// </summary>
		/// <returns>list of all sequences notification</returns>
		[OperationContract]
		ExtendedNotificationsDataContract GetSequenceNotifications();

		/// <summary>
		/// Get all the client sequences
		/// </summary>
		/// <returns>list of all the client sequences</returns>
		[OperationContract]
		SequenceClientListDataContract GetClientSequences();

		/// <summary>
		/// Set the state of a sequence.
		/// </summary>
		/// <param name="sequenceID">The ID of the sequence</param>
		/// <param name="sequenceAction">the new state of the sequence</param>
		/// <returns>The result of operation</returns>
		[OperationContract]
		ErrorDataContract SetSequenceState(int sequenceID, SequenceAction sequenceAction);

		/// <summary>
		/// Get the instance of a list of sequence
		/// </summary>
		/// <param name="sequenceID">The ID of the sequence</param>
		/// <param name="count">the number of instances to retrieve</param>
		/// <returns>the sequence instances for a given sequence id</returns>
		[OperationContract]
		SequenceInstancesDataContract GetSequenceInstances(int sequenceID, int count);

		/// <summary>
		/// Get the sequenceInstance associated to the given pattern
		/// </summary>
		/// <param name="sequenceID">The ID of the sequence</param>
		/// <param name="patternID">The ID of the pattern</param>
		/// <param name="dateTime">The date from which to search the sequenceInstance(GMT Time)</param>
		/// <returns>The sequenceInstance</returns>
		[OperationContract]
		SequenceInstanceDataContract GetSequenceInstanceState(int sequenceID, string patternID, DateTime dateTime);

		/// <summary>
		/// Set the sequence mode of a sequence.
		/// </summary>
		/// <param name="sequenceID">The ID of the sequence</param>
		/// <param name="sequenceMode">the new mode of the sequence</param>
		/// <returns>The result of operation</returns>
		[OperationContract]
		ErrorDataContract SetSequenceMode(int sequenceID, SequenceMode sequenceMode);

		/// <summary>
		/// Get the sequence mode of a sequence
		/// </summary>
		/// <param name="sequenceID">The ID of the sequence for which retrieve the mode</param>
		/// <returns>The sequence mode</returns>
		[OperationContract]
		SequenceModeDataContract GetSequenceMode(int sequenceID);

		/// <summary>
		/// Get all ScheduledHouseStatus between DateTime.Now and Now + one year for the given house status
		/// </summary>
		/// <param name="houseStatus">The house status id for which ScheduledHouseStatus are to be returned</param>
		/// <param name="count">number of ScheduledHouseStatus to return</param>
		/// <returns>A list of house status instances for a given status</returns>
		[OperationContract]
		HouseStatusInstancesDataContract GetScheduledHouseStatusInstances(int houseStatus, int count);

		/// <summary>
		/// Get the a list of next ScheduledHouseStatus which will be launch
		/// </summary>
		/// <param name="Count">provides number of ScheduledHouseStatus which are to be returned</param>
		/// <returns>the next scheduled house status</returns>
		[OperationContract]
		HouseStatusInstancesDataContract GetNextScheduledHouseStatus(int Count);

		/// <summary>
		/// Get all triggers applied to sequences and house status between DateTime.Now
		/// and this evening as defined on the server (UTC)
		/// </summary>
		/// <returns>Returns a listOfScheduledTrigger for a datePeriod and a list of exception</returns>
		[OperationContract]
		ScheduledTriggersDataContract GetScheduledTriggers();

		/// <summary>
		/// Get the next ScheduledHouseStatus
		/// </summary>
		/// <returns>the ScheduledHouseStatus</returns>
		[OperationContract]
		HouseStatusTriggeredActionsDataContract GetScheduledHouseStatus();

		/// <summary>
		/// Get the next ScheduledTriggers
		/// </summary>
		/// <returns>the ScheduledTriggers</returns>
		[OperationContract]
		SequenceTriggeredActionsDataContract GetScheduledActions();
		
		/// <summary>
		/// Allow the admin and users to change the state of a given occurrence.
		/// </summary>
		/// <param name="triggerId">Trigger ID</param>
		/// <param name="dateTime">Date time concerned by the event</param>
		/// <param name="userDateTime">Date time concerned by the event in user date time</param>
		/// <param name="exceptionType">Exception type for a scheduled occurrence</param>
		/// <returns>Trigger exception data contract</returns>
		[OperationContract]
		TriggerExceptionDataContract SetInstanceState(Guid triggerId, DateTime dateTime, DateTime userDateTime, TriggerExceptionType exceptionType);

		/// <summary>
		/// Allow the admin and users to change the state of given occurrences
		/// </summary>
		/// <param name="triggerExceptionsDataContract">contains all the infos of the trigger to reject</param>
		/// <returns>the rejected trigger</returns>
		[OperationContract]
		TriggerExceptionsDataContract SetInstancesState(TriggerExceptionsDataContract triggerExceptionsDataContract);

		/// <summary>
		/// Create a scheduled trigger for the given sequence
		/// </summary>
		/// <param name="sequenceId">ID of the sequence to associate with trigger</param>
		/// <param name="scheduledTriggerDataContract">Scheduled trigger data contract</param>
		/// <param name="sequenceAction">The action to execute</param>
		/// <returns>The newly created trigger</returns>
		[OperationContract]
		ScheduledTriggerDataContract CreateScheduledSequence(int sequenceId, ScheduledTriggerDataContract scheduledTriggerDataContract, SequenceAction sequenceAction);

		/// <summary>
		/// Create a scheduled trigger for the given house status
		/// </summary>
		/// <param name="houseStatus">ID of the house status to associate with trigger</param>
		/// <param name="scheduledTriggerDataContract">Scheduled trigger data contract</param>
		/// <returns>The newly created trigger</returns>
		[OperationContract]
		ScheduledTriggerDataContract CreateScheduledHouseStatus(int houseStatus, ScheduledTriggerDataContract scheduledTriggerDataContract);

		/// <summary>
		/// Delete scheduled triggers from list of trigger id
		/// </summary>
		/// <param name="scheduledTriggersId">Scheduled triggers to delete</param>
		/// <returns>error object with information if the execution fails</returns>
		[OperationContract]
		ErrorDataContract RemoveScheduledTriggers(List<Guid> scheduledTriggersId);

		/// <summary>
		/// Update scheduled trigger
		/// </summary>
		/// <param name="scheduledTriggerDataContract">Scheduled trigger to update</param>
		/// <returns>error object with information if the execution fails</returns>
		[OperationContract]
		ErrorDataContract SetScheduledTrigger(ScheduledTriggerDataContract scheduledTriggerDataContract);
	}
}
