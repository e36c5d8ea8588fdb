/*
 * Keeps a client-side cache of automation schedule triggers and answers occurrence queries from
 * it, next to a cached house status, over a session's automation servant.
 * GetSchedulationDefinitionAsync fills two dictionaries, one for sequence triggers and one for
 * house-status triggers, keyed by automation id. Servant events subscribed in
 * OnCommunicationConnected keep them current, and TriggerFactory and TriggerDefinitionFactory
 * convert between the servant's string property bags and ScheduledTrigger. Occurrence queries
 * compute instances locally with SchedulingComputation from the clock time and server coordinates,
 * shifting ephemeris-trigger times between two time frames before and after computing. Writes go
 * to the servant on background actions, and connection-loss callbacks unsubscribe the handlers and
 * clear the loaded house-status flag.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Automation;
using Braroren.Domovea.Infrastructure.Events.Device;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Events;
using Braroren.Open.Common.CommunicationLayer.Clients.Serializer;
using Braroren.Open.Common.CommunicationLayer.Clients.Servants;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.Scheduling;
using TriggerException = Braroren.Open.Common.Scheduling.TriggerException;
using TriggerExceptionType = Braroren.Open.Common.Enumerations.TriggerExceptionType;
using RecursivityMode = Braroren.Open.Common.Enumerations.RecursivityMode;
using RankDay = Braroren.Open.Common.Enumerations.RankDay;
using Braroren.Evtarix.Business.HouseConfig.Models;
using ContractTriggerException = Braroren.Open.Common.CommunicationLayer.ContractsV2.TriggerException;

#endregion Using Directives

namespace Braroren.Domovea.Communication.Automation
{
    public class AutomationWrapperService : CommunicationServiceBase, IAutomationWrapperService
    {
        #region Fields

        /// <summary>
        /// Schedulation type codes matched against SchedulationDefinition.Type; TriggerBuilder uses
        /// them to pick the cache dictionary and GetSchedulationDefinitionAsync uses them to pick
        /// which dictionary to clear.
        /// </summary>
        private const int SchedulationTypeHouseStatus = 1;
        private const int SchedulationTypeSequence = 2;
        /// <summary>
        /// The only pattern code this class sends; both AddTrigger and RemoveTrigger build their
        /// definitions with it.
        /// </summary>
        private const int SchedulationPatternSingle = 0;
        /// <summary>
        /// Operation codes carried by SchedulationDefinitionOperation, both when sending and when
        /// reading SchedulationDefinitionsChanged; only the remove code gets special handling on
        /// receipt, and every other code is treated as an upsert.
        /// </summary>
        private const int SchedulationOperationAdd = 0;
        private const int SchedulationOperationRemove = 1;
        private const int SchedulationOperationUpdate = 2;

        private readonly ISessionWrapperService m_SessionWrapperService;
        private readonly IDeviceWrapperService m_DeviceWrapperService;
        private readonly IClockService m_ClockService;
        private readonly IServerWrapperService m_ServerWrapperService;
        /// <summary>
        /// Sequence triggers keyed by the schedulation definition Id, which is the automation id;
        /// each list holds at most one entry per trigger Guid after TriggerUpdater has run for it.
        /// </summary>
        private readonly Dictionary<int, List<ScheduledTrigger>> m_SequenceTriggers = new Dictionary<int, List<ScheduledTrigger>>();
        /// <summary>
        /// House-status triggers, keyed and maintained exactly like m_SequenceTriggers but filled
        /// from definitions of the house-status type.
        /// </summary>
        private readonly Dictionary<int, List<ScheduledTrigger>> m_HouseStatusTriggers = new Dictionary<int, List<ScheduledTrigger>>();
        /// <summary>
        /// One serializer instance is used for every string conversion in both directions, so a
        /// value written by TriggerDefinitionFactory and one read by TriggerFactory or compared in
        /// the remove handler share the same text form.
        /// </summary>
        private readonly GenericSerializer m_Serializer = new GenericSerializer();
        /// <summary>
        /// Last known house status, written through CurrentHouseStatus so that changes raise
        /// HouseStatusChangedEvent.
        /// </summary>
        private HouseStatus m_CurrentStatus;
        /// <summary>
        /// Set only by GetHouseStatus after the servant returns properties, and cleared by the
        /// three disconnection callbacks; while true, GetHouseStatusAsync answers from
        /// m_CurrentStatus without a request.
        /// </summary>
        private bool m_IsCurrentStatusLoaded;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Each dependency is asserted non-null before it is stored; the event subscription comes
        /// last, so the handler cannot run before the fields it may need are set.
        /// </summary>
        public AutomationWrapperService(
            ISessionWrapperService sessionWrapperService,
            IDeviceWrapperService deviceWrapperService,
            IClockService clockService,
            IServerWrapperService serverWrapperService)
        {
            this.AssertArgumentNotNull(sessionWrapperService, "sessionWrapperService", "AutomationWrapperService.ctor");
            this.AssertArgumentNotNull(deviceWrapperService, "deviceWrapperService", "AutomationWrapperService.ctor");
            this.AssertArgumentNotNull(clockService, "clockService", "AutomationWrapperService.ctor");
            this.AssertArgumentNotNull(serverWrapperService, "serverWrapperService", "AutomationWrapperService.ctor");
            m_SessionWrapperService = sessionWrapperService;
            m_DeviceWrapperService = deviceWrapperService;
            m_ClockService = clockService;
            m_ServerWrapperService = serverWrapperService;
            EventAggregator.GetEvent<HouseConfigurationChangedEvent>().Subscribe(OnHouseConfigurationChangedEvent);
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Resolved on every access rather than stored, so it follows the current session and is
        /// null whenever no session exists; the async wrappers test it before queuing work, while
        /// synchronous methods such as GetHouseStatus or SetHouseStatus dereference it directly and
        /// therefore need a live session.
        /// </summary>
        private AutomationServantProxy AutomationServant
        {
            get
            {
                if (m_SessionWrapperService.Session == null)
                {
                    return null;
                }
                return m_SessionWrapperService.Session.AutomationServant;
            }
        }

        #endregion Properties

        /// <summary>
        /// Exposes the cached status; the setter is the single place that publishes
        /// HouseStatusChangedEvent, and it publishes only when the value really differs.
        /// </summary>
        public HouseStatus CurrentHouseStatus
        {
            get
            {
                return m_CurrentStatus;
            }
            set
            {
                // Assigning the status already held is a no-op, so repeated servant notifications
                // or repeated SetHouseStatus calls with the same value do not raise duplicate
                // events.
                if (m_CurrentStatus == value)
                {
                    return;
                }
                m_CurrentStatus = value;
                EventAggregator.GetEvent<HouseStatusChangedEvent>().Publish(value);
            }
        }

        #region IAutomationService Members

        /// <summary>
        /// When the status has already been loaded, the callback runs at once on the calling thread
        /// with the cached value and synchronizeToUiThread is not applied; otherwise GetHouseStatus
        /// is queued at lowest priority. With no servant and no cached status, nothing is queued
        /// and the callback is never invoked.
        /// </summary>
        public void GetHouseStatusAsync(Action<GenericAsyncServiceResult<HouseStatus>> callback, bool synchronizeToUiThread = false)
        {
            if (m_IsCurrentStatusLoaded)
            {
                if (callback != null)
                {
                    callback.Invoke(new GenericAsyncServiceResult<HouseStatus>
                                    {
                                        Result = m_CurrentStatus
                                    });
                }
                return;
            }
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(
                                                        GetHouseStatus,
                                                        callback,
                                                        synchronizeToUiThread,
                                                        AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Reads automation properties with the arguments 0 and true and takes the "HouseStatus"
        /// entry as an integer enum value; for example the text "2" yields (HouseStatus)2. A
        /// missing or non-numeric entry leaves the enum default, which is still cached and marks
        /// the status loaded. If the servant returns no properties, the cache and flag are left
        /// untouched and the default is returned.
        /// </summary>
        public HouseStatus GetHouseStatus()
        {
            var result = default(HouseStatus);
            var automationProperties = AutomationServant.GetAutomationProperties(0, true);
            if (automationProperties != null)
            {
                int intResult;
                if (automationProperties.Properties.ContainsKey("HouseStatus") && int.TryParse(automationProperties.Properties["HouseStatus"], out intResult))
                {
                    result = (HouseStatus)intResult;
                }
                // Setting the property before the flag means HouseStatusChangedEvent, when it
                // fires, is raised before m_IsCurrentStatusLoaded turns true.
                CurrentHouseStatus = result;
                m_IsCurrentStatusLoaded = true;
            }
            return result;
        }

        /// <summary>
        /// Queues GetSequenceInstances at lowest priority; with no servant the request is dropped
        /// and the callback never runs.
        /// </summary>
        public void GetSequenceInstancesAsync(int sequenceId, int instanceCount, Action<GenericAsyncServiceResult<List<Instance>>> callback, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(
                                                        () => GetSequenceInstances(sequenceId, instanceCount),
                                                        callback,
                                                        synchronizeToUiThread,
                                                        AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Passes straight through to the servant without touching the trigger cache.
        /// </summary>
        public List<Instance> GetSequenceInstances(int sequenceId, int instanceCount)
        {
            return AutomationServant.GetSequenceInstancesById(sequenceId, instanceCount);
        }

        /// <summary>
        /// Each id becomes one "Id" criterion formatted with the invariant culture, so the text
        /// does not depend on the thread culture; all criteria go into a single
        /// GetSchedulationDefinition for the given object type, and the servant's list is returned
        /// unchanged.
        /// </summary>
        public List<SchedulationDefinition> GetSchedulationDefinition(int objectType, IEnumerable<int> ids)
        {
            var criterias = ids.Select(id => new Criteria("Id", id.ToString(CultureInfo.InvariantCulture))).ToList();
            var request = new GetSchedulationDefinitionsRequest
                          {
                              GetSchedulationDefinitions = new List<GetSchedulationDefinition>
                                                           {
                                                               new GetSchedulationDefinition(objectType, criterias)
                                                           }
                          };
            return AutomationServant.GetSchedulationDefinitions(request);
        }

        /// <summary>
        /// Flattens a ScheduledTrigger into the contract's Guid-string id, string property bag and
        /// exception list; the property names written here are the ones TriggerFactory reads back,
        /// so renaming a key on one side breaks the other.
        /// </summary>
        private TriggerDefinition TriggerDefinitionFactory(ScheduledTrigger trigger)
        {
            var result = new TriggerDefinition(m_Serializer.Serialize(trigger.Id), new Dictionary<string, string>(), new List<ContractTriggerException>());
            result.Properties.Add("Activated", m_Serializer.Serialize(trigger.Activated));
            var days = string.Empty;
            // Days are written as their DayOfWeek integer values separated by semicolons; Monday
            // and Wednesday give "1;3;" before trimming, and an empty list gives an empty string,
            // which TriggerFactory reads back as no days.
            trigger.DaysOfWeek.ForEach(day => days += ((int)day).ToString(CultureInfo.InvariantCulture) + ";");
            // Drops the trailing separator left by the loop, so "1;3;" becomes "1;3" and each
            // piece parses as a number on the reading side.
            if (days.EndsWith(";"))
            {
                days = days.Substring(0, days.Length - 1);
            }
            result.Properties.Add("DaysString", days);
            result.Properties.Add("BeginDate", m_Serializer.Serialize(trigger.BeginDate));
            result.Properties.Add("EndDate", m_Serializer.Serialize(trigger.EndDate));
            result.Properties.Add("EphemerideMode", m_Serializer.Serialize(trigger.EphemerideMode));
            result.Properties.Add("HourOffset", m_Serializer.Serialize(trigger.HourOffset));
            result.Properties.Add("Interval", m_Serializer.Serialize(trigger.Interval));
            result.Properties.Add("MinuteOffset", m_Serializer.Serialize(trigger.MinuteOffset));
            result.Properties.Add("NumberOfExecutions", m_Serializer.Serialize(trigger.NumberOfExecutions));
            result.Properties.Add("RankDay", m_Serializer.Serialize(trigger.RankDay));
            result.Properties.Add("Recursivity", m_Serializer.Serialize(trigger.Recursivity));
            result.Properties.Add("Step", m_Serializer.Serialize(trigger.Step));
            // Each exception keeps its own Id, and its type is sent as the enum's integer value;
            // its dates are serialized exactly as held, with no time-frame conversion in this
            // direction.
            result.TriggerExceptions = trigger.TriggerExceptions.ConvertAll(
                                                                            ex => new ContractTriggerException(
                                                                                                       m_Serializer.Serialize(ex.TriggerId),
                                                                                                       m_Serializer.Serialize(ex.ExceptionDateTime),
                                                                                                       m_Serializer.Serialize(ex.UserDateTime),
                                                                                                       (int)(ex.ExceptionType),
                                                                                                       ex.Id));
            return result;
        }

        /// <summary>
        /// A null trigger or a negative automation id is ignored silently. The request always uses
        /// the sequence type, and the local dictionaries are not changed here; they change only
        /// when SchedulationDefinitionsChanged arrives or on a reload.
        /// </summary>
        public void AddTrigger(ScheduledTrigger trigger, int automationId)
        {
            if (trigger == null || automationId < 0)
            {
                return;
            }
            int operation = SchedulationOperationUpdate;
            // In this case a new Trigger
            if (trigger.Id == Guid.Empty)
            {
                operation = SchedulationOperationAdd;
            }
            var triggerDefinition = TriggerDefinitionFactory(trigger);
            var definition = new SchedulationDefinition(
                                                        automationId,
                                                        SchedulationPatternSingle,
                                                        SchedulationTypeSequence,
                                                        triggerDefinition);
            // Fire-and-forget on a background action with no callback or result; AutomationServant
            // is read inside the lambda when it runs, not when the call is queued.
            ThreadingHelper.ExecuteAsyncAction(
                                               () => AutomationServant.UpdateSchedulationDefinition(
                                                                                                    new SchedulationDefinitionOperation(
                                                                                                                                        definition,
                                                                                                                                        operation)));
        }

        /// <summary>
        /// Sends the full serialized trigger with the remove operation under the sequence type; a
        /// null trigger or negative id is ignored, and the cache entry is removed only when the
        /// servant's remove notification comes back.
        /// </summary>
        public void RemoveTrigger(ScheduledTrigger trigger, int automationId)
        {
            if (trigger == null || automationId < 0)
            {
                return;
            }
            var triggerDefinition = TriggerDefinitionFactory(trigger);
            var definition = new SchedulationDefinition(
                                                        automationId,
                                                        SchedulationPatternSingle,
                                                        SchedulationTypeSequence,
                                                        triggerDefinition);
            ThreadingHelper.ExecuteAsyncAction(
                                               () => AutomationServant.UpdateSchedulationDefinition(
                                                                                                    new SchedulationDefinitionOperation(
                                                                                                                                        definition,
                                                                                                                                        SchedulationOperationRemove)));
        }

        /// <summary>
        /// Returns null when the sequence has no cached triggers; otherwise it returns the cached
        /// list itself, so a caller that changes the list changes the cache.
        /// </summary>
        public List<ScheduledTrigger> GetTriggersFromSequenceId(int sequenceId)
        {
            List<ScheduledTrigger> result;
            m_SequenceTriggers.TryGetValue(sequenceId, out result);
            return result;
        }

        /// <summary>
        /// Rebuilds a ScheduledTrigger from the property bag written by TriggerDefinitionFactory.
        /// Each key is read with the dictionary indexer, so a bag without one of them throws rather
        /// than falling back to a default. A non-zero "Activated" value means activated.
        /// </summary>
        private ScheduledTrigger TriggerFactory(SchedulationDefinition schedulation)
        {
            var result = new ScheduledTrigger
                         {
                             Id = m_Serializer.Deserialize<Guid>(schedulation.Trigger.Id),
                             Activated =
                                 m_Serializer.Deserialize<int>(schedulation.Trigger.Properties["Activated"])
                                 != 0,
                             EphemerideMode = m_Serializer.Deserialize<int>(schedulation.Trigger.Properties["EphemerideMode"]),
                             Recursivity = (RecursivityMode)m_Serializer.Deserialize<int>(schedulation.Trigger.Properties["Recursivity"]),
                             Step = m_Serializer.Deserialize<int>(schedulation.Trigger.Properties["Step"]),
                             RankDay = (RankDay)m_Serializer.Deserialize<int>(schedulation.Trigger.Properties["RankDay"]),
                             Interval = m_Serializer.Deserialize<TimeSpan>(schedulation.Trigger.Properties["Interval"]),
                             NumberOfExecutions = m_Serializer.Deserialize<int>(schedulation.Trigger.Properties["NumberOfExecutions"])
                         };
            // Splits "1;3" into Monday and Wednesday; an empty or null string gives an empty day
            // list, and any non-numeric piece makes int.Parse throw.
            if (!string.IsNullOrEmpty(schedulation.Trigger.Properties["DaysString"]))
            {
                var daysOfWeek = schedulation.Trigger.Properties["DaysString"].Split(';');
                result.DaysOfWeek = daysOfWeek.Select(day => (DayOfWeek)int.Parse(day)).ToList();
            }
            else
            {
                result.DaysOfWeek = new List<DayOfWeek>();
            }
            result.BeginDate = m_Serializer.Deserialize<DateTime>(schedulation.Trigger.Properties["BeginDate"]);
            result.EndDate = m_Serializer.Deserialize<DateTime>(schedulation.Trigger.Properties["EndDate"]);
            result.HourOffset = m_Serializer.Deserialize<int>(schedulation.Trigger.Properties["HourOffset"]);
            result.MinuteOffset = m_Serializer.Deserialize<int>(schedulation.Trigger.Properties["MinuteOffset"]);
            // The contract fields are mapped as OriginalDate to ExceptionDateTime, ScheduledDate
            // to UserDateTime, PatternId to TriggerId and State to ExceptionType. For ephemeris
            // triggers (EphemerideMode other than -1) both dates pass through
            // ConvertLocalTimeToServerTime, which ConvertFromTriggerException reverses when the
            // exception is sent back; mode -1 dates are kept as deserialized.
            result.TriggerExceptions = schedulation.Trigger.TriggerExceptions.Select(
                                                                                     exception => new TriggerException
                                                                                                  {
                                                                                                      Id = exception.Id,
                                                                                                      ExceptionDateTime = (m_Serializer.Deserialize<int>(schedulation.Trigger.Properties["EphemerideMode"]) != -1) ? ConvertLocalTimeToServerTime(
                                                                                                                                                                                                                                 m_Serializer.Deserialize<DateTime>(exception.OriginalDate)) : m_Serializer.Deserialize<DateTime>(exception.OriginalDate),
                                                                                                      ExceptionType =
                                                                                                          (TriggerExceptionType)exception.State,
                                                                                                      TriggerId = m_Serializer.Deserialize<Guid>(exception.PatternId),
                                                                                                      UserDateTime = (m_Serializer.Deserialize<int>(schedulation.Trigger.Properties["EphemerideMode"]) != -1) ? ConvertLocalTimeToServerTime(
                                                                                                                                                                                                                           m_Serializer.Deserialize<DateTime>(exception.ScheduledDate)) : m_Serializer.Deserialize<DateTime>(exception.ScheduledDate)
                                                                                                  }).ToList();
            return result;
        }

        /// <summary>
        /// Upserts one trigger into the list for the definition's automation id, creating the list
        /// on first use. A cached trigger with the same Guid is replaced, and the new one is
        /// appended at the end, so an update moves the trigger to the last position.
        /// </summary>
        private void TriggerUpdater(SchedulationDefinition schedulation, Dictionary<int, List<ScheduledTrigger>> dico)
        {
            if (!dico.ContainsKey(schedulation.Id))
            {
                dico.Add(schedulation.Id, new List<ScheduledTrigger>());
            }
            var trigger = TriggerFactory(schedulation);
            // Only the first entry with a matching Guid is removed; since every insertion goes
            // through this removal, a list built here holds each Guid once.
            var triggerToRemove = dico[schedulation.Id].FirstOrDefault(scheduledTrigger => scheduledTrigger.Id == trigger.Id);
            if (triggerToRemove != null)
            {
                dico[schedulation.Id].Remove(triggerToRemove);
            }
            dico[schedulation.Id].Add(trigger);
        }

        /// <summary>
        /// Routes a definition to the dictionary for its own Type; definitions of any other type
        /// are ignored without error.
        /// </summary>
        private void TriggerBuilder(SchedulationDefinition schedulation)
        {
            switch (schedulation.Type)
            {
                case SchedulationTypeHouseStatus:
                    TriggerUpdater(schedulation, m_HouseStatusTriggers);
                    break;

                case SchedulationTypeSequence:
                    TriggerUpdater(schedulation, m_SequenceTriggers);
                    break;
            }
        }

        /// <summary>
        /// Runs on a background action at lowest priority. The fetch comes first, so a failed
        /// request leaves the cache as it was. After a successful fetch, the whole dictionary for
        /// the requested type is cleared, including automations whose ids were not requested, and
        /// then rebuilt from the returned definitions.
        /// </summary>
        public void GetSchedulationDefinitionAsync(int objectType, IEnumerable<int> ids, Action<GenericAsyncServiceResult<List<SchedulationDefinition>>> callback, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(
                                                        () =>
                                                        {
                                                            var schedulationDefinitions = GetSchedulationDefinition(objectType, ids);
                                                            // An objectType that is neither code clears nothing,
                                                            // yet each returned definition is still stored
                                                            // according to its own Type.
                                                            if (objectType == SchedulationTypeSequence)
                                                            {
                                                                m_SequenceTriggers.Clear();
                                                            }
                                                            if (objectType == SchedulationTypeHouseStatus)
                                                            {
                                                                m_HouseStatusTriggers.Clear();
                                                            }
                                                            schedulationDefinitions.ForEach(TriggerBuilder);
                                                            // The change event carries no payload and is
                                                            // published only while connected; the definitions
                                                            // are returned to the callback either way.
                                                            if (m_SessionWrapperService.IsConnected)
                                                            {
                                                                EventAggregator.GetEvent<AutomationScheduledInstancesChangedEvent>().Publish(null);
                                                            }
                                                            return schedulationDefinitions;
                                                        },
                                                        callback,
                                                        synchronizeToUiThread,
                                                        AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Gathers up to five times count instances from each cached trigger, converts them back
        /// with ConvertEphemerisToRightTimeZone, optionally drops skipped ones, sorts by date and
        /// keeps the first count. For example, count 3 with two triggers asks for up to 15 each;
        /// after sorting, only the three earliest of the up to 30 instances are returned. An
        /// unknown sequence gives an empty list.
        /// </summary>
        public List<ScheduledTaskInstance> GetOccurrencesBySequenceId(int sequenceId, int count, bool excludeSkippedOccurrences = false)
        {
            var result = new List<ScheduledTaskInstance>();
            if (!m_SequenceTriggers.ContainsKey(sequenceId))
            {
                return result;
            }
            foreach (ScheduledTrigger trigger in m_SequenceTriggers[sequenceId])
            {
                ScheduledTrigger triggerTemp = trigger;
                // Ephemeris triggers are copied with their exception times moved by
                // ConvertServerTimeToLocalTime, so the computation compares exceptions in the
                // frame it computes in; the cached trigger and its exception list are left
                // unchanged.
                if (trigger.EphemerideMode != -1)
                {
                    var exceptions =
                    trigger.TriggerExceptions.Select(
                                                     exception => new TriggerException
                                                                  {
                                                                      Id = exception.Id,
                                                                      TriggerId = exception.TriggerId,
                                                                      ExceptionType =
                                                                          exception.ExceptionType,
                                                                      ExceptionDateTime =
                                                                          ConvertServerTimeToLocalTime(exception.ExceptionDateTime),
                                                                      UserDateTime =
                                                                          ConvertServerTimeToLocalTime(exception.UserDateTime)
                                                                  }).ToList();
                    triggerTemp = new ScheduledTrigger(trigger.Id, trigger.BeginDate, trigger.EndDate, trigger.EphemerideMode, trigger.Recursivity, trigger.Step, trigger.RankDay, trigger.Interval, trigger.NumberOfExecutions, trigger.Activated, trigger.DatePart, trigger.DaysOfWeek, trigger.HourOffset, trigger.MinuteOffset, trigger.Target, exceptions);
                }
                // Each trigger is computed on its own, with the clock's current time in both time
                // arguments; asking for 5 * count keeps count instances available after skipped
                // ones are removed, as long as no more than four in five of them are skipped.
                var tmpList = SchedulingComputation.Instance.GetNextScheduledInstances(new List<ScheduledTrigger>
                {
                    triggerTemp
                }, 5 * count, m_ClockService.CurrentTime, m_ClockService.CurrentTime, m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude);
                // A null result from the computation is skipped, so a trigger with nothing ahead
                // adds nothing.
                if (tmpList != null)
                {
                    ConvertEphemerisToRightTimeZone(ref tmpList);
                    result.AddRange(tmpList);
                }
            }
            if (excludeSkippedOccurrences)
            {
                // Both skipped kinds, plain and skipped on house status change, are removed;
                // instances with no exception or with any other exception type stay.
                result.RemoveAll(
                                 instance => (instance.TriggerException != null)
                                             && (instance.TriggerException.ExceptionType == TriggerExceptionType.Skipped
                                                 || instance.TriggerException.ExceptionType == TriggerExceptionType.SkippedOnHouseStatusChange));
            }
            // Sorting by ScheduledDateTime merges the per-trigger lists, which are computed
            // independently, into one timeline before the first count are taken.
            result.Sort((a, b) => DateTime.Compare(a.ScheduledDateTime, b.ScheduledDateTime));
            return result.GetRange(0, Math.Min(count, result.Count));
        }

        /// <summary>
        /// Mutates each instance in place. Instances whose trigger is not an ephemeris trigger are
        /// left as computed; for the others, the scheduled time and, when present, both exception
        /// times pass through ConvertLocalTimeToServerTime. The trigger is found in the cache by
        /// the instance's PatternId.
        /// </summary>
        private void ConvertEphemerisToRightTimeZone(ref List<ScheduledTaskInstance> scheduledInstances)
        {
            scheduledInstances.ForEach(delegate(ScheduledTaskInstance instance)
                                       {
                                           if (GetTriggersFromTriggerId(instance.PatternId).EphemerideMode == -1)
                                           {
                                               return;
                                           }
                                           instance.ScheduledDateTime = ConvertLocalTimeToServerTime(instance.ScheduledDateTime);
                                           if (instance.TriggerException == null)
                                           {
                                               return;
                                           }
                                           instance.TriggerException.ExceptionDateTime = ConvertLocalTimeToServerTime(instance.TriggerException.ExceptionDateTime);
                                           instance.TriggerException.UserDateTime = ConvertLocalTimeToServerTime(instance.TriggerException.UserDateTime);
                                       });
        }

        /// <summary>
        /// Shifts a date by the server's UtcOffset minus the base UTC offset of the time zone found
        /// for that day at the server's coordinates, both in minutes, then applies that year's
        /// delta when the server has time-zone data for it. For example, server offset 120 and zone
        /// offset 60 move 08:00 to 09:00 before the delta. The body runs under a lock on the server
        /// wrapper service.
        /// </summary>
        private DateTime ConvertLocalTimeToServerTime(DateTime dateTime)
        {
            lock (m_ServerWrapperService)
            {
                // A date on DateTime.MaxValue's day comes back unchanged, since adding positive
                // minutes to it would go past the largest representable value.
                if (dateTime.Date == DateTime.MaxValue.Date)
                {
                    return dateTime;
                }
                var timeSelected = TimeExtendedInfo.GetTimeInfo(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day), m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude).TimeZoneUsed;
                var timeSelectedOffset = timeSelected.BaseUtcOffset.TotalMinutes;
                var serverOffset = m_ServerWrapperService.ServerProperties.UtcOffset;
                DateTime result = dateTime;
                try
                {
                    // The year used to look up the delta is taken after the shift, so a date
                    // pushed across New Year uses the data for the new year.
                    result = dateTime.AddMinutes(serverOffset - timeSelectedOffset);
                    if (m_ServerWrapperService.TimeZoneInformation.ContainsKey(result.Year))
                    {
                        result = m_ServerWrapperService.TimeZoneInformation[result.Year].ApplyDelta(result, timeSelected);
                    }
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Logger.Debug("Cannot ConvertLocalTimeToServerTime " + ex.Message);
                }
                return result;
            }
        }

        /// <summary>
        /// Reverses ConvertLocalTimeToServerTime: it shifts by the zone offset minus the server
        /// offset and then unapplies that year's delta. With server offset 120 and zone offset 60,
        /// 09:00 becomes 08:00. MaxValue-day dates and out-of-range failures are handled the same
        /// way as in the forward conversion.
        /// </summary>
        private DateTime ConvertServerTimeToLocalTime(DateTime dateTime)
        {
            if (dateTime.Date == DateTime.MaxValue.Date)
            {
                return dateTime;
            }
            var timeSelected = TimeExtendedInfo.GetTimeInfo(new DateTime(dateTime.Year, dateTime.Month, dateTime.Day), m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude).TimeZoneUsed;
            var timeSelectedOffset = timeSelected.BaseUtcOffset.TotalMinutes;
            var serverOffset = m_ServerWrapperService.ServerProperties.UtcOffset;
            DateTime result = dateTime;
            try
            {
                result = dateTime.AddMinutes(timeSelectedOffset - serverOffset);
                if (m_ServerWrapperService.TimeZoneInformation.ContainsKey(result.Year))
                {
                    result = m_ServerWrapperService.TimeZoneInformation[result.Year].UnApplyDelta(result, timeSelected);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Logger.Debug("Cannot ConvertServerTimeToLocalTime " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Returns the first count occurrences across the sequence's triggers, followed by each
        /// trigger's next occurrence after the last one kept. For example, count 2 with trigger A
        /// daily at 08:00 and B daily at 20:00, called on day 1 at 07:00, keeps A d1 08:00 and B d1
        /// 20:00, then appends A d2 08:00 and B d2 20:00. The appended tail is in trigger order,
        /// not sorted, and skipped occurrences are not removed.
        /// </summary>
        public List<ScheduledTaskInstance> GetOccurrencesForListBySequenceId(int sequenceId, int count)
        {
            var result = new List<ScheduledTaskInstance>();
            if (!m_SequenceTriggers.ContainsKey(sequenceId))
            {
                return result;
            }
            foreach (ScheduledTrigger trigger in m_SequenceTriggers[sequenceId])
            {
                ScheduledTrigger triggerTemp = trigger;
                if (trigger.EphemerideMode != -1)
                {
                    List<TriggerException> exceptions =
                    trigger.TriggerExceptions.Select(
                                                     exception => new TriggerException
                                                                  {
                                                                      Id = exception.Id,
                                                                      TriggerId = exception.TriggerId,
                                                                      ExceptionType =
                                                                          exception.ExceptionType,
                                                                      ExceptionDateTime =
                                                                          ConvertServerTimeToLocalTime(exception.ExceptionDateTime),
                                                                      UserDateTime =
                                                                          ConvertServerTimeToLocalTime(exception.UserDateTime)
                                                                  }).ToList();
                    triggerTemp = new ScheduledTrigger(trigger.Id, trigger.BeginDate, trigger.EndDate, trigger.EphemerideMode, trigger.Recursivity, trigger.Step, trigger.RankDay, trigger.Interval, trigger.NumberOfExecutions, trigger.Activated, trigger.DatePart, trigger.DaysOfWeek, trigger.HourOffset, trigger.MinuteOffset, trigger.Target, exceptions);
                }

                // Asks each trigger for count + 1 instances from the current time; the merged list
                // is sorted and trimmed to count.
                var tmpList = SchedulingComputation.Instance.GetNextScheduledInstances(new List<ScheduledTrigger>
                {
                    triggerTemp
                }, count + 1, m_ClockService.CurrentTime, m_ClockService.CurrentTime, m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude);
                ConvertEphemerisToRightTimeZone(ref tmpList);
                result.AddRange(tmpList);
            }
            result.Sort((a, b) => DateTime.Compare(a.ScheduledDateTime, b.ScheduledDateTime));

            result = result.GetRange(0, Math.Min(count, result.Count));

            var followingOccurrences = new List<ScheduledTaskInstance>();
            // The follow-up pass runs only when something was kept, since it needs the date of the
            // last kept occurrence as its starting point.
            if (result.Count > 0)
            {
                foreach (ScheduledTrigger trigger in m_SequenceTriggers[sequenceId])
                {
                    ScheduledTrigger triggerTemp = trigger;
                    if (trigger.EphemerideMode != -1)
                    {
                        var exceptions =
                    trigger.TriggerExceptions.Select(
                                                     exception => new TriggerException
                                                                  {
                                                                      Id = exception.Id,
                                                                      TriggerId = exception.TriggerId,
                                                                      ExceptionType =
                                                                          exception.ExceptionType,
                                                                      ExceptionDateTime =
                                                                          ConvertServerTimeToLocalTime(exception.ExceptionDateTime),
                                                                      UserDateTime =
                                                                          ConvertServerTimeToLocalTime(exception.UserDateTime)
                                                                  }).ToList();
                        triggerTemp = new ScheduledTrigger(trigger.Id, trigger.BeginDate, trigger.EndDate, trigger.EphemerideMode, trigger.Recursivity, trigger.Step, trigger.RankDay, trigger.Interval, trigger.NumberOfExecutions, trigger.Activated, trigger.DatePart, trigger.DaysOfWeek, trigger.HourOffset, trigger.MinuteOffset, trigger.Target, exceptions);
                    }
                    // One instance per trigger is requested starting one tick after the last kept
                    // occurrence, so that occurrence itself is not returned again; a last date of
                    // DateTime.MaxValue is used as-is because adding a tick to it would overflow.
                    List<ScheduledTaskInstance> tmpList2 = SchedulingComputation.Instance.GetNextScheduledInstances(new List<ScheduledTrigger>
                    {
                        triggerTemp
                    }, 1, result[result.Count - 1].ScheduledDateTime == DateTime.MaxValue
                                                           ? DateTime.MaxValue
                                                           : result[result.Count - 1].ScheduledDateTime.AddTicks(1), m_ClockService.CurrentTime, m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude);
                    ConvertEphemerisToRightTimeZone(ref tmpList2);
                    followingOccurrences.AddRange(tmpList2);
                }
            }
            // The result therefore holds up to count plus one entry per trigger.
            result.AddRange(followingOccurrences);
            return result;
        }

        public void GetOccurrencesBySequenceIdAsync(int sequenceId, int count, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(
                                                        () => GetOccurrencesBySequenceId(sequenceId, count),
                                                        callback,
                                                        synchronizeToUiThread,
                                                        AsyncTaskPriority.Lowest);
            }
        }

        public void GetOccurrencesForListBySequenceIdAsync(int sequenceId, int count, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(
                                                        () => GetOccurrencesForListBySequenceId(sequenceId, count),
                                                        callback,
                                                        synchronizeToUiThread,
                                                        AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Range form of the sequence query: every cached trigger of the sequence goes into one
        /// computation between from and to, skipped occurrences may then be removed, and the
        /// survivors are converted back with ConvertEphemerisToRightTimeZone. An unknown sequence
        /// gives an empty list.
        /// </summary>
        public List<ScheduledTaskInstance> GetOccurrencesBySequenceId(int sequenceId, DateTime from, DateTime to, bool excludeSkippedOccurrences = false)
        {
            if (!m_SequenceTriggers.ContainsKey(sequenceId))
            {
                return new List<ScheduledTaskInstance>();
            }
            // All triggers are included in this range query, each copied; exception times of
            // ephemeris triggers (EphemerideMode other than -1) are converted to local time.
            var querytriggers = m_SequenceTriggers[sequenceId].Select(
                trigger => new
                           {
                               trigger,
                               l = (trigger.TriggerExceptions.Select(
                                                                     exception =>
                                                                     new TriggerException
                                                                     {
                                                                         Id = exception.Id,
                                                                         TriggerId = exception.TriggerId,
                                                                         ExceptionType = exception.ExceptionType,
                                                                         ExceptionDateTime = trigger.EphemerideMode != -1 ? ConvertServerTimeToLocalTime(exception.ExceptionDateTime) : exception.ExceptionDateTime,
                                                                         UserDateTime = trigger.EphemerideMode != -1 ? ConvertServerTimeToLocalTime(exception.UserDateTime) : exception.UserDateTime
                                                                     }).ToList())
                           }).Select(
                               a =>
                               new ScheduledTrigger(a.trigger.Id, a.trigger.BeginDate, a.trigger.EndDate, a.trigger.EphemerideMode,
                                                    a.trigger.Recursivity, a.trigger.Step, a.trigger.RankDay, a.trigger.Interval, a.trigger.NumberOfExecutions, a.trigger.Activated,
                                                    a.trigger.DatePart, a.trigger.DaysOfWeek, a.trigger.HourOffset, a.trigger.MinuteOffset, a.trigger.Target, a.l));
            // Exclusion happens before the conversion back, so the filter reads the exception
            // types as computed; the conversion only moves times and does not change which
            // instances remain.
            var result = SchedulingComputation.Instance.GetNextScheduledInstances(querytriggers.ToList(), from, to, m_ClockService.CurrentTime, m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude);
            if (excludeSkippedOccurrences)
            {
                result.RemoveAll(
                                 instance => (instance.TriggerException != null)
                                             && (instance.TriggerException.ExceptionType == TriggerExceptionType.Skipped
                                                 || instance.TriggerException.ExceptionType == TriggerExceptionType.SkippedOnHouseStatusChange));
            }
            ConvertEphemerisToRightTimeZone(ref result);
            return result;
        }

        /// <summary>
        /// Uses the range query's default for excludeSkippedOccurrences, so skipped occurrences are
        /// included in the callback's list.
        /// </summary>
        public void GetOccurrencesBySequenceIdAsync(int sequenceId, DateTime from, DateTime to, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(
                                                        () => GetOccurrencesBySequenceId(sequenceId, from, to),
                                                        callback,
                                                        synchronizeToUiThread,
                                                        AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Works like the count-based sequence query with these differences: each trigger is
        /// computed from its own BeginDate rather than from now, exactly count instances are
        /// requested per trigger, there is no skipped-occurrence filter, and the merged list is
        /// ordered by ScheduledTaskInstance's default comparison before the first count are taken.
        /// </summary>
        public List<ScheduledTaskInstance> GetOccurrencesByHouseStatusId(int houseStatusId, int count)
        {
            var result = new List<ScheduledTaskInstance>();
            if (!m_HouseStatusTriggers.ContainsKey(houseStatusId))
            {
                return result;
            }
            foreach (ScheduledTrigger trigger in m_HouseStatusTriggers[houseStatusId])
            {
                ScheduledTrigger triggerTemp = trigger;
                if (trigger.EphemerideMode != -1)
                {
                    var exceptions =
                    trigger.TriggerExceptions.Select(
                                                     exception => new TriggerException
                                                                  {
                                                                      Id = exception.Id,
                                                                      TriggerId = exception.TriggerId,
                                                                      ExceptionType =
                                                                          exception.ExceptionType,
                                                                      ExceptionDateTime =
                                                                          ConvertServerTimeToLocalTime(exception.ExceptionDateTime),
                                                                      UserDateTime =
                                                                          ConvertServerTimeToLocalTime(exception.UserDateTime)
                                                                  }).ToList();
                    triggerTemp = new ScheduledTrigger(trigger.Id, trigger.BeginDate, trigger.EndDate, trigger.EphemerideMode, trigger.Recursivity, trigger.Step, trigger.RankDay, trigger.Interval, trigger.NumberOfExecutions, trigger.Activated, trigger.DatePart, trigger.DaysOfWeek, trigger.HourOffset, trigger.MinuteOffset, trigger.Target, exceptions);
                }
                // Starting at triggerTemp.BeginDate rather than the clock time means occurrences
                // between the trigger's begin date and now are also among the candidates.
                List<ScheduledTaskInstance> tmpList = SchedulingComputation.Instance.GetNextScheduledInstances(new List<ScheduledTrigger>
                {
                    triggerTemp
                }, count, triggerTemp.BeginDate, m_ClockService.CurrentTime, m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude);
                ConvertEphemerisToRightTimeZone(ref tmpList);
                result.AddRange(tmpList);
            }
            result.Sort();
            return result.GetRange(0, Math.Min(count, result.Count));
        }

        public void GetOccurrencesByHouseStatusIdAsync(int houseStatusId, int count, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(
                                                        () => GetOccurrencesByHouseStatusId(houseStatusId, count),
                                                        callback,
                                                        synchronizeToUiThread,
                                                        AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Range form for a house status: it copies and converts every trigger like the sequence
        /// range query, computes once between from and to, and converts the instances back; it has
        /// no option to drop skipped occurrences.
        /// </summary>
        public List<ScheduledTaskInstance> GetOccurrencesByHouseStatusId(int houseStatusId, DateTime from, DateTime to)
        {
            if (!m_HouseStatusTriggers.ContainsKey(houseStatusId))
            {
                return new List<ScheduledTaskInstance>();
            }
            var querytriggers = m_HouseStatusTriggers[houseStatusId].Select(
                trigger => new
                           {
                               trigger,
                               l = (trigger.TriggerExceptions.Select(
                                                                     exception =>
                                                                     new TriggerException
                                                                     {
                                                                         Id = exception.Id,
                                                                         TriggerId = exception.TriggerId,
                                                                         ExceptionType = exception.ExceptionType,
                                                                         ExceptionDateTime = trigger.EphemerideMode != -1 ? ConvertServerTimeToLocalTime(exception.ExceptionDateTime) : exception.ExceptionDateTime,
                                                                         UserDateTime = trigger.EphemerideMode != -1 ? ConvertServerTimeToLocalTime(exception.UserDateTime) : exception.UserDateTime
                                                                     }).ToList())
                           }).Select(
                               a =>
                               new ScheduledTrigger(a.trigger.Id, a.trigger.BeginDate, a.trigger.EndDate, a.trigger.EphemerideMode,
                                                    a.trigger.Recursivity, a.trigger.Step, a.trigger.RankDay, a.trigger.Interval, a.trigger.NumberOfExecutions, a.trigger.Activated,
                                                    a.trigger.DatePart, a.trigger.DaysOfWeek, a.trigger.HourOffset, a.trigger.MinuteOffset, a.trigger.Target, a.l));
            var result = SchedulingComputation.Instance.GetNextScheduledInstances(querytriggers.ToList(), from, to, m_ClockService.CurrentTime, m_ServerWrapperService.Longitude, m_ServerWrapperService.Latitude);
            ConvertEphemerisToRightTimeZone(ref result);
            return result;
        }

        public void GetOccurrencesByHouseStatusIdAsync(int houseStatusId, DateTime from, DateTime to, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(
                                                        () => GetOccurrencesByHouseStatusId(houseStatusId, from, to),
                                                        callback,
                                                        synchronizeToUiThread,
                                                        AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Merges the count-based queries for every cached sequence and house status not in the
        /// exclusion lists, where a null list excludes nothing. Sequences contribute with skipped
        /// occurrences removed, house statuses with them kept. Each source gives up to count
        /// instances; the whole list is sorted by the instance's default ordering and trimmed to
        /// count, so with count 5 over three sources, 5 of up to 15 are returned.
        /// </summary>
        public List<ScheduledTaskInstance> GetOccurrences(int count, List<int> excludedSequences, List<int> excludedHouseStatus)
        {
            var result = new List<ScheduledTaskInstance>();
            foreach (int sequenceId in m_SequenceTriggers.Keys)
            {
                if (excludedSequences == null || !excludedSequences.Contains(sequenceId))
                {
                    result.AddRange(GetOccurrencesBySequenceId(sequenceId, count, true));
                }
            }
            foreach (int houseStatusId in m_HouseStatusTriggers.Keys)
            {
                if (excludedHouseStatus == null || !excludedHouseStatus.Contains(houseStatusId))
                {
                    result.AddRange(GetOccurrencesByHouseStatusId(houseStatusId, count));
                }
            }
            result.Sort();
            return result.GetRange(0, Math.Min(count, result.Count));
        }

        public void GetOccurrencesAsync(int count, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, List<int> excludedSequences, List<int> excludedHouseStatus, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(
                                                        () => GetOccurrences(count, excludedSequences, excludedHouseStatus),
                                                        callback,
                                                        synchronizeToUiThread,
                                                        AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Range form of GetOccurrences: sequences are queried without removing skipped
        /// occurrences, and the merged list is sorted but not trimmed.
        /// </summary>
        public List<ScheduledTaskInstance> GetOccurrences(DateTime from, DateTime to, List<int> excludedSequences, List<int> excludedHouseStatus)
        {
            var result = new List<ScheduledTaskInstance>();
            foreach (int sequenceId in m_SequenceTriggers.Keys)
            {
                if (excludedSequences == null || !excludedSequences.Contains(sequenceId))
                {
                    result.AddRange(GetOccurrencesBySequenceId(sequenceId, @from, to, false));
                }
            }
            foreach (int houseStatusId in m_HouseStatusTriggers.Keys)
            {
                if (excludedHouseStatus == null || !excludedHouseStatus.Contains(houseStatusId))
                {
                    result.AddRange(GetOccurrencesByHouseStatusId(houseStatusId, from, to));
                }
            }
            result.Sort();
            return result;
        }

        public void GetOccurrencesAsync(DateTime from, DateTime to, Action<GenericAsyncServiceResult<List<ScheduledTaskInstance>>> callback, List<int> excludedSequences, List<int> excludedHouseStatus, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(
                                                        () => GetOccurrences(from, to, excludedSequences, excludedHouseStatus),
                                                        callback,
                                                        synchronizeToUiThread,
                                                        AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Queues SetHouseStatus at lowest priority; with no servant the request is dropped and the
        /// callback never runs.
        /// </summary>
        public void SetHouseStatusAsync(HouseStatus newHouseStatus, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceAction(
                                                 () => SetHouseStatus(newHouseStatus),
                                                 callback,
                                                 synchronizeToUiThread,
                                                 AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// The servant is called first, so if it throws, the cached status and
        /// HouseStatusChangedEvent are left untouched. The loaded flag is not set here, so
        /// GetHouseStatusAsync still fetches from the server until GetHouseStatus has run.
        /// </summary>
        public void SetHouseStatus(HouseStatus newHouseStatus)
        {
            AutomationServant.SetHouseStatus(newHouseStatus);
            CurrentHouseStatus = newHouseStatus;
        }

        /// <summary>
        /// Sends the instance to the servant as given, with no time conversion; SetOccurrence
        /// builds such an instance from a TriggerException.
        /// </summary>
        public void SetScheduledInstanceState(Instance scheduledInstance)
        {
            AutomationServant.SetScheduledInstanceState(scheduledInstance);
        }

        /// <summary>
        /// Unlike the other wrappers, this one marshals the callback to the UI thread by default.
        /// </summary>
        public void GetAllAutomationPropertiesAsync(Action<GenericAsyncServiceResult<List<AutomationProperties>>> callback, bool synchronizeToUiThread = true)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(() => AutomationServant.GetAllAutomationsProperties(), callback, synchronizeToUiThread, AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Finds the automation that owns a trigger Guid by searching the house-status cache first
        /// and the sequence cache second, then returns the matching element from the device
        /// wrapper's house configuration. Null comes back when no cached trigger has that Guid or
        /// when the configuration has no element with the owning id.
        /// </summary>
        public SimpleHouseObject GetAutomationFromTriggerId(Guid triggerId)
        {
            bool success;
            {
                var automationId = 0;
                success = false;
                foreach (int houseStatusKey in m_HouseStatusTriggers.Keys)
                {
                    var halfResult = m_HouseStatusTriggers[houseStatusKey];
                    if (halfResult.FirstOrDefault(trigger => trigger.Id == triggerId) != null)
                    {
                        automationId = houseStatusKey;
                        success = true;
                        break;
                    }
                }
                if (success)
                {
                    EquipmentObjectBaseCollection<HouseStatusElement> houseStatusElements = m_DeviceWrapperService.HouseConfiguration.HouseStatuses;
                    return houseStatusElements.FirstOrDefault(houseStatus => houseStatus.Id == automationId);
                }
                automationId = 0;
                foreach (int sequenceKey in m_SequenceTriggers.Keys)
                {
                    List<ScheduledTrigger> halfResult = m_SequenceTriggers[sequenceKey];
                    if (halfResult.FirstOrDefault(trigger => trigger.Id == triggerId) != null)
                    {
                        automationId = sequenceKey;
                        success = true;
                        break;
                    }
                }
                if (success)
                {
                    EquipmentObjectBaseCollection<SequenceItem> sequenceItems = m_DeviceWrapperService.HouseConfiguration.Sequences;
                    return sequenceItems.FirstOrDefault(sequence => sequence.Id == automationId);
                }
            }
            return null;
        }

        public void SendAction(AutomationAction action, Action<GenericAsyncServiceResult<MethodResult>> callback = null, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceRequestAction(() => AutomationServant.SendAction(action), callback, synchronizeToUiThread, AsyncTaskPriority.Lowest);
            }
        }

        #endregion IAutomationService Members

        /// <summary>
        /// Builds the servant's Instance from a local exception. For a cached ephemeris trigger,
        /// both dates pass through ConvertServerTimeToLocalTime, which undoes the
        /// ConvertLocalTimeToServerTime applied when exceptions are read in TriggerFactory and
        /// RefreshTriggerWithOccurence; an unknown trigger gets no conversion.
        /// </summary>
        private Instance ConvertFromTriggerException(TriggerException triggerException)
        {
            var exceptionDate = triggerException.ExceptionDateTime;
            var userDateTime = triggerException.UserDateTime;
            var trigger = GetTriggersFromTriggerId(triggerException.TriggerId);
            if (trigger != null && trigger.EphemerideMode != -1)
            {
                exceptionDate = ConvertServerTimeToLocalTime(exceptionDate);
                userDateTime = ConvertServerTimeToLocalTime(userDateTime);
            }
            return new Instance(
                                m_Serializer.Serialize(triggerException.TriggerId),
                                m_Serializer.Serialize(exceptionDate),
                                m_Serializer.Serialize(userDateTime),
                                (int)(triggerException.ExceptionType));
        }

        /// <summary>
        /// Synchronous and dereferences AutomationServant without a check, so it needs a live
        /// session; SetOccurrenceAsync is the checked form.
        /// </summary>
        public void SetOccurrence(TriggerException triggerException)
        {
            SetScheduledInstanceState(ConvertFromTriggerException(triggerException));
        }

        public void SetOccurrenceAsync(TriggerException triggerException, Action<GenericAsyncServiceResponse> callback = null, bool synchronizeToUiThread = false)
        {
            if (AutomationServant != null)
            {
                ExecuteGenericAsyncServiceAction(
                                                 () => SetOccurrence(triggerException),
                                                 callback,
                                                 synchronizeToUiThread,
                                                 AsyncTaskPriority.Lowest);
            }
        }

        /// <summary>
        /// Returns a new list of the cached sequence ids, so later cache changes do not alter the
        /// returned list.
        /// </summary>
        public List<int> GetAllSequencesAssociatedWithTriggers()
        {
            return m_SequenceTriggers.Keys.ToList();
        }

        public List<int> GetAllHouseStatusesAssociatedWithTriggers()
        {
            return m_HouseStatusTriggers.Keys.ToList();
        }

        /// <summary>
        /// Detaches all four servant handlers and clears the loaded flag so that the next
        /// GetHouseStatusAsync fetches again; the trigger caches and the last status are kept.
        /// OnServerClosing and OnCommunicationLost below do the same.
        /// </summary>
        protected override void OnCommunicationDisconnected(object sender)
        {
            if (AutomationServant != null)
            {
                AutomationServant.HouseStatusChanged -= OnHouseStatusChanged;
                AutomationServant.AutomationItemsPropertiesChanged -= OnAutomationItemsPropertiesChanged;
                AutomationServant.ScheduledInstancesChanged -= OnAutomationServantScheduledInstancesChanged;
                AutomationServant.SchedulationDefinitionsChanged -= OnAutomationServantSchedulationDefinitionsChanged;
            }
            m_IsCurrentStatusLoaded = false;
        }

        protected override void OnServerClosing(object sender)
        {
            if (AutomationServant != null)
            {
                AutomationServant.HouseStatusChanged -= OnHouseStatusChanged;
                AutomationServant.AutomationItemsPropertiesChanged -= OnAutomationItemsPropertiesChanged;
                AutomationServant.ScheduledInstancesChanged -= OnAutomationServantScheduledInstancesChanged;
                AutomationServant.SchedulationDefinitionsChanged -= OnAutomationServantSchedulationDefinitionsChanged;
            }
            m_IsCurrentStatusLoaded = false;
        }

        protected override void OnCommunicationLost(object sender)
        {
            if (AutomationServant != null)
            {
                AutomationServant.HouseStatusChanged -= OnHouseStatusChanged;
                AutomationServant.AutomationItemsPropertiesChanged -= OnAutomationItemsPropertiesChanged;
                AutomationServant.ScheduledInstancesChanged -= OnAutomationServantScheduledInstancesChanged;
                AutomationServant.SchedulationDefinitionsChanged -= OnAutomationServantSchedulationDefinitionsChanged;
            }
            m_IsCurrentStatusLoaded = false;
        }

        /// <summary>
        /// Attaches the four handlers that keep the caches and events current; it does not reload
        /// triggers or the house status, which callers request through the async methods.
        /// </summary>
        protected override void OnCommunicationConnected(object sender)
        {
            if (AutomationServant != null)
            {
                AutomationServant.HouseStatusChanged += OnHouseStatusChanged;
                AutomationServant.AutomationItemsPropertiesChanged += OnAutomationItemsPropertiesChanged;
                AutomationServant.ScheduledInstancesChanged += OnAutomationServantScheduledInstancesChanged;
                AutomationServant.SchedulationDefinitionsChanged += OnAutomationServantSchedulationDefinitionsChanged;
            }
        }

        /// <summary>
        /// Applies each pushed definition operation to the cache and then republishes the whole
        /// batch. A remove deletes every cached trigger under that automation id whose Guid
        /// serializes to the definition's trigger id; any other operation upserts through
        /// TriggerBuilder, which also creates the list for a new automation id.
        /// </summary>
        private void OnAutomationServantSchedulationDefinitionsChanged(object sender, SchedulationDefinitionsEventArgs e)
        {
            e.Data.ForEach(delegate(SchedulationDefinitionOperation def)
                           {
                               if (def.Operation == SchedulationOperationRemove)
                               {
                                   switch (def.Definition.Type)
                                   {
                                       case SchedulationTypeHouseStatus:
                                           // Matching compares serialized Guid text, which relies
                                           // on the same serializer that TriggerDefinitionFactory
                                           // used for the outgoing id.
                                           m_HouseStatusTriggers[def.Definition.Id].RemoveAll(
                                                                                              trigger => m_Serializer.Serialize(trigger.Id) == def.Definition.Trigger.Id);
                                           break;

                                       case SchedulationTypeSequence:
                                           m_SequenceTriggers[def.Definition.Id].RemoveAll(
                                                                                           trigger => m_Serializer.Serialize(trigger.Id) == def.Definition.Trigger.Id);
                                           break;

                                       default:
                                           break;
                                   }
                               }
                               else
                               {
                                   TriggerBuilder(def.Definition);
                               }
                           });
            // Published after every operation has been applied, so subscribers that read the cache
            // see the updated state.
            EventAggregator.GetEvent<AutomationSchedulationDefinitionsChangedEvent>().Publish(e.Data);
        }

        /// <summary>
        /// Each pushed instance is merged into its cached trigger first, then the raw instances are
        /// republished, so subscribers querying occurrences already see the new exceptions.
        /// </summary>
        private void OnAutomationServantScheduledInstancesChanged(object sender, ScheduledInstancesEventArgs e)
        {
            e.Data.ForEach(RefreshTriggerWithOccurence);
            EventAggregator.GetEvent<AutomationScheduledInstancesChangedEvent>().Publish(e.Data);
        }

        /// <summary>
        /// Records a pushed occurrence state as an exception on the cached trigger; instances whose
        /// PatternId matches no cached trigger are ignored. For ephemeris triggers, both dates pass
        /// through ConvertLocalTimeToServerTime, as in TriggerFactory. Any existing exception at
        /// the same original date is replaced, so a second push for the 08:00 occurrence overwrites
        /// the first.
        /// </summary>
        private void RefreshTriggerWithOccurence(Instance instance)
        {
            ScheduledTrigger trigger = GetTriggersFromTriggerId(m_Serializer.Deserialize<Guid>(instance.PatternId));
            if (trigger == null)
            {
                return;
            }
            DateTime originalDate = m_Serializer.Deserialize<DateTime>(instance.OriginalDate);
            DateTime userDate = m_Serializer.Deserialize<DateTime>(instance.ScheduledDate);
            if (trigger.EphemerideMode != -1)
            {
                originalDate = ConvertLocalTimeToServerTime(originalDate);
                userDate = ConvertLocalTimeToServerTime(userDate);
            }
            // Null entries are removed along with the one being replaced, so the list holds only
            // valid exceptions after this call.
            trigger.TriggerExceptions.RemoveAll(ex => (ex == null || ex.ExceptionDateTime == originalDate));
            // The new exception gets Id 0 and the instance's State cast to the exception type; it
            // is added directly to the cached trigger's list.
            var exception = new TriggerException(0, trigger.Id, originalDate, (TriggerExceptionType)(instance.State))
                            {
                                UserDateTime = userDate
                            };
            trigger.TriggerExceptions.Add(exception);
        }

        /// <summary>
        /// Searches house-status triggers first, then sequence triggers, and returns the cached
        /// trigger object itself, or null if neither dictionary holds the Guid. An automation id of
        /// 0 serves as the not-found result of FirstOrDefault over the keys.
        /// </summary>
        private ScheduledTrigger GetTriggersFromTriggerId(Guid triggerId)
        {
            var automationId = m_HouseStatusTriggers.Keys.FirstOrDefault(
                                                                         key =>
                                                                         m_HouseStatusTriggers[key].FirstOrDefault(trigger => trigger.Id == triggerId) != null);
            if (automationId != 0)
            {
                return m_HouseStatusTriggers[automationId].FirstOrDefault(trigger => trigger.Id == triggerId);
            }
            automationId = m_SequenceTriggers.Keys.FirstOrDefault(
                                                                  key =>
                                                                  m_SequenceTriggers[key].FirstOrDefault(trigger => trigger.Id == triggerId) != null);
            if (automationId != 0)
            {
                return m_SequenceTriggers[automationId].FirstOrDefault(trigger => trigger.Id == triggerId);
            }
            return null;
        }

        /// <summary>
        /// Republishes the servant's property changes on the event aggregator without caching them.
        /// </summary>
        private void OnAutomationItemsPropertiesChanged(object sender, AutomationsPropertiesEventArgs e)
        {
            EventAggregator.GetEvent<AutomationPropertiesChangedEvent>().Publish(e.Data);
        }

        /// <summary>
        /// Goes through CurrentHouseStatus, so an unchanged status raises no event; the loaded flag
        /// is not set here.
        /// </summary>
        private void OnHouseStatusChanged(object sender, HouseStatusEventArgs e)
        {
            CurrentHouseStatus = e.Data;
        }

        private void OnHouseConfigurationChangedEvent(HouseConfigurationChangesInfo configuration)
        {
        }
    }
}
