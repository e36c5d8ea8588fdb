/*
 * Answers scheduling queries for house statuses and sequences. It returns each object's upcoming
 * run instances, applies client changes to instance dates and states within an offset limit,
 * raises instance-change notifications built from trigger exceptions, and lists schedule
 * definitions that pair each scheduled action with its trigger. The public methods take request
 * lists and fan each entry out to private helpers that read through the shared DALAccessor data
 * layer. Per-entry failures are written into a Result error code plus ResultData entries and the
 * remaining entries are still processed. The logger, the data layer and the InstanceChange event
 * are shared with the rest of the partial class.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;
using Braroren.Framework.Messaging;
using log4net;
using log4net.Appender;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.ExceptionManagement.Enumerations;
using ErrorCodes = Braroren.Open.Common.ExceptionManagement.Enumerations.ErrorManager.ErrorCodes;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.KnxTapkoDriver;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Instance = Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Instance;

#endregion

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice
    {
        #region IScheduling implementation

        /// <summary>
        /// Expands every request into zero or more ScheduledObject entries and concatenates them in
        /// request order; a null list yields no objects and error code -2, otherwise the code is 0
        /// even when some requests produced nothing.
        /// </summary>
        public ScheduledObjectsResult GetScheduledObjects(List<GetScheduledObjectRequest> schedulingCriterias)
        {
            ScheduledObjectsResult result = null;
            if (schedulingCriterias == null)
            {
                result = new ScheduledObjectsResult(null, new Result(-2, null));
            }
            else
            {
                List<ScheduledObject> scheduledInstances = new List<ScheduledObject>();
                // A null entry inside the list is tolerated because the helper returns an empty
                // list for a null request.
                schedulingCriterias.ForEach(
                    delegate(GetScheduledObjectRequest criteria)
                        {
                            scheduledInstances.AddRange(GetNextObjectScheduledInstance(criteria));
                        });
                result = new ScheduledObjectsResult(scheduledInstances, new Result(0, null));
            }
            return result;
        }

        /// <summary>
        /// Resolves the object ids a request targets, picks how many runs to fetch, then builds one
        /// ScheduledObject per id with its converted instances; unsupported object types without an
        /// Id criterion end up with no ids and so an empty list.
        /// </summary>
        private List<ScheduledObject> GetNextObjectScheduledInstance(GetScheduledObjectRequest request)
        {
            List<ScheduledObject> scheduledInstances = new List<ScheduledObject>();
            if (request != null)
            {
                List<int> objectIds = new List<int>();
                // Default run count, used as is when no criteria are given and as the fallback
                // when the NumberOfInstances criterion is missing or unparsable.
                int numberOfInstances = 5;
                // With no criteria the request means every object of its type: every
                // HouseStatusState value, or every sequence id currently stored.
                if (request.Criterias == null || request.Criterias.Count == 0)
                {
                    //get all the house status by default
                    if (request.ObjectType == AutomationItemType.HouseStatus)
                    {
                        objectIds =
                            new List<int>(
                                EnumTools.GetValues(typeof (HouseStatusState)).Cast<HouseStatusState>().Select(
                                    delegate(HouseStatusState houseStatus)
                                        {
                                            return (int) houseStatus;
                                        }));
                    }
                    else if (request.ObjectType == AutomationItemType.Sequence)
                    {
                        List<SequenceBO> sequences =
                            DALAccessor.Instance.DataLayer.GetSequences();
                        objectIds =
                            sequences.ConvertAll(
                                delegate(SequenceBO sequence) { return sequence.ID; });
                    }
                }
                else
                {
                    //get the sq or hs id
                    Criterion idCriteria = request.Criterias.Find(
                        delegate(Criterion criteria) { return criteria.Key == "Id"; });
                    // An explicit Id criterion narrows the result to that single object and takes
                    // precedence over the all-objects expansion below.
                    if (idCriteria != null)
                    {
                        try
                        {
                            // If parsing fails the error is only logged and objectIds stays empty,
                            // so this request contributes nothing to the result.
                            objectIds.Add(Int32.Parse(idCriteria.Value));
                        }
                        catch (Exception e)
                        {
                            logger.Error("GetNextObjectScheduledInstance parse house status id error " + idCriteria.Value, e);
                        }
                    }
                    else if (request.ObjectType == AutomationItemType.HouseStatus)
                    {
                        objectIds =
                            new List<int>(
                                EnumTools.GetValues(typeof (HouseStatusState)).Cast<HouseStatusState>().Select(v => (int) v));
                    }
                    else if (request.ObjectType == AutomationItemType.Sequence)
                    {
                        List<SequenceBO> sequences =
                            DALAccessor.Instance.DataLayer.GetSequences();
                        objectIds =
                            sequences.ConvertAll(
                                delegate(SequenceBO sequence) { return sequence.ID; });
                    }
                    //get the instance count
                    Criterion nbInstancesCriteria = request.Criterias.Find(
                        delegate(Criterion criteria) { return criteria.Key == "NumberOfInstances"; });
                    // A missing or unparsable count keeps the default of 5.
                    if (nbInstancesCriteria != null)
                    {
                        try
                        {
                            numberOfInstances = Int32.Parse(nbInstancesCriteria.Value);
                        }
                        catch (Exception e)
                        {
                            logger.Error("GetNextObjectScheduledInstance parse number of instances error " + nbInstancesCriteria.Value, e);
                        }
                    }
                    // Clamps the count into 1..5, replacing out-of-range values with 5: "3" stays
                    // 3, while "12" and "0" both become 5.
                    numberOfInstances = (numberOfInstances > 5) | (numberOfInstances < 1) ? 5 : numberOfInstances;
                }

                // Each object is listed even when it has no upcoming runs, in which case its
                // Instances list is empty.
                objectIds.ForEach(delegate(int objectId)
                {
                    // Instances starts empty so that object types other than house status and
                    // sequence, reachable through an Id criterion, still produce an entry with no
                    // runs.
                    ScheduledObject scheduledObject = new ScheduledObject(objectId, request.ObjectType, new List<Instance>());
                    if (request.ObjectType == AutomationItemType.HouseStatus)
                    {
                        // House status runs are fetched using the parsed count, like sequences.
                        List<ScheduledHouseStatusInstanceBO> hsInstances =
                            GetHouseStatusInstances(objectId, numberOfInstances);
                        scheduledObject.Instances = hsInstances.ConvertAll(
                            delegate(ScheduledHouseStatusInstanceBO hsInstance) { return ConvertTaskInstance(hsInstance); }
                            );
                    }
                    else if (request.ObjectType == AutomationItemType.Sequence)
                    {
                        List<SequenceInstanceBO> schInstances =
                            GetSequenceInstances(objectId, numberOfInstances);
                        // Sequence runs go through the same conversion as house status runs, so
                        // both share the Instance shape expected by clients.
                        scheduledObject.Instances = schInstances.ConvertAll(delegate(SequenceInstanceBO schInstance) { return ConvertTaskInstance(schInstance); });
                    }
                    scheduledInstances.Add(scheduledObject);
                });
            }
            return scheduledInstances;
        }

        /// <summary>
        /// Maps a task instance to the client-facing Instance; returns null when the task has no
        /// ScheduledTaskInstance, and that null is what lands in the caller's converted list.
        /// </summary>
        private Instance ConvertTaskInstance(ATaskInstanceBO taskInstance)
        {
            DateTime scheduledDate;
            DateTime userDate = DateTime.MinValue;
            TriggerExceptionType exceptionType = TriggerExceptionType.None;
            Instance instance = null;
            // scheduledDate is assigned on both branches below, which is why it needs no initial
            // value unlike userDate.
            if (taskInstance.ScheduledTaskInstance != null)
            {
                // Without a trigger exception the run happens at its planned time, so the planned
                // time also serves as the user date and the type is None.
                if (taskInstance.ScheduledTaskInstance.TriggerException == null)
                {
                    scheduledDate = taskInstance.ScheduledTaskInstance.ScheduledDateTime;
                    userDate = taskInstance.ScheduledTaskInstance.ScheduledDateTime;
                    exceptionType = TriggerExceptionType.None;
                }
                else
                {
                    // With an exception, the exception's own times and type replace the planned
                    // time, so clients see the moved or altered run.
                    scheduledDate = taskInstance.ScheduledTaskInstance.TriggerException.ExceptionDateTime;
                    userDate = taskInstance.ScheduledTaskInstance.TriggerException.UserDateTime;
                    exceptionType = taskInstance.ScheduledTaskInstance.TriggerException.ExceptionType;
                }
                instance = new Instance(taskInstance.ScheduledTaskInstance.PatternId, scheduledDate, userDate, exceptionType);
            }
            return instance;
        }

        /// <summary>
        /// Applies each requested change independently; one rejected or failing instance does not
        /// stop the others, and a null list returns -2.
        /// </summary>
        public Result SetScheduledInstancesState(List<Instance> instancesToModify)
        {
            Result result = null;
            if (instancesToModify == null)
            {
                result = new Result(-2, null);
            }
            else
            {

                // Starts as success with an empty ResultSet that the loop fills; once any instance
                // fails the overall code stays ErrorWhileModifyingDB because nothing resets it.
                result = new Result(0, new List<ResultData>());
                instancesToModify.ForEach(
                    delegate(Instance instance)
                        {
                            try
                                {
                                    // Accepts a move only when the gap between original and new
                                    // date is strictly under MAX_INSTANCE_OFFSET hours; Math.Abs
                                    // makes moving earlier and later count the same, so 08:00
                                    // moved to 10:30 is a 2.5 hour gap either way, and a gap
                                    // exactly equal to the limit is rejected.
                                    if (TimeSpan.FromTicks(
                                        Math.Abs(instance.OriginalDate.Ticks - instance.ScheduledDate.Ticks)) <
                                        TimeSpan.FromHours(MAX_INSTANCE_OFFSET))
                                    {
                                        // The pattern id and original date identify which run to
                                        // change; the scheduled date and state are the new values.
                                        SetInstanceState(instance.PatternId, instance.OriginalDate,
                                                         instance.ScheduledDate, instance.InstanceState);
                                    }
                                    else
                                    {
                                        // Rejected moves are reported per pattern id with item
                                        // code -2, which separates them from the exception entries
                                        // below that carry ErrorWhileCreatingEasyData.
                                        result.ErrorCode = (int) ErrorCodes.ErrorWhileModifyingDB;
                                        result.ResultSet.Add(new ResultData(instance.PatternId.ToString(),
                                                                            ElementType.Scheduling,
                                                                            string.Format(
                                                                                "an instance can't be offset for a delay superior to {0} hours",
                                                                                MAX_INSTANCE_OFFSET),
                                                                            -2));
                                    }
                                }
                                catch (Exception e)
                                {
                                    // Exceptions from the state change are turned into a
                                    // per-instance entry with the exception message instead of
                                    // aborting the whole batch.
                                    result.ErrorCode = (int) ErrorCodes.ErrorWhileModifyingDB;
                                    result.ResultSet.Add(new ResultData(instance.PatternId.ToString(),
                                                                        ElementType.Scheduling,
                                                                        "error while trying to modify the instance state " +
                                                                        e.Message,
                                                                        (int)
                                                                        ErrorCodes.ErrorWhileCreatingEasyData));
                                }
                        });
            }
            return result;
        }

        /// <summary>
        /// Turns a trigger exception change into an Instance and passes it to InstanceChange
        /// subscribers.
        /// </summary>
        private void FireScheduledInstanceChanged(ChangeActionEvent changeActionEvent,
                                                  TriggerExceptionBO triggerExceptionBO)
        {
            // Nothing is built when there is no exception to describe or when no handler is
            // attached.
            if (triggerExceptionBO != null && InstanceChange != null)
            {
                Instance instance = null;
                switch (changeActionEvent)
                {
                    // A created exception reports the new date, the user date and the exception
                    // type as they were stored.
                    case ChangeActionEvent.Created:
                        instance = new Instance(triggerExceptionBO.TriggerId,
                                                triggerExceptionBO.ExceptionDateTime, triggerExceptionBO.UserDateTime,
                                                triggerExceptionBO.ExceptionType);
                        break;
                    // A deleted exception reports type None and uses the exception date for both
                    // dates, telling subscribers the run is back to a plain occurrence.
                    case ChangeActionEvent.Deleted:
                        instance = new Instance(triggerExceptionBO.TriggerId,
                                                triggerExceptionBO.ExceptionDateTime,
                                                triggerExceptionBO.ExceptionDateTime,
                                                TriggerExceptionType.None);
                        break;
                }
                // Any other action value leaves instance null, so no notification is sent for it.
                if (instance != null)
                {
                    InstanceChange(instance);
                }
            }
        }

        /// <summary>
        /// Collects schedule definitions for every request into one result, routing criteria-less
        /// requests to the all-definitions helper and the rest to the single-request overload.
        /// </summary>
        public SchedulationDefinitionsResult GetSchedulationDefinitions(
            List<GetSchedulationDefinitionRequest> requests)
        {
            // The lists and Result are created up front so that the merging below and the error
            // paths can append without null checks.
            var result = new SchedulationDefinitionsResult();
            result.SchedulationDefinitions = new List<SchedulationDefinition>();
            result.Result = new Result();
            result.Result.ResultSet = new List<ResultData>();
            if (requests != null)
            {
                requests.ForEach(
                    delegate(GetSchedulationDefinitionRequest request)
                    {
                        SchedulationDefinitionsResult localResult = null;
                        try
                        {
                            // A request with no criteria asks for every schedule of its object
                            // type.
                            if (request.Criterias == null || request.Criterias.Count == 0)
                            {
                                localResult = GetAllSchedulationDefinitions(request);
                            }
                            else
                            {
                                // Calls the overload that takes a single request, not this method
                                // again, since the argument type differs.
                                localResult = GetSchedulationDefinitions(request);
                            }
                        }
                        catch(Exception ex)
                        {
                            logger.Error("Error while trying to get schedulation definition",ex);
                            // A failing request is logged and recorded against its object type,
                            // and the loop continues with the next request.
                            result.Result.ErrorCode = (int)ErrorCodes.ErrorWhileModifyingDB;
                            result.Result.ResultSet.Add(new ResultData(request.ObjectType.ToString(),
                                                                ElementType.Scheduling,
                                                                "error while trying to get schedulation definition " +
                                                                ex.Message,
                                                                (int)
                                                                ErrorCodes.ErrorWhileCreatingEasyData));
                        }
                        // localResult stays null after an exception, so only successful lookups
                        // are merged.
                        if (localResult != null)
                        {
                            if (localResult.SchedulationDefinitions != null)
                            {
                                result.SchedulationDefinitions.AddRange(localResult.SchedulationDefinitions);
                            }
                            if (localResult.Result != null)
                            {
                                // Each merged result overwrites the overall code, so the final
                                // value is that of the last request that returned a Result; a
                                // later success can replace an earlier request's error code, while
                                // its ResultData entries remain in the set.
                                result.Result.ErrorCode = localResult.Result.ErrorCode;
                                if (localResult.Result.ResultSet != null)
                                {
                                    result.Result.ResultSet.AddRange(localResult.Result.ResultSet);
                                }
                            }
                        }
                    }
                );
            }
            else
            {
                logger.Error("GetSchedulationDefinitions the request is null");
                // A null request list is treated as a caller error rather than as an empty query.
                result.Result.ErrorCode = (int)ErrorCodes.InvalidArgument;
                result.Result.ResultSet.Add(new ResultData("GetSchedulationDefinitions",
                                                                ElementType.Scheduling,
                                                                "The request is null",
                                                                (int)
                                                                ErrorCodes.InvalidArgument));
            }
            return result;
        }

        /// <summary>
        /// Lists the schedules of one object type by joining stored scheduled actions with the
        /// stored triggers on trigger id; a null request returns an empty success.
        /// </summary>
        private SchedulationDefinitionsResult GetAllSchedulationDefinitions(GetSchedulationDefinitionRequest request)
        {
            var result = new SchedulationDefinitionsResult();
            result.SchedulationDefinitions = new List<SchedulationDefinition>();
            // Success by default, since this helper only adds definitions and never adds error
            // entries itself.
            result.Result = new Result((int)ErrorCodes.Success,new List<ResultData>());
            if (request != null)
            {
                //Get all triggers
                List<ScheduledTriggerBO> triggers =
                    DALAccessor.Instance.DataLayer.GetScheduledTriggers();
                // Triggers are loaded once above and searched per action, so each action costs a
                // linear scan of the trigger list.
                if (request.ObjectType == AutomationItemType.Sequence)
                {
                    //get all scheduled actions (all scheduled sequences)
                    List<SequenceTriggeredActionBO> actions =
                        DALAccessor.Instance.DataLayer.GetScheduledActions();
                    if (actions != null)
                    {
                        actions.ForEach(
                            delegate(SequenceTriggeredActionBO sequenceAction)
                                {
                                    //for each sequence action we find the trigger and add the schedule to the result
                                    if (sequenceAction.SequenceAction != null)
                                    {
                                        // Actions without a SequenceAction, or whose trigger id
                                        // matches no stored trigger, are skipped silently instead
                                        // of being reported.
                                        ScheduledTriggerBO trigger = triggers.Find(
                                            delegate(ScheduledTriggerBO t) { return t.Id == sequenceAction.TriggerId;});
                                        if (trigger != null)
                                        {
                                            result.SchedulationDefinitions.Add(new SchedulationDefinition(
                                                                                   sequenceAction.SequenceAction.
                                                                                       SequenceId,
                                                                                   AutomationItemType.Sequence,
                                                                                   sequenceAction.SequenceAction.Action,
                                                                                   trigger));
                                        }
                                    }
                                }
                            );
                    }
                }
                else
                {
                    //get all scheduled actions (all scheduled HS)
                    List<HouseStatusTriggeredActionBO> actions =
                        DALAccessor.Instance.DataLayer.GetScheduledHouseStatus();
                    // Every non-sequence type, house status included, takes this branch.
                    if (actions != null)
                    {
                        actions.ForEach(
                            delegate(HouseStatusTriggeredActionBO hsAction)
                                {
                                    //for each hs action we find the trigger and add the schedule to the result
                                    ScheduledTriggerBO trigger = triggers.Find(
                                        delegate(ScheduledTriggerBO t) { return t.Id == hsAction.TriggerId; });
                                    
                                    if (trigger != null)
                                    {
                                        // House status schedules carry no action of their own, so
                                        // SequenceAction.Execute is used as the action for each of
                                        // them.
                                        result.SchedulationDefinitions.Add(new SchedulationDefinition(
                                                                               hsAction.HouseStatus,
                                                                               AutomationItemType.HouseStatus,
                                                                               SequenceAction.Execute,
                                                                               trigger));
                                    }
                                }
                            );
                    }
                }
            }
            return result;
        }
        #endregion
    }

}
