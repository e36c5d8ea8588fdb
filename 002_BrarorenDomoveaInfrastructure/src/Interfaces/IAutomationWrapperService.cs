using System;
using System.Collections.Generic;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Scheduling;
using TriggerException = Braroren.Open.Common.Scheduling.TriggerException;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IAutomationWrapperService
    {
        /// <summary>
        /// Snapshot of the house status held by the service; the shown contract does not say when
        /// it is refreshed.
        /// </summary>
        HouseStatus CurrentHouseStatus { get; }

        /// <summary>
        /// Unless synchronizeToUiThread is true, the callback may run on a worker thread, so it
        /// must marshal before touching bound properties.
        /// </summary>
        void GetHouseStatusAsync(Action<GenericAsyncServiceResult<HouseStatus>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Blocking counterpart of GetHouseStatusAsync; calling it on the UI thread stalls the
        /// dispatcher until the service answers.
        /// </summary>
        HouseStatus GetHouseStatus();

        /// <summary>Asynchronous variant of SetHouseStatus</summary>
        void SetHouseStatusAsync(HouseStatus newHouseStatus, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Blocking; prefer SetHouseStatusAsync from UI code.
        /// </summary>
        void SetHouseStatus(HouseStatus newHouseStatus);

        /// <summary>
        /// Gets all the instances for the specified sequence by synchronizing against the automation service.
        /// Use ordered -1 to get all instances.
        /// </summary>
        /// <param name="sequenceId">the sequence id</param>
        /// <param name="instanceCount">the maximum number of instances requested, -1 for all</param>
        /// <param name="callback">the action to perform when instances are available (on a different thread)</param>
        /// <param name="synchronizeToUiThread">if true, callback is called on UI thread</param>
        void GetSequenceInstancesAsync(int sequenceId, int instanceCount, Action<GenericAsyncServiceResult<List<Instance>>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Gets all the instances for the specified sequence by synchronizing against the automation service.
        /// Use ordered -1 to get all instances.
        /// </summary>
        /// <param name="sequenceId">the sequence id</param>
        /// <param name="instanceCount">the maximum number of instances requested, -1 for all</param>
        List<Instance> GetSequenceInstances(int sequenceId, int instanceCount);

        /// <summary>
        /// The callback is optional; pass null for fire-and-forget, in which case the caller never
        /// sees the MethodResult.
        /// </summary>
        void SendAction(AutomationAction action, Action<GenericAsyncServiceResult<MethodResult>> callback = null, bool synchronizeToUiThread = false);

        /// <summary>
        /// Gets all the automation devices associated properties
        /// </summary>
        /// <param name="callback">the action to perform when devices are available, on a different thread</param>
        /// <param name="synchronizeToUiThread">if true, callback is called on UI thread</param>
        void GetAllAutomationPropertiesAsync(Action<GenericAsyncServiceResult<List<AutomationProperties>>> callback, bool synchronizeToUiThread = false);

        #region MFL

        /// <summary>
        /// Looks up definitions for several ids of one object type in a single call; an empty ids
        /// sequence asks for nothing.
        /// </summary>
        List<SchedulationDefinition> GetSchedulationDefinition(int objectType, IEnumerable<int> ids);
        void GetSchedulationDefinitionAsync(int objectType, IEnumerable<int> ids, Action<GenericAsyncServiceResult<List<SchedulationDefinition>>> callback, bool synchronizeToUiThread = false);

        /// <summary>
        /// Pushes the state of one scheduled instance back to the automation service.
        /// </summary>
        void SetScheduledInstanceState(Instance scheduledInstance);

        List<ScheduledTrigger> GetTriggersFromSequenceId(int sequenceId);

        /// <summary>
        /// The count overload limits how many occurrences come back, while the from/to overload
        /// bounds them by time instead.
        /// </summary>
        List<ScheduledTaskInstance> GetOccurrencesBySequenceId(int sequenceId, int count, bool excludeSkippedOccurrences);
        List<ScheduledTaskInstance> GetOccurrencesBySequenceId(int sequenceId, DateTime from, DateTime to, bool excludeSkippedOccurrences);
        List<ScheduledTaskInstance> GetOccurrencesByHouseStatusId(int houseStatusId, int count);
        List<ScheduledTaskInstance> GetOccurrencesByHouseStatusId(int houseStatusId, DateTime from, DateTime to);
        /// <summary>
        /// Occurrences across all sequences and house statuses, minus the ids listed in the two
        /// exclusion lists.
        /// </summary>
        List<ScheduledTaskInstance> GetOccurrences(int count, List<int> excludedSequences, List<int> excludedHouseStatus);
        List<ScheduledTaskInstance> GetOccurrences(DateTime from, DateTime to, List<int> excludedSequences, List<int> excludedHouseStatus);

        void GetOccurrencesBySequenceIdAsync(int sequenceId, int count, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, bool synchronizeToUiThread = false);
        /// <summary>
        /// Same arguments as GetOccurrencesBySequenceIdAsync but a distinct call, so the two must
        /// not be treated as interchangeable.
        /// </summary>
        void GetOccurrencesForListBySequenceIdAsync(int sequenceId, int count, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, bool synchronizeToUiThread = false);
        void GetOccurrencesBySequenceIdAsync(int sequenceId, DateTime from, DateTime to, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, bool synchronizeToUiThread = false);
        void GetOccurrencesByHouseStatusIdAsync(int houseStatusId, int count, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, bool synchronizeToUiThread = false);
        void GetOccurrencesByHouseStatusIdAsync(int houseStatusId, DateTime from, DateTime to, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, bool synchronizeToUiThread = false);
        /// <summary>
        /// Here the callback comes before the exclusion lists, unlike the usual
        /// last-before-synchronize position.
        /// </summary>
        void GetOccurrencesAsync(int count, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, List<int> excludedSequences, List<int> excludedHouseStatus, bool synchronizeToUiThread = false);
        void GetOccurrencesAsync(DateTime from, DateTime to, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, List<int> excludedSequences, List<int> excludedHouseStatus, bool synchronizeToUiThread = false);

        /// <summary>
        /// Triggers are attached to and detached from an automation identified by automationId, so
        /// both calls need the same id to match.
        /// </summary>
        void AddTrigger(ScheduledTrigger trigger, int automationId);
        void RemoveTrigger(ScheduledTrigger trigger, int automationId);
        /// <summary>
        /// Reverse lookup from a trigger to the automation that owns it.
        /// </summary>
        SimpleHouseObject GetAutomationFromTriggerId(Guid triggerId);


        /// <summary>
        /// Records a TriggerException against a single occurrence rather than changing the trigger
        /// itself.
        /// </summary>
        void SetOccurrence(TriggerException triggerException);
        void SetOccurrenceAsync(TriggerException triggerException, Action<GenericAsyncServiceResponse> callback = null, bool synchronizeToUiThread = false);

        /// <summary>
        /// Ids only; callers resolve the objects themselves.
        /// </summary>
        List<int> GetAllSequencesAssociatedWithTriggers();
        List<int> GetAllHouseStatusesAssociatedWithTriggers();


        #endregion
    }
}
