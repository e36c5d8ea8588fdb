namespace Braroren.Open.Server.DAL.DALInterfaces
{
    using System;
    using System.Collections.Generic;

    using Braroren.Open.Common.BusinessLayer.BusinessObjects;
    using Braroren.Open.Common.Enumerations;
    
    /// <summary>
    /// Offers services to manage cyclic and scheduled triggers that may be assigned to a cyclic or scheduled action
    /// </summary>
    public interface IDALScheduler
    {
        /// <summary>
        /// Retrieves all the cyclic triggers.
        /// </summary>
        /// <returns>List of CyclicTriggerBO</returns>
        List<CyclicTriggerBO> GetCyclicTriggers();

        /// <summary>
        /// Removes the cyclic triggers that are the same has the cyclicTriggers
        /// </summary>
        /// <param name="cyclicTriggersId">List of CyclicTriggerBOs</param>
        /// <returns>Number of deleted CyclicTriggerBO</returns>
        int RemoveCyclicTriggers(List<Guid> cyclicTriggersId);

        /// <summary>
        /// Modifies an existing CyclicTrigger
        /// </summary>
        /// <param name="cyclicTrigger">The CyclicTriggerBO to modify</param>
        void SetCyclicTrigger(CyclicTriggerBO cyclicTrigger);

        /// <summary>
        /// Will add a cyclic trigger to the db
        /// </summary>
        /// <param name="timeSpan">The time span of the cyclic trigger</param>
        /// <param name="target">The target on which reapplay the given cyclic trigger</param>
        /// <returns>The added cyclic trigger</returns>
        CyclicTriggerBO AddCyclicTrigger(TimeSpan timeSpan, int target);

        /// <summary>
        /// Will add a cyclic trigger to the db
        /// </summary>
        /// <param name="cyclicTrigger">The added cyclic trigger</param>
        /// <returns>The added cyclic trigger</returns>
        CyclicTriggerBO AddCyclicTrigger(CyclicTriggerBO cyclicTrigger);

        /// <summary>
        /// Event triggered when the data source has changed
        /// </summary>
        event DataSourceChangedEventHandler<CyclicTriggerBO> CyclicTriggerChanged;

        /// <summary>
        /// Retrieves all the scheduled triggers.
        /// </summary>
        /// <returns>List of ScheduledTriggerBO</returns>
        List<ScheduledTriggerBO> GetScheduledTriggers();

        /// <summary>
        /// Get the scheduled triggers which are matching the given ids.
        /// </summary>
        /// <param name="triggerIds">The ids.</param>
        /// <returns>A list of scheduled triggers.</returns>
        List<ScheduledTriggerBO> GetScheduledTriggers(List<Guid> triggerIds);

        /// <summary>
        /// Removes the scheduled triggers that are the same has the given scheduledTriggerId
        /// </summary>
        /// <param name="scheduledTriggersId">List of ScheduledTriggerBO</param>
        /// <returns>Number of deleted scheduledTriggers</returns>
        int RemoveScheduledTriggers(List<Guid> scheduledTriggersId);

        /// <summary>
        /// Modifies an existing scheduled trigger
        /// </summary>
        /// <param name="scheduledTrigger">The ScheduledTriggerBO to modify</param>
        void SetScheduledTrigger(ScheduledTriggerBO scheduledTrigger);

        /// <summary>
        /// Will add a scheduledTrigger to the db
        /// </summary>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="endDate">The end date.</param>
        /// <param name="ephemeride">The ephemeride.</param>
        /// <param name="recursivity">The recursivity.</param>
        /// <param name="step">The step.</param>
        /// <param name="rankDay">The rank day.</param>
        /// <param name="interval">The interval.</param>
        /// <param name="numberOfExecutions">The number of executions.</param>
        /// <param name="datePart">Size of the date parameter.</param>
        /// <param name="daysOfWeek">The days of week.</param>
        /// <param name="hourOffset">The hour offset.</param>
        /// <param name="minuteOffset">The minute offset.</param>
        /// <param name="target">The target on which reapplay the given schedule.</param>
        /// <returns>
        /// The added schedule
        /// </returns>
        ScheduledTriggerBO AddScheduledTrigger(
            DateTime beginDate, 
            DateTime endDate, 
            int ephemeride, 
            RecursivityMode recursivity, 
            int step, 
            RankDay rankDay, 
            TimeSpan interval, 
            int numberOfExecutions, 
            DateTimeComponent datePart, 
            List<DayOfWeek> daysOfWeek, 
            int hourOffset, 
            int minuteOffset, 
            int target);

        /// <summary>
        /// Will add a scheduledTrigger to the db
        /// </summary>
        /// <param name="triggerToAdd">The triger to add.</param>
        /// <returns>
        /// The added schedule
        /// </returns>
        ScheduledTriggerBO AddScheduledTrigger(ScheduledTriggerBO triggerToAdd);

        /// <summary>
        /// Event triggered when the data source has changed
        /// </summary>
        event DataSourceChangedEventHandler<ScheduledTriggerBO> ScheduledTriggerChanged;

        /*****************************  Cyclic Actions  ******************************/
        /// <summary>
        /// Retrieves all the cyclic actions.
        /// </summary>
        /// <returns>List of SequenceTriggeredActionBO</returns>
        List<SequenceTriggeredActionBO> GetCyclicActions();

        /// <summary>
        /// Retrieves the SequenceTriggeredActionBO which match with the sequenceId and scheduledTriggerId.
        /// </summary>
        /// <param name="triggerId">The triggerId.</param>
        /// <param name="sequenceId">The sequenceId.</param>
        /// <returns>SequenceTriggeredActionBO</returns>
        SequenceTriggeredActionBO GetCyclicAction(Guid triggerId, int sequenceId);

        /// <summary>
        /// Adds a cyclic action
        /// </summary>
        /// <param name="triggerId">The triggerId.</param>
        /// <param name="sequenceId">The sequenceId.</param>
        /// <param name="sequenceAction">The SequenceAction.</param>
        /// <returns>The added SequenceTriggeredActionBO</returns>
        SequenceTriggeredActionBO AddCyclicAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction);

        /// <summary>
        /// Removes the cyclic action.
        /// </summary>
        /// <param name="triggerId">The triggerId.</param>
        /// <param name="sequenceId">The sequenceId.</param>
        /// <returns>Number of deleted items</returns>
        int RemoveCyclicAction(Guid triggerId, int sequenceId);

        /// <summary>
        /// Event triggered when the data source has changed
        /// </summary>
        event DataSourceChangedEventHandler<SequenceTriggeredActionBO> CyclicActionChanged;

        /*****************************  Scheduled Actions  ******************************/
        /// <summary>
        /// Retrieves all the scheduled actions.
        /// </summary>
        /// <returns>List of SequenceTriggeredActionBO</returns>
        List<SequenceTriggeredActionBO> GetScheduledActions();

        /// <summary>
        /// Retrieves all the scheduled actions which are same sequenceId as given sequenceId.
        /// </summary>
        /// <returns>List of SequenceTriggeredActionBO</returns>
        List<SequenceTriggeredActionBO> GetScheduledActions(int sequenceId);

        /// <summary>
        /// Retrieves all the SequenceTriggeredActionBO which match with the scheduledTriggerId.
        /// </summary>
        /// <param name="triggerId">The triggerId.</param>
        /// <returns>SequenceTriggeredActionBO</returns>
        SequenceTriggeredActionBO GetScheduledAction(Guid triggerId);

        /// <summary>
        /// Retrieves all the scheduled house status.
        /// </summary>
        /// <returns>List of HouseStatusTriggeredActionBO</returns>
        List<HouseStatusTriggeredActionBO> GetScheduledHouseStatus();

        /// <summary>
        /// Retrieves all the scheduled house status by houseStatus Id
        /// </summary>
        /// <returns>HouseStatusTriggeredActionBO</returns>
        List<HouseStatusTriggeredActionBO> GetScheduledHouseStatus(int houseStatus);

        /// <summary>
        /// Retrieves the scheduled house status by Id.
        /// </summary>
        /// <returns>HouseStatusTriggeredActionBO</returns>
        HouseStatusTriggeredActionBO GetScheduledHouseStatus(Guid triggerId);

        /// <summary>
        /// Retrieves all the SequenceTriggeredActionBO which match with the sequenceId and scheduledTriggerId.
        /// </summary>
        /// <param name="triggerId">The triggerId.</param>
        /// <param name="sequenceId">The sequenceId.</param>
        /// <returns>SequenceTriggeredActionBO</returns>
        SequenceTriggeredActionBO GetScheduledAction(Guid triggerId, int sequenceId);

        /// <summary>
        /// Removes the scheduled action.
        /// </summary>
        /// <param name="triggerId">The triggerId.</param>
        /// <param name="sequenceId">The sequenceId.</param>
        /// <returns>Number of deleted elements</returns>
        int RemoveScheduledAction(Guid triggerId, int sequenceId);

        /// <summary>
        /// Removes the scheduled house status.
        /// </summary>
        /// <param name="triggerId">The triggerId.</param>
        /// <param name="houseStatus">The house status.</param>
        /// <returns>Number of deleted elements</returns>
        int RemoveScheduledHouseStatus(Guid triggerId, int houseStatus);

        /// <summary>
        /// Adds a scheduled action
        /// </summary>
        /// <param name="triggerId">The triggerId</param>
        /// <param name="sequenceId">The sequenceId.</param>
        /// <param name="sequenceAction">The sequenceAction.</param>
        /// <returns>The added SequenceTriggeredActionBO</returns>
        SequenceTriggeredActionBO AddScheduledAction(Guid triggerId, int sequenceId, SequenceAction sequenceAction);

        /// <summary>
        /// Adds a scheduled houe status
        /// </summary>
        /// <param name="triggerId">The triggerId</param>
        /// <param name="houseStatus">The house status.</param>
        /// <returns>The added HouseStatusTriggeredActionBO</returns>
        HouseStatusTriggeredActionBO AddScheduledHouseStatus(Guid triggerId, int houseStatus);

        /// <summary>
        /// Event triggered when the data source has changed
        /// </summary>
        event DataSourceChangedEventHandler<SequenceTriggeredActionBO> ScheduledActionChanged;

        /// <summary>
        /// Event triggered when the data source has changed
        /// </summary>
        event DataSourceChangedEventHandler<HouseStatusTriggeredActionBO> ScheduledHouseStatusChanged;

        /*****************************  Scheduled triggers exceptions  ******************************/
        /// <summary>
        /// Adds one trigger exception.
        /// </summary>
        /// <param name="triggerId">The triggerId</param>
        /// <param name="exceptionDateTime">The exception date time</param>
        /// <param name="userDateTime">The exception date time as displayed in the ui</param>
        /// <param name="exceptionType">Type of the exception.</param>
        /// <returns>The Added Trigger Exception</returns>
        TriggerExceptionBO AddTriggerException(Guid triggerId, DateTime exceptionDateTime, DateTime userDateTime, TriggerExceptionType exceptionType);

        /// <summary>
        /// Removes a trigger exception.
        /// </summary>
        /// <param name="triggerId">The trigger id</param>
        /// <param name="exceptionDateTime">The exception date time.</param>
        /// <returns>
        /// The number of removed trigger exceptions.
        /// </returns>
        int RemoveTriggerException(Guid triggerId, DateTime exceptionDateTime);

        /// <summary>
        /// Removes all the trigger exceptions associated with a trigger
        /// </summary>
        /// <param name="triggerId">The trigger id</param>
        /// <returns>The number of removed trigger exceptions.</returns>
        int RemoveTriggerException(Guid triggerId);

        /// <summary>
        /// Event triggered when the data source of trigger exception has changed
        /// </summary>
        event DataSourceChangedEventHandler<TriggerExceptionBO> TriggerExceptionChanged;

        /// <summary>
        /// Fires the fake trigger exception changed.
        /// Only for override of CRUD
        /// </summary>
        /// <param name="triggerId">The trigger identifier.</param>
        void FireFakeTriggerExceptionChanged(Guid triggerId);

        /// <summary>
        /// Cleans the sequence triggers.
        /// </summary>
        void CleanSequenceTriggers();
    }
}
