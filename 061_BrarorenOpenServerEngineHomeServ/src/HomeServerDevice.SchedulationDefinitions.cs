/*
 * Handles the scheduling side of the home server device: reading, adding, updating and removing
 * schedule definitions, each tying a scheduled trigger to either a sequence (with a
 * SequenceAction) or a house status, plus a few sequence accessors. Reads collect the trigger ids
 * linked to one object and then load those triggers in a single batch. Writes go through
 * UpdateSchedulationDefinitions, which sends each operation to an Add, Update or Remove helper and
 * merges their results. Change notifications for triggers, scheduled actions and scheduled house
 * statuses are rebuilt into SchedulationDefinition objects and raised through
 * SchedulationDefinitionChanged. Storage goes through DALAccessor.Instance.DataLayer. Scheduling
 * errors are logged and reported in Result.ErrorCode and ResultSet, while the sequence methods log
 * and rethrow.
 */
using Braroren.Framework.IO.Compression;

using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.ExceptionManagement.Enumerations;
using ErrorCodes = Braroren.Open.Common.ExceptionManagement.Enumerations.ErrorManager.ErrorCodes;
using Braroren.Open.Server.Controllers.AbstractDeviceController;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Controllers.SerialPortController;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;
using Braroren.Open.Server.Devices.AbstractDevices.AServicesInterfaces;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Timers;
using log4net;
using System.Xml.Linq;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Framework.NetUtils.IPCameraUtils;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using System.Security.Cryptography;
using Braroren.Framework.System;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.HomeServer
{
    public partial class HomeServerDevice : ASubscriber, IHomeServerDevice
    {
        #region IScheduler
        /// <summary>
        /// Runs every entry of request.Criterias in order and appends into one shared result, so
        /// several "Id" criteria give one combined list. The result starts with error code 0 and
        /// empty lists, so a request with no criteria returns an empty list with code 0. An unknown
        /// key sets IncorrectComand but does not stop later criteria from being processed.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionsResult GetSchedulationDefinitions(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.GetSchedulationDefinitionRequest request)
        {
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionsResult result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionsResult();
            result.SchedulationDefinitions = new List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition>();
            result.Result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Result(0, new List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData>());

            request.Criterias.ForEach(
                (criteria)
                =>
                {                    
                    switch (criteria.Key) 
                    {
                        // The value is parsed as a single integer object id, and
                        // request.ObjectType decides whether it is read as a sequence id or a
                        // house status.
                        case "Id": //The Criterium is sequenceId AND RoomId
                            #region Id
                            // -1 marks a failed parse, and the objectId >= 0 check below then
                            // skips the lookup. A value that parses to a negative number, such as
                            // "-5", is skipped in the same way but adds no error entry.
                            int objectId = -1;

                            // Int32.Parse throws on null, non-numeric or out-of-range text such as
                            // "abc" or "99999999999". The catch records IncorrectObjectIdType and
                            // leaves objectId at -1.
                            try
                            {
                                objectId = Int32.Parse(criteria.Value);
                            }
                            catch (Exception ex)
                            {
                                HomeServerDevice.logger.Error("Error while trying to parse object id = " + criteria.Value, ex);              
                            
                                result.Result.ErrorCode = (int)ErrorCodes.IncorrectObjectIdType;
                                result.Result.ResultSet.Add(new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData(criteria.Value, ElementType.None,
                                            "Error while trying to parse object id = " + criteria.Value + " ex : " + ex.Message,
                                            (int)ErrorCodes.IncorrectObjectIdType));
                            }

                            if (objectId >= 0) //Parse OK
                            {
                                AutomationItemType requestedType = request.ObjectType;
                                // Maps each trigger Guid to the action that will be reported with
                                // it. Dictionary.Add throws on a duplicate trigger id, and that
                                // exception is not caught inside this lambda, so it leaves the
                                // method.
                                Dictionary<Guid, SequenceAction> triggerIds = new Dictionary<Guid,SequenceAction>();
                                //Get all schedulations for the HS or all schedulations for the Sequence
                                if (requestedType == AutomationItemType.Sequence)
                                {
                                    // Each scheduled action of the sequence adds its TriggerId
                                    // together with its own action.
                                    List<SequenceTriggeredActionBO> scheduledActions = DALAccessor.Instance.DataLayer.GetScheduledActions(objectId);
                                    scheduledActions.ForEach(
                                        (act) =>
                                        {
                                            triggerIds.Add(act.TriggerId, act.SequenceAction.Action); 
                                        }
                                    );
                                }
                                else
                                {
                                    // Every ObjectType other than Sequence, including None, is
                                    // looked up as a house status.
                                    List<HouseStatusTriggeredActionBO> scheduledHS = DALAccessor.Instance.DataLayer.GetScheduledHouseStatus(objectId);
                                    scheduledHS.ForEach(
                                        (act) =>
                                        {
                                            // House status links carry no action of their own, so
                                            // ON is stored as a fixed value and reported with
                                            // them.
                                            triggerIds.Add(act.TriggerId, SequenceAction.ON); 
                                        }
                                    );
                                }

                                // Skips the DAL query when nothing is scheduled for the object,
                                // which leaves the list empty.
                                if (triggerIds.Count > 0)
                                {
                                    // All triggers are fetched in one batch call and then matched
                                    // back to their ids one by one with Find.
                                    List<ScheduledTriggerBO> triggers = DALAccessor.Instance.DataLayer.GetScheduledTriggers(new List<Guid>(triggerIds.Keys));
                                    foreach (KeyValuePair<Guid, SequenceAction> triggerId in triggerIds)
                                    {
                                        ScheduledTriggerBO trigger = triggers.Find(t => t.Id == triggerId.Key);
                                        // An id that has no stored trigger is dropped without an
                                        // error entry. Output order follows the dictionary's
                                        // enumeration, not the order the DAL returned.
                                        if (trigger != null)
                                        {
                                            result.SchedulationDefinitions.Add(
                                                new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition(
                                                    objectId,
                                                    requestedType,
                                                    triggerId.Value, 
                                                    trigger
                                                    ));
                                        }
                                    }
                                }
                            }                            
                            #endregion 
                            break;
                        default :
                            // An unknown criterion key is reported with its name in the message,
                            // and the loop continues with the next criterion.
                            result.Result.ErrorCode = (int)ErrorCodes.IncorrectComand;
                            result.Result.ResultSet.Add(new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData("GetSchedulationDefinition invalid criterion", ElementType.None,
                                                String.Format("Criteria = {0} is invalid", criteria.Key),
                                                (int)ErrorCodes.IncorrectComand));
                            break;                            
                    }
            });

            return result;
        }

        /// <summary>
        /// Processes the operations in list order, and a failing operation does not stop the ones
        /// after it. Definitions returned by each helper are collected into one list. For failures,
        /// the error code of the last failing operation is kept, while the ResultSet entries of
        /// every failing operation are added up. For example, if operations 1 and 3 of three fail,
        /// both sets of entries appear and the code comes from operation 3.
        /// </summary>
        public Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation> requests)
        {
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult();
            result.SchedulationDefinitions = new List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation>();
            result.Result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Result();
            result.Result.ResultSet = new List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData>();

            if (requests != null)
            {
                requests.ForEach(
                    (request) =>
                    {
                        Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult requestResult = null;
                        // An Operation value other than Add, Update or Remove leaves requestResult
                        // null and is skipped without any error entry.
                        switch (request.Operation)
                        {
                            case ChangeActionEvent.Add:
                                requestResult = AddSchedulationDefinition(request);
                                break;
                            case ChangeActionEvent.Update:
                                requestResult = UpdateSchedulationDefinition(request);
                                break;
                            case ChangeActionEvent.Remove:
                                requestResult = RemoveSchedulationDefinition(request);
                                break;                            
                        }

                        if (requestResult != null)
                        {
                            // Only AddSchedulationDefinition fills SchedulationDefinitions, and
                            // the Update and Remove results leave it null, so this null check is
                            // needed before AddRange.
                            if (requestResult.SchedulationDefinitions != null)
                            {
                                result.SchedulationDefinitions.AddRange(requestResult.SchedulationDefinitions);
                            }
                            // A helper result whose code equals SuccessCode adds nothing to
                            // ResultSet or ErrorCode.
                            if (requestResult.Result != null
                                && requestResult.Result.ErrorCode != (int)ErrorCodes.SuccessCode)
                            {
                                result.Result.ErrorCode = requestResult.Result.ErrorCode;
                                result.Result.ResultSet.AddRange(requestResult.Result.ResultSet);
                            }
                        }
                    }
                );
            }
            else
            {                            
                // A null list is reported as IncorrectOperation, while an empty list returns an
                // empty definition list.
                HomeServerDevice.logger.Error("UpdateSchedulationDefinitions, The request is null");

                result.Result.ErrorCode = (int)ErrorCodes.IncorrectOperation;
                result.Result.ResultSet.Add(new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData("UpdateSchedulationDefinitions", ElementType.None,
                            "The request is null",
                            (int)ErrorCodes.IncorrectOperation));
            }

            return result;
        }

        /// <summary>
        /// Deletes only the trigger, selected by Definition.Trigger.Id. The definition's object id,
        /// type and action are not used. A request lacking Definition or Trigger does nothing and
        /// returns error code 0.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult RemoveSchedulationDefinition(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation request)
        {
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult();
            result.Result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Result(0, new List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData>());
            
            if (request != null && request.Definition != null && request.Definition.Trigger != null)
            {
                try
                {
                    // The DAL removal takes a list, so the single id is wrapped in a one-element
                    // list.
                    DALAccessor.Instance.DataLayer.RemoveScheduledTriggers(new List<Guid>() { request.Definition.Trigger.Id });
                }
                catch (Exception ex)
                {
                    HomeServerDevice.logger.Error("RemoveSchedulationDefinition: Failed to remove scheduled trigger", ex);

                    result.Result.ErrorCode = (int)ErrorCodes.DBWriteFailed;
                    result.Result.ResultSet.Add(new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData("RemoveSchedulationDefinition", ElementType.None,
                                "Failed to remove scheduled trigger, ex: " + ex.Message,
                                (int)ErrorCodes.DBWriteFailed));
                }                
            }

            return result;
        }

        /// <summary>
        /// Writes the whole trigger object through SetScheduledTrigger. The definition's object id,
        /// type and action are not stored by this method. A request lacking Definition or Trigger
        /// does nothing and returns error code 0.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult UpdateSchedulationDefinition(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation request)
        {
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult();
            result.Result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Result(0, new List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData>());

            if (request != null && request.Definition != null && request.Definition.Trigger != null)
            {
                try
                {
                    DALAccessor.Instance.DataLayer.SetScheduledTrigger(request.Definition.Trigger);
                }
                catch (Exception ex)
                {
                    HomeServerDevice.logger.Error("UpdateSchedulationDefinition: Failed to update scheduled trigger", ex);
                    
                    result.Result.ErrorCode = (int)ErrorCodes.DBWriteFailed;
                    result.Result.ResultSet.Add(new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData("UpdateSchedulationDefinition", ElementType.None,
                                "Failed to update scheduled trigger ex: " + ex.Message,
                                (int)ErrorCodes.DBWriteFailed));
                    // Returns the same result the method would return by falling through, now
                    // carrying the DBWriteFailed entry.
                    return result;
                }                
            }

            return result;
        }

        /// <summary>
        /// Works in two steps: first it creates a new trigger from the request's trigger fields,
        /// then it links that stored trigger to a sequence or a house status. The request trigger's
        /// Id is not passed to the DAL, and the link uses the Id of the trigger the DAL returns. If
        /// the link step fails, the trigger created in step one is not removed here.
        /// </summary>
        private Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult AddSchedulationDefinition(Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation request)
        {
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.UpdateSchedulationDefinitionsResult();
            result.SchedulationDefinitions = new List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation>();
            result.Result = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.Result(0, new List<Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData>());

            if (request != null && request.Definition != null && request.Definition.Trigger != null)
            {
                ScheduledTriggerBO trigger = null;
                try
                {
                    // Every scheduling field is passed separately, so a field added to
                    // ScheduledTriggerBO is not stored unless it is added to this call as well.
                    trigger = DALAccessor.Instance.DataLayer.AddScheduledTrigger(
                                request.Definition.Trigger.BeginDate,
                                request.Definition.Trigger.EndDate,
                                request.Definition.Trigger.EphemerideMode,
                                request.Definition.Trigger.Recursivity,
                                request.Definition.Trigger.Step,
                                request.Definition.Trigger.RankDay,
                                request.Definition.Trigger.Interval,
                                request.Definition.Trigger.NumberOfExecutions,
                                request.Definition.Trigger.DatePart,
                                request.Definition.Trigger.DaysOfWeek,
                                request.Definition.Trigger.HourOffset,
                                request.Definition.Trigger.MinuteOffset,
                                request.Definition.Trigger.Target
                            );
                }
                catch (Exception ex)
                {
                    HomeServerDevice.logger.Error("AddSchedulationDefinition: Failed to add scheduled trigger", ex);
                    
                    result.Result.ErrorCode = (int)ErrorCodes.DBWriteFailed;
                    result.Result.ResultSet.Add(new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData("AddSchedulationDefinition", ElementType.None,
                                "Failed to add scheduled trigger ex: " + ex.Message,
                                (int)ErrorCodes.DBWriteFailed));
                }                
                
                // trigger stays null when the first step threw, so no link is attempted and only
                // the DBWriteFailed entry is returned.
                if(trigger != null)
                {
                    // Any Type other than Sequence is linked and reported as HouseStatus. For
                    // example, a request with Type None comes back as a HouseStatus definition.
                    if (request.Definition.Type == AutomationItemType.Sequence)
                    {
                        try
                        {
                            // Links the new trigger id to the sequence id with the requested
                            // action.
                            DALAccessor.Instance.DataLayer.AddScheduledAction(
                                trigger.Id,
                                request.Definition.Id, //Sequencie ID
                                request.Definition.Action
                            );

                            // The output entry is added only after the link succeeds. It carries
                            // the DAL-returned trigger, so the caller receives the stored trigger
                            // with its Id.
                            result.SchedulationDefinitions.Add(
                                new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation(
                                    ChangeActionEvent.Add,
                                    new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition(
                                        request.Definition.Id,
                                        AutomationItemType.Sequence,
                                        request.Definition.Action,
                                        trigger
                                    )
                                )
                            );
                        }
                        catch (Exception ex)
                        {
                            HomeServerDevice.logger.Error("AddSchedulationDefinition: Failed to add scheduled sequence action", ex);
                            
                            result.Result.ErrorCode = (int)ErrorCodes.DBWriteFailed;
                            result.Result.ResultSet.Add(new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData("AddSchedulationDefinition", ElementType.None,
                                        "Failed to add scheduled sequence action ex: " + ex.Message,
                                        (int)ErrorCodes.DBWriteFailed));
                        }
                    }
                    else
                    {
                        try
                        {
                            // The house status link takes no action argument, so the requested
                            // Action is ignored and ON is reported instead.
                            DALAccessor.Instance.DataLayer.AddScheduledHouseStatus(trigger.Id, request.Definition.Id);

                            result.SchedulationDefinitions.Add(
                                new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinitionOperation(
                                    ChangeActionEvent.Add,
                                    new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition(
                                        request.Definition.Id,
                                        AutomationItemType.HouseStatus,
                                        SequenceAction.ON,
                                        trigger
                                    )
                                )
                            );
                        }
                        catch (Exception ex)
                        {
                            HomeServerDevice.logger.Error("AddSchedulationDefinition: Failed to add scheduled HS action", ex);
                            
                            result.Result.ErrorCode = (int)ErrorCodes.DBWriteFailed;
                            result.Result.ResultSet.Add(new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.ResultData("AddSchedulationDefinition", ElementType.None,
                                        "Failed to add scheduled HS action ex: " + ex.Message,
                                        (int)ErrorCodes.DBWriteFailed));
                        }
                    }                    
                }
            }

            return result;
        }

        /// <summary>
        /// Explicit accessors over the SchedulationDefinitionChange delegate.
        /// MethodImplOptions.Synchronized on instance accessors locks the instance, so concurrent
        /// subscribe and unsubscribe calls run one at a time.
        /// </summary>
        public event Action<ChangeActionEvent, Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition> SchedulationDefinitionChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                SchedulationDefinitionChange += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                SchedulationDefinitionChange -= value;
            }
        }

        /// <summary>
        /// Does nothing when there are no handlers or when source is null. Handlers run
        /// synchronously on the calling thread, so an exception thrown by a handler reaches the
        /// caller.
        /// </summary>
        private void FireSchedulationDefinitionChangedEvent(ChangeActionEvent sourceEvent,
                                    Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition source)
        {
            if (SchedulationDefinitionChange != null && source != null)
            {
                SchedulationDefinitionChange(sourceEvent, source);
            }
        }
        #endregion

        #region TriggerId2SchedulationDefinition
        /// <summary>
        /// Handles only Update of a trigger. It finds which object owns the trigger by first
        /// looking for a scheduled sequence action and then for a scheduled house status. It
        /// rebuilds the definition from that link and the changed trigger.
        /// </summary>
        private void OnScheduledTriggerChanged(ChangeActionEvent sourceEvent, ScheduledTriggerBO source)
        {
            if (sourceEvent == ChangeActionEvent.Update && source != null) //Do not report add or delete, it is an unused trigger without any tie
            {
                try
                {
                    int objectId = -1;
                    AutomationItemType objectType = AutomationItemType.None;
                    SequenceAction objectAction = SequenceAction.ON;
                    
                    SequenceTriggeredActionBO scheduledAction = DALAccessor.Instance.DataLayer.GetScheduledAction(source.Id);
                    if(scheduledAction != null)
                    {
                        // A sequence link takes precedence, and the house status lookup runs only
                        // when no sequence action owns the trigger.
                        objectId = scheduledAction.SequenceAction.SequenceId;
                        objectType = AutomationItemType.Sequence;
                        objectAction = scheduledAction.SequenceAction.Action;
                    }
                    else
                    {
                        HouseStatusTriggeredActionBO scheduledHS = DALAccessor.Instance.DataLayer.GetScheduledHouseStatus(source.Id);
                        if(scheduledHS != null)
                        {
                            objectId = scheduledHS.HouseStatus;
                            objectType = AutomationItemType.HouseStatus;
                            objectAction = SequenceAction.ON;
                        }
                    }                        

                    // objectId stays -1 when neither lookup found a link, so an updated trigger
                    // that is not tied to anything raises no event.
                    if(objectId > -1)
                    {
                        Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition def = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition(
                        objectId, objectType, objectAction, source);

                        FireSchedulationDefinitionChangedEvent(sourceEvent, def);
                    }
                }
                catch (Exception ex)
                {
                    // Failures from the DAL lookups or from event handlers are logged and not
                    // rethrown, so they do not reach whoever reported the trigger change.
                    logger.Error("An error occured during OnScheduledTriggerChanged: ", ex);
                }
            }
        }

        /// <summary>
        /// Forwards only Add and Remove of a house status link. Any other event value for the link
        /// itself is ignored.
        /// </summary>
        private void OnScheduledHouseStatusChanged(ChangeActionEvent sourceEvent, HouseStatusTriggeredActionBO source)
        {
            if (source != null)
            {
                if (sourceEvent == ChangeActionEvent.Add
                    || sourceEvent == ChangeActionEvent.Remove) //Add or Delete or Archived
                {
                    // The house status value is used as the object id, and ON is used as the
                    // action, matching how house statuses are reported when definitions are read.
                    FireAddRemoveSchedulationDefinitionChangeEvent(source.HouseStatus, AutomationItemType.HouseStatus, SequenceAction.ON, sourceEvent, source.TriggerId);
                }
            }
        }

        private void OnScheduledActionChanged(ChangeActionEvent sourceEvent, SequenceTriggeredActionBO source)
        {
            // Also requires SequenceAction to be present, because the sequence id and the action
            // are both read from it.
            if (source != null && source.SequenceAction != null)
            {
                if (sourceEvent == ChangeActionEvent.Add
                    || sourceEvent == ChangeActionEvent.Remove) //Add or Delete or Archived
                {
                    FireAddRemoveSchedulationDefinitionChangeEvent(source.SequenceAction.SequenceId, AutomationItemType.Sequence, source.SequenceAction.Action, sourceEvent, source.TriggerId);
                }
            }
        }

        /// <summary>
        /// Builds a definition by loading the trigger and raises the event only when exactly one
        /// trigger comes back. A negative object id or an empty Guid is ignored. If the fetch
        /// returns no trigger, for example because it is already deleted by the time a Remove is
        /// handled, no event is raised.
        /// </summary>
        private void FireAddRemoveSchedulationDefinitionChangeEvent(int objectId, AutomationItemType type, SequenceAction action, ChangeActionEvent operation, Guid triggerId)
        {
            if (objectId >= 0 && triggerId != Guid.Empty)
            {
                try
                {
                    List<ScheduledTriggerBO> triggers = DALAccessor.Instance.DataLayer.GetScheduledTriggers(new List<Guid>() { triggerId });
                    if (triggers != null && triggers.Count == 1)
                    {
                        Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition def = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.SchedulationDefinition(objectId, type, action, triggers[0]);
                        FireSchedulationDefinitionChangedEvent(operation, def);
                    }
                }
                catch (Exception ex)
                {
                    // Logs the object id, type and trigger id so a failed notification can be
                    // traced, and does not rethrow.
                    logger.Error("An error occured while trying to fire an add/remove schedulation event, objectId = " + objectId + " type = " + type + " triggerId = " + triggerId, ex);
                }
            }
        }
        #endregion

        #region sequences

        /// <summary>
        /// Refuses the add when the stored sequence count is already at or above
        /// MAX_NUMBER_OF_SEQUENCES. For example, with a limit of 100 and 100 stored sequences,
        /// DALExceptionMaxElementReached is thrown. The count and the insert are two separate DAL
        /// calls. Every exception, including the limit one, is logged to loggerSequence and
        /// rethrown to the caller.
        /// </summary>
        public SequenceBO AddSequence(string name, string icon, string description, bool visible, bool enable,
                    string srml, string seml, List<int> groupID, SequenceMode sequenceMode, int publicationScope)
        {
            SequenceBO sequence = new SequenceBO();
            try
            {
                if (DALAccessor.Instance.DataLayer.GetNumberOfSequences() >= HomeServerDevice.MAX_NUMBER_OF_SEQUENCES)
                {
                    throw new DALExceptionMaxElementReached("MAX_NUMBER_OF_SEQUENCES " + HomeServerDevice.MAX_NUMBER_OF_SEQUENCES);
                }
                
                // On success the DAL's returned sequence replaces the placeholder instance created
                // above.
                sequence = DALAccessor.Instance.DataLayer.AddSequence(name, icon, description, visible, enable, srml, seml, groupID,sequenceMode, publicationScope);
            }
            catch (Exception ex)
            {
                HomeServerDevice.loggerSequence.Error("SequenceManager AddSequence", ex);
                throw ex;
            }
            return sequence;
        }

        /// <summary>
        /// Wraps the root element of the sequence device-actions XML document in a
        /// DeviceActionsData. Failures are logged and rethrown.
        /// </summary>
        public Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DeviceActionsData GetDeviceActions()
        {
            Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DeviceActionsData data = new Braroren.Open.Server.Devices.AbstractDevices.ADataContract.DeviceActionsData();
            try
            {
                // DocumentElement is the root XmlElement of the loaded document, and it is what is
                // handed to the caller.
                data.DeviceActions = XmlDeviceSerializer.GetXmlSequenceDeviceActions().DocumentElement;
            }
            catch (Exception ex)
            {
                HomeServerDevice.loggerSequence.Error("SequenceManager GetDeviceActions", ex);
                throw ex;
            }
            return data;
        }

        /// <summary>
        /// Returns exactly what GetSequenceByID gives for the id, because the placeholder instance
        /// is always overwritten before it is returned. Exceptions are logged and rethrown.
        /// </summary>
        public SequenceBO GetSequence(int sequenceID)
        {
            SequenceBO sequence = new SequenceBO();
            try
            {
                sequence = DALAccessor.Instance.DataLayer.GetSequenceByID(sequenceID);
            }
            catch (Exception ex)
            {
                HomeServerDevice.loggerSequence.Error("SequenceManager GetSequence", ex);
                throw ex;
            }
            return sequence;
        }

        /// <summary>
        /// Returns the DAL's list as it is, replacing the empty placeholder list. Exceptions are
        /// logged and rethrown, so a caller never receives the placeholder on failure.
        /// </summary>
        public List<SequenceBO> GetSequences()
        {
            List<SequenceBO> sequenceList = new List<SequenceBO>();
            try
            {
                sequenceList = DALAccessor.Instance.DataLayer.GetSequences();
            }
            catch (Exception ex)
            {
                HomeServerDevice.loggerSequence.Error("SequenceManager GetSequences", ex);
                throw ex;
            }
            return sequenceList;
        }

        #endregion
    }
}
