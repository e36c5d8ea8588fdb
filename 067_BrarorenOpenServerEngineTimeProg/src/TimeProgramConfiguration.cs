/*
 * Connects the time-program engine to its callers in two directions: it passes data-layer change
 * notifications on as business-object events, and it serves query, update and action requests
 * against the engine. The constructor subscribes one handler to each of nine CRUD ItemChanged
 * events. Each handler turns the changed rows into ITimeProgramBO items, often by re-reading them
 * through the engine and dropping those owned by programs not in Automatic recording mode, then
 * raises TimeProgramItemsChanged. Clean removes the same handlers; until it runs, the data-layer
 * singleton keeps calling this instance. GetTimeProgramItems picks a get-all or a criteria path
 * for each request, UpdateTimeProgramItems runs deletes, then adds, then updates, and SendActions
 * only understands "Run" on steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Server.Engine.TimeProgramEngine.Tools;
using log4net;

namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    #region TimeProgramConfiguration CLASS

    /// <summary>
    /// Time program configuration (calendar, programs, steps, week models, exceptions)
    /// </summary>
    internal class TimeProgramConfiguration : ITimeProgramConfiguration
    {
        #region LOGGER
        /// <summary>
        /// Logger for class TimeProgramConfiguration
        /// </summary>
        private static readonly ILog LOGGER = LogManager.GetLogger("Server.Core.TimeProgramEngine");
        #endregion

        #region INTERNAL Variables

        /// <summary>
        /// refence on the time program engine
        /// </summary>
        private readonly TimeProgramEngine m_Engine;

        /// <summary>
        /// Shared by every instance and used only by TryGetCriteria, which turns a criterion's
        /// string value into the type the caller asks for: int for Id, bool for IncludeData,
        /// DateTime for BeginDate and EndDate, string for Target and TimeProgramType for Type.
        /// </summary>
        private static readonly InvariantCultureStringSerializer SERIALIZER = new InvariantCultureStringSerializer();

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// TimeProgramConfiguration constructor
        /// </summary>
        /// <param name="engine">the time program engine</param>
        public TimeProgramConfiguration(TimeProgramEngine engine)
        {
            // instantiation
            m_Engine = engine;

            // register callback
            DALAccessor.Instance.DataLayer.ProgramCalendarCRUD.ItemChanged += OnProgramCalendarChanged;
            // Each table has its own typed handler because every CRUD event passes its own kind of
            // data-object list, and all of them end in FireTimeProgramItemsChangedEvent. These
            // subscriptions on the DAL singleton keep this instance reachable until Clean takes
            // them off again.
            DALAccessor.Instance.DataLayer.TimeProgramCRUD.ItemChanged += OnTimeProgramChanged;
            DALAccessor.Instance.DataLayer.StepActionCRUD.ItemChanged += OnStepActionChanged;
            DALAccessor.Instance.DataLayer.StepCRUD.ItemChanged += OnStepChanged;
            DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.ItemChanged += OnProgramExceptionChanged;
            DALAccessor.Instance.DataLayer.WeekHistoryCRUD.ItemChanged += OnWeekHistoryChanged;
            DALAccessor.Instance.DataLayer.WeekModelCRUD.ItemChanged += OnWeekModelChanged;
            DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.ItemChanged += OnWeekModelProgramChanged;
            DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.ItemChanged += OnHouseStatusProgramChanged;
        }

        #endregion

        #region ITimeProgramConfiguration Members

        /// <summary>
        /// Frees all resources
        /// </summary>
        /// <exception cref="System.Exception">On any error during cleaning operation.</exception>
        public void Clean()
        {
            // ReSharper disable DelegateSubtraction
            DALAccessor.Instance.DataLayer.ProgramCalendarCRUD.ItemChanged -= OnProgramCalendarChanged;
            // The removals must match the subscriptions in the constructor one for one. A handler
            // that is added there but left out here goes on receiving DAL changes and raising
            // TimeProgramItemsChanged after Clean.
            DALAccessor.Instance.DataLayer.TimeProgramCRUD.ItemChanged -= OnTimeProgramChanged;
            DALAccessor.Instance.DataLayer.StepActionCRUD.ItemChanged -= OnStepActionChanged;
            DALAccessor.Instance.DataLayer.StepCRUD.ItemChanged -= OnStepChanged;
            DALAccessor.Instance.DataLayer.ProgramExceptionCRUD.ItemChanged -= OnProgramExceptionChanged;
            DALAccessor.Instance.DataLayer.WeekHistoryCRUD.ItemChanged -= OnWeekHistoryChanged;
            DALAccessor.Instance.DataLayer.WeekModelCRUD.ItemChanged -= OnWeekModelChanged;
            DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.ItemChanged -= OnWeekModelProgramChanged;
            DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.ItemChanged -= OnHouseStatusProgramChanged;
            // ReSharper restore DelegateSubtraction
        }

        /// <summary>
        /// event fired when time program items changed
        /// </summary>
        public event Action<ChangeActionEvent, List<ITimeProgramBO>> TimeProgramItemsChanged;

        /// <summary>
        /// The callback called after the DAL notified a changed on ProgramCalendarDO table
        /// </summary>
        /// <param name="action">the action occurring on DAL object</param>
        /// <param name="items">set of DAL objects impacted</param>
        private void OnProgramCalendarChanged(ChangeActionEvent action, List<ProgramCalendarDO> items)
        {
            // Only Update notifications on the calendar table are passed on, and Add and Delete
            // are dropped. The changed rows are converted directly by ObjectConverter rather than
            // read back through the engine.
            if (action == ChangeActionEvent.Update)
            {
                List<ITimeProgramBO> timeProgramItems = ObjectConverter.ConvertFromListProgramCalendarDO(items).ConvertAll(item => (ITimeProgramBO)item);
                FireTimeProgramItemsChangedEvent(action, timeProgramItems);
            }
        }

        /// <summary>
        /// The callback called after the DAL notified a changed on TimeProgramDO table
        /// </summary>
        /// <param name="action">the action occurring on DAL object</param>
        /// <param name="items">set of DAL objects impacted</param>
        private void OnTimeProgramChanged(ChangeActionEvent action, List<TimeProgramDO> items)
        {
            //keep programs with automatic recording mode only
            var filteredPrograms = m_Engine.GetTimeProgramsByIds(items.ConvertAll(dataObject => dataObject.Id)).Where(item => item.RecordingMode == RecordingMode.Automatic).ToList();
            // The programs are fetched from the engine by the changed ids instead of being
            // converted from the rows, and only those whose RecordingMode is Automatic are kept.
            // The event is raised even when nothing passes the filter, so subscribers can receive
            // an empty list.
            var timeProgramItems = filteredPrograms.ConvertAll(item => (ITimeProgramBO)item);
            FireTimeProgramItemsChangedEvent(action, timeProgramItems);
        }

        /// <summary>
        /// The callback called after the DAL notified a changed on StepDO table
        /// </summary>
        /// <param name="action">the action occurring on DAL object</param>
        /// <param name="items">set of DAL objects impacted</param>
        private void OnStepChanged(ChangeActionEvent action, List<StepDO> items)
        {
            //get programs with manual recording mode
            var filteredPrograms = m_Engine.GetTimeProgramsByUnRecordingMode(RecordingMode.Automatic);

            //get all steps which are in manual programs
            List<StepDO> stepToDelete = new List<StepDO>();
            // Marks each changed step that belongs to a program not in Automatic mode. The break
            // ends the inner search at the first match, so a step is marked once. Example: step A
            // is in program 1 and step B is in program 2, and program 2 is the only non-automatic
            // program. This gives stepToDelete = [B], so only A is looked up and reported.
            foreach (var item in items)
            {
                foreach (var unrecordedProgram in filteredPrograms)
                {
                    if (item.TimeProgramId == unrecordedProgram.Id)
                    {
                        stepToDelete.Add(item);
                        break;
                    }
                }
            }
            //get all steps which aren't in manual recording mode programs
            var steps = m_Engine.GetStepsByIds(items.Where(item => !stepToDelete.Contains(item)).ToList().ConvertAll(dataObject => dataObject.Id));
            // The Contains filter matches because stepToDelete holds the same StepDO instances
            // that were taken from items. The remaining steps are re-read from the engine by id,
            // so the event carries engine step objects and not the rows.
            var timeProgramItems = steps.ConvertAll(item => (ITimeProgramBO)item);
            FireTimeProgramItemsChangedEvent(action, timeProgramItems);
        }

        /// <summary>
        /// The callback called after the DAL notified a changed on StepActionDO table
        /// </summary>
        /// <param name="action">the action occurring on DAL object</param>
        /// <param name="items">set of DAL objects impacted</param>
        private void OnStepActionChanged(ChangeActionEvent action, List<StepActionDO> items)
        {
            //get the steps of the changed step actions
            var recordedSteps = (from item in items
                                 group item by item.StepId into stepActionsGroup
                                 where stepActionsGroup.Any()
                                 select stepActionsGroup.Key).ToList();
            //get programs with manual recording mode
            var filteredPrograms = m_Engine.GetTimeProgramsByUnRecordingMode((RecordingMode.Automatic));
            //retrieve steps contained into unrecorded time programs
            List<int> stepToDelete = new List<int>();
            // Grouping by StepId leaves each affected step id once, however many of its actions
            // changed. Example: actions on steps 4, 4 and 7 give [4, 7]. If a non-automatic
            // program lists 7 in its StepIds, 7 is marked, and the event is raised for step 4
            // only.
            foreach (var recordedStep in recordedSteps)
            {
                foreach (var unrecordedProgram in filteredPrograms)
                {
                    if (unrecordedProgram.StepIds.Contains(recordedStep))
                    {
                        stepToDelete.Add(recordedStep);
                        break;
                    }
                }
            }

            //remove steps of manual recording mode programs
            foreach (var id in stepToDelete)
            {
                // The ids in recordedSteps are distinct because of the grouping, so removing the
                // first occurrence takes each marked id out completely.
                recordedSteps.Remove(id);
            }

            var timeProgramItems = m_Engine.GetStepsByIds(recordedSteps).ConvertAll(item => (ITimeProgramBO)item);
            // The DAL action is replaced by Update here. The payload is the parent steps re-read
            // from the engine, not the step actions that were added, changed or removed.
            FireTimeProgramItemsChangedEvent(ChangeActionEvent.Update, timeProgramItems);

        }

        /// <summary>
        /// The callback called after the DAL notified a changed on HouseStatusProgramDO table
        /// </summary>
        /// <param name="action">the action occurring on DAL object</param>
        /// <param name="items">set of DAL objects impacted</param>
        private void OnHouseStatusProgramChanged(ChangeActionEvent action, List<HouseStatusProgramDO> items)
        {
            // Several link rows can point at one house status, so the ids are made distinct before
            // the lookup: rows for statuses 3, 3 and 5 give one lookup for [3, 5]. The statuses
            // are read without their data and cast as returned, without the HouseStatusProgramsBO
            // wrapping that GetAllTimeProgramItems applies.
            var listIds = items.Select(dataObject => dataObject.HouseStatusId).Distinct().ToList();
            // ReSharper disable once ImplicitlyCapturedClosure
            var houseStatus = m_Engine.GetHouseStatusesByIds(listIds, false);
            var periodics = houseStatus.ConvertAll((item) => (ITimeProgramBO)item);
            FireTimeProgramItemsChangedEvent(action, periodics);
        }

        /// <summary>
        /// The callback called after the DAL notified a changed on WeekModelProgramDO table
        /// </summary>
        /// <param name="action">the action occurring on DAL object</param>
        /// <param name="items">set of DAL objects impacted</param>
        private void OnWeekModelProgramChanged(ChangeActionEvent action, List<WeekModelProgramDO> items)
        {
            // A change on a link between a week model and a program is reported as an Update of
            // each distinct parent week model. The week model is read without data and wrapped in
            // WeekModelBO, and the DAL action itself is not forwarded.
            var listIds = items.Select(item => item.WeekModelId).Distinct().ToList();
            var weekModels = m_Engine.GetWeekModelsByIds(listIds, false);
            var periodics = weekModels.ConvertAll((item) => (ITimeProgramBO)new WeekModelBO(item));
            FireTimeProgramItemsChangedEvent(ChangeActionEvent.Update, periodics);

        }

        /// <summary>
        /// The callback called after the DAL notified a changed on WeekModelDO table
        /// </summary>
        /// <param name="action">the action occurring on DAL object</param>
        /// <param name="items">set of DAL objects impacted</param>
        private void OnWeekModelChanged(ChangeActionEvent action, List<WeekModelDO> items)
        {
            // ReSharper disable once ImplicitlyCapturedClosure
            var weekModels = m_Engine.GetWeekModelsByIds(items.ConvertAll(item => item.Id), false);
            // Uses the same wrapping as for week-model links, but here the DAL action is forwarded
            // unchanged.
            var periodics = weekModels.ConvertAll((item) => (ITimeProgramBO)new WeekModelBO(item));
            FireTimeProgramItemsChangedEvent(action, periodics);

        }


        /// <summary>
        /// The callback called after the DAL notified a changed on weekHistoryDO table
        /// </summary>
        /// <param name="action">the action occurring on DAL object</param>
        /// <param name="items">set of DAL objects impacted</param>
        private void OnWeekHistoryChanged(ChangeActionEvent action, List<WeekHistoryDO> items)
        {
            // Week histories, like program exceptions below, are converted straight from the rows
            // with no engine lookup and no recording-mode filter, and the DAL action is forwarded
            // as is.
            var weekhistory = ObjectConverter.ConvertFromListWeekHistoryDO(items).ConvertAll(x => (ITimeProgramBO)x);
            FireTimeProgramItemsChangedEvent(action, weekhistory);
        }


        /// <summary>
        /// The callback called after the DAL notified a changed on ProgramExceptionDO table
        /// </summary>
        /// <param name="action">the action occurring on DAL object</param>
        /// <param name="items">set of DAL objects impacted</param>
        private void OnProgramExceptionChanged(ChangeActionEvent action, List<ProgramExceptionDO> items)
        {
            var exceptions = ObjectConverter.ConvertFromListProgramExceptionDO(items).ConvertAll(x => (ITimeProgramBO)x);
            FireTimeProgramItemsChangedEvent(action, exceptions);
        }

        /// <summary>
        /// Retrieve the calendar definition.
        /// </summary>
        /// <returns>Result (OK or error code), calendar definition</returns>
        public GetCalendarDefinitionResultBO GetCalendarDefinition()
        {
            // Starts as success with an empty result set. Calendar stays unset unless a calendar
            // exists.
            var result = new GetCalendarDefinitionResultBO { Result = new Result(0, new List<ResultData>()) };

            try
            {
                // Only the first calendar the engine returns is used. When there is none, no other
                // data is read, and the caller gets a success result with no calendar.
                ProgramCalendarBO calendar = m_Engine.GetAllProgramCalendars().FirstOrDefault();
                if (calendar != null)
                {
                    // Create calendar default definition
                    var programs = m_Engine.GetAllTimePrograms();
                    // Week models are read without their data here, as in the other week-model
                    // reads of this class.
                    var weeks =
                        m_Engine.GetAllWeekModels(false)
                                .ConvertAll<WeekModelBO>(week => week);
                    var exceptions = m_Engine.GetAllProgramExceptions();
                    result.Calendar = new CalendarDefinitionBO
                        {
                            CurrentWeek = calendar.CurrentWeek,
                            DefaultWeek = calendar.DefaultWeek,
                            State = calendar.State,
                            Programs = programs,
                            Weeks = weeks,
                            Exceptions = exceptions
                        };

                }
            }
            catch (Exception ex)
            {
                // Any exception from the engine reads lands here. The result is marked
                // CommunicationProtocolProcessingException with the exception message in its
                // result set. Calendar is left unset, because it is assigned only after all reads
                // have succeeded.
                LOGGER.Error("Error while trying to get calendar definition", ex);
                result.Result.ErrorCode = ErrorCode.CommunicationProtocolProcessingException;
                result.Result.ResultSet.Add(new ResultData("GetCalendarDefinition", ElementType.TimeProgram, "error while trying to get calendar definition " + ex.Message, ErrorCode.CommunicationProtocolProcessingException));
            }

            return result;
        }



        /// <summary>
        /// Retrieve the requested time program items.
        /// </summary>
        /// <param name="timeProgramItems">The requests</param>
        /// <returns>Result (OK or error code), the time program items matching the criterion inside each request.</returns>
        public GetTimeProgramItemsResultBO GetTimeProgramItems(List<GetTimeProgramItemsBO> timeProgramItems)
        {
            // Results from all requests are merged into this single response. The error code is
            // taken from each failing request in turn, so the last failure decides it.
            var result = new GetTimeProgramItemsResultBO { Result = new Result(0, new List<ResultData>()), TimeProgramItems = new List<ITimeProgramBO>() };

            if (timeProgramItems != null)
            {
                // Each request is handled on its own and inside its own try. A failing request
                // adds an error entry, and the loop goes on with the next request.
                timeProgramItems.ForEach(request =>
                    {
                        GetTimeProgramItemsResultBO itemResult = null;
                        try
                        {
                            // A request with no criteria lists everything of its type. Otherwise
                            // the private GetTimeProgramItems overload, chosen by its
                            // GetTimeProgramItemsBO parameter, filters by criteria. This check
                            // also ensures that TryGetCriteria is only ever given a non-null,
                            // non-empty criteria list.
                            if (request.Criterias == null || request.Criterias.Count == 0)
                            {
                                itemResult = GetAllTimeProgramItems(request);
                            }
                            else
                            {
                                itemResult = GetTimeProgramItems(request);
                            }
                        }
                        catch (Exception ex)
                        {
                            LOGGER.Error("Error while trying to get time program items", ex);
                            result.Result.ErrorCode = ErrorCode.CommunicationProtocolProcessingException;
                            result.Result.ResultSet.Add(new ResultData(request.Type.ToString(), ElementType.TimeProgram, "error while trying to get time program items " + ex.Message, ErrorCode.CommunicationProtocolProcessingException));
                        }

                        // itemResult is still null when the call threw, and in that case the catch
                        // above has already recorded the error.
                        if (itemResult != null)
                        {
                            if (itemResult.TimeProgramItems != null)
                            {
                                result.TimeProgramItems.AddRange(itemResult.TimeProgramItems);
                            }

                            if (itemResult.Result != null)
                            {
                                // Only a code other than ExecuteOk is copied, so a successful
                                // later request never clears an earlier error code.
                                if (itemResult.Result.ErrorCode != ErrorCode.ExecuteOk)
                                {
                                    result.Result.ErrorCode = itemResult.Result.ErrorCode;
                                }
                                if (itemResult.Result.ResultSet != null)
                                {
                                    result.Result.ResultSet.AddRange(itemResult.Result.ResultSet);
                                }
                            }
                        }
                    });
            }
            else
            {
                // A null list is reported as ItemMissing. An empty list passes through the ForEach
                // and returns success with no items.
                LOGGER.Error("GetTimeProgramItems the request is null");
                result.Result.ErrorCode = ErrorCode.ItemMissing;
                result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems", ElementType.TimeProgram, "The request is null", ErrorCode.ItemMissing));
            }

            return result;
        }

        /// <summary>
        /// Update time program items.
        /// </summary>
        /// <param name="timeProgramOperations">The time program operations to perform on items</param>
        /// <returns>Result (OK or error code), time program operations affected</returns>
        public UpdateTimeProgramItemsResultBO UpdateTimeProgramItems(List<TimeProgramOperationBO> timeProgramOperations)
        {
            // Operations gathers what each phase reports. Only the add phase fills it: the remove
            // and set phases leave their Operations null, which the null checks below allow for.
            var result = new UpdateTimeProgramItemsResultBO { Operations = new List<TimeProgramOperationBO>(), Result = new Result(0, new List<ResultData>()) };

            if (timeProgramOperations != null)
            {
                // Remove Operations
                var timeProgramsToRemove = timeProgramOperations.Where(operation => operation.Action == ChangeActionEvent.Delete).Select(operation => operation.ProgramItem).ToList();
                // The phases run in a fixed order, deletes, then adds, then updates, whatever
                // order the operations were sent in. Operations whose Action is none of these
                // three are ignored. Each phase catches its own exceptions, so a failing delete
                // does not stop the adds and updates.
                UpdateTimeProgramItemsResultBO removeOperationResult = RemoveTimeProgramItems(timeProgramsToRemove);
                if (removeOperationResult != null)
                {
                    if (removeOperationResult.Operations != null)
                    {
                        result.Operations.AddRange(removeOperationResult.Operations);
                    }

                    // A phase's result set is copied only when its code is not ExecuteOk, and a
                    // later failing phase overwrites the code of an earlier one. Example: if
                    // remove fails and set fails, the final code is the one from set, and both
                    // result sets are kept.
                    if (removeOperationResult.Result != null && removeOperationResult.Result.ErrorCode != ErrorCode.ExecuteOk)
                    {
                        result.Result.ErrorCode = removeOperationResult.Result.ErrorCode;
                        result.Result.ResultSet.AddRange(removeOperationResult.Result.ResultSet);
                    }
                }

                // Add Operations
                var timeProgramsToAdd = timeProgramOperations.Where(operation => operation.Action == ChangeActionEvent.Add).Select(operation => operation.ProgramItem).ToList();
                UpdateTimeProgramItemsResultBO addOperationResult = AddTimeProgramItems(timeProgramsToAdd);
                if (addOperationResult != null)
                {
                    if (addOperationResult.Operations != null)
                    {
                        result.Operations.AddRange(addOperationResult.Operations);
                    }

                    if (addOperationResult.Result != null && addOperationResult.Result.ErrorCode != ErrorCode.ExecuteOk)
                    {
                        result.Result.ErrorCode = addOperationResult.Result.ErrorCode;
                        result.Result.ResultSet.AddRange(addOperationResult.Result.ResultSet);
                    }
                }

                // Set Operations
                var timeProgramsToSet = timeProgramOperations.Where(operation => operation.Action == ChangeActionEvent.Update).Select(operation => operation.ProgramItem).ToList();
                UpdateTimeProgramItemsResultBO setOperationResult = SetTimeProgramItems(timeProgramsToSet);
                if (setOperationResult != null)
                {
                    if (setOperationResult.Operations != null)
                    {
                        result.Operations.AddRange(setOperationResult.Operations);
                    }

                    if (setOperationResult.Result != null && setOperationResult.Result.ErrorCode != ErrorCode.ExecuteOk)
                    {
                        result.Result.ErrorCode = setOperationResult.Result.ErrorCode;
                        result.Result.ResultSet.AddRange(setOperationResult.Result.ResultSet);
                    }
                }
            }
            else
            {
                LOGGER.Error("UpdateTimeProgramItems the request is null");
                result.Result.ErrorCode = ErrorCode.ItemMissing;
                result.Result.ResultSet.Add(new ResultData("UpdateTimeProgramItems", ElementType.TimeProgram, "The request is null", ErrorCode.ItemMissing));
            }

            return result;
        }

        /// <summary>
        /// Send some actions to theitems (step, time program).
        /// </summary>
        /// <param name="actions">The requested actions</param>
        /// <returns>Result (OK or error code), information about the sent actions</returns>
        public SendActionsResult SendActions(List<TimeProgramActionBO> actions)
        {
            // actions must not be null, because ForEach is called on it directly. Each action is
            // handled in turn, and failures are collected rather than stopping the loop.
            var result = new SendActionsResult(new SendActionsResponse(), new Result { ErrorCode = 0, ResultSet = new List<ResultData>() });


            actions.ForEach(timeProgramAction =>
                {
                    switch (timeProgramAction.Method)
                    {
                        // The method name is compared exactly and case-sensitively, and "Run" is
                        // the only name understood.
                        case "Run":
                            {
                                ResultData resultData = ExecuteRunAction(timeProgramAction);
                                if (resultData != null)
                                {
                                    result.ActionResult.ResultSet.Add(resultData);
                                    // ExecuteRunAction returns null on success, so any non-null
                                    // value is an error. The detailed code stays inside that
                                    // ResultData, while the overall code is set to -1.
                                    result.ActionResult.ErrorCode = -1;
                                }
                                break;
                            }
                        default:
                            {
                                // An unknown method name adds an UnsupportedActionName entry that
                                // carries the name, and later actions are still processed.
                                result.ActionResult.ErrorCode = ErrorCode.UnsupportedActionName;
                                result.ActionResult.ResultSet.Add(new ResultData("SendActions", ElementType.TimeProgram, timeProgramAction.Method, ErrorCode.UnsupportedActionName));
                                break;
                            }
                    }
                });

            return result;
        }

        #endregion

        #region GetTimeProgramItems

        /// <summary>
        /// Retrieve the requested time program items.
        /// </summary>
        /// <param name="request">The request</param>
        /// <returns>Result (OK or error code), time program items matching the criterion inside the request.</returns>
        private GetTimeProgramItemsResultBO GetAllTimeProgramItems(GetTimeProgramItemsBO request)
        {
            // A null request yields an empty success result. A type not listed in the switch also
            // returns an empty list with success, since there is no default branch.
            var result = new GetTimeProgramItemsResultBO { TimeProgramItems = new List<ITimeProgramBO>(), Result = new Result(0, new List<ResultData>()) };

            if (request != null)
            {
                switch (request.Type)
                {
                    // AnyTimeType joins all eight collections in this fixed order. Week models and
                    // house statuses are read without data and wrapped in their plain business
                    // objects, the same forms the single-type cases below return.
                    case TimeProgramType.AnyTimeType:
                        result.TimeProgramItems.AddRange(m_Engine.GetAllTimePrograms().ConvertAll(item => (ITimeProgramBO)item));
                        result.TimeProgramItems.AddRange(m_Engine.GetAllSteps().ConvertAll(item => (ITimeProgramBO)item));
                        result.TimeProgramItems.AddRange(m_Engine.GetAllStepActions().ConvertAll(item => (ITimeProgramBO)item));
                        result.TimeProgramItems.AddRange(m_Engine.GetAllWeekModels(false).ConvertAll(weekModel => (ITimeProgramBO)new WeekModelBO(weekModel)));
                        result.TimeProgramItems.AddRange(m_Engine.GetAllWeekHistories().ConvertAll(item => (ITimeProgramBO)item));
                        result.TimeProgramItems.AddRange(m_Engine.GetAllHouseStatuses(false).ConvertAll(houseStatus => (ITimeProgramBO)new HouseStatusProgramsBO(houseStatus)));
                        result.TimeProgramItems.AddRange(m_Engine.GetAllProgramExceptions().ConvertAll(item => (ITimeProgramBO)item));
                        result.TimeProgramItems.AddRange(m_Engine.GetAllProgramCalendars().ConvertAll(item => (ITimeProgramBO)item));
                        break;

                    case TimeProgramType.TimeProgram:
                        // The single-type cases replace the empty list created above instead of
                        // appending to it.
                        result.TimeProgramItems =
                            m_Engine.GetAllTimePrograms()
                                .ConvertAll(item => (ITimeProgramBO)item);
                        break;

                    case TimeProgramType.Step:
                        result.TimeProgramItems = m_Engine.GetAllSteps().ConvertAll(item => (ITimeProgramBO)item);
                        break;

                    case TimeProgramType.StepAction:
                        result.TimeProgramItems =
                            m_Engine.GetAllStepActions()
                                .ConvertAll(
                                    item => (ITimeProgramBO)item);
                        break;

                    case TimeProgramType.Week:
                        result.TimeProgramItems =
                            m_Engine.GetAllWeekModels(false)
                                .ConvertAll<ITimeProgramBO>(weekModel => new WeekModelBO(weekModel));
                        break;

                    case TimeProgramType.WeekHistory:
                        result.TimeProgramItems =
                            m_Engine.GetAllWeekHistories()
                                .ConvertAll(
                                    item => (ITimeProgramBO)item);
                        break;

                    case TimeProgramType.HouseStatus:
                        result.TimeProgramItems =
                            m_Engine.GetAllHouseStatuses(false)
                                .ConvertAll<ITimeProgramBO>(
                                    houseStatus => new HouseStatusProgramsBO(houseStatus));
                        break;

                    case TimeProgramType.Exception:
                        result.TimeProgramItems =
                            m_Engine.GetAllProgramExceptions()
                                .ConvertAll(
                                    item => (ITimeProgramBO)item);
                        break;

                    case TimeProgramType.Calendar:
                        result.TimeProgramItems =
                            m_Engine.GetAllProgramCalendars().ConvertAll(
                                    item => (ITimeProgramBO)item);
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// Only six types accept criteria. StepAction, Calendar, AnyTimeType and any other type
        /// fall to the default and get UnCompatibleType. Each type handler returns its own result
        /// object, which replaces the one built here.
        /// </summary>
        private GetTimeProgramItemsResultBO GetTimeProgramItems(GetTimeProgramItemsBO request)
        {
            var result = new GetTimeProgramItemsResultBO { TimeProgramItems = new List<ITimeProgramBO>(), Result = new Result(ErrorCode.ExecuteOk, new List<ResultData>()) };

            switch (request.Type)
            {
                case TimeProgramType.WeekHistory:
                    result = GetWeekHistories(request.Criterias);
                    break;
                case TimeProgramType.TimeProgram:
                    result = GetTimePrograms(request.Criterias);
                    break;
                case TimeProgramType.Step:
                    result = GetSteps(request.Criterias);
                    break;
                case TimeProgramType.Week:
                    result = GetWeekModels(request.Criterias);
                    break;
                case TimeProgramType.Exception:
                    result = GetProgramExceptions(request.Criterias);
                    break;
                case TimeProgramType.HouseStatus:
                    result = GetHouseStatuses(request.Criterias);
                    break;
                default:
                    result.Result.ErrorCode = ErrorCode.UnCompatibleType;
                    result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems invalid argument", ElementType.TimeProgram, string.Format("The type {0} does not support any criterion", request.Type), ErrorCode.UnCompatibleType));
                    break;
            }

            return result;
        }

        /// <summary>
        /// The criteria rules are as follows. Id alone reads the histories of that week model, and
        /// Id with a full interval narrows them to the dates. An interval alone reads all histories
        /// in the range, and anything else is rejected as UnCompatibleCriterion. The Id here is
        /// passed as a week model id, not a history id.
        /// </summary>
        private GetTimeProgramItemsResultBO GetWeekHistories(List<Criterion> criteria)
        {
            var result = new GetTimeProgramItemsResultBO { TimeProgramItems = new List<ITimeProgramBO>(), Result = new Result(ErrorCode.ExecuteOk, new List<ResultData>()) };

            int id;
            var hasId = TryGetObjectIdCriterion(criteria, out id);

            DateTime beginDate, endDate;
            // An interval needs both BeginDate and EndDate to parse. A lone BeginDate counts as no
            // interval, so together with Id it becomes an Id-only query.
            var hasInterval = TryGetIntervalCriterias(criteria, out beginDate, out endDate);

            List<WeekHistoryBO> details = null;

            if (hasId)
            {
                details = !hasInterval ? m_Engine.GetWeekHistoriesByWeekModelId(id) : m_Engine.GetWeekHistoriesByWeekModelIdFromBeginToEnd(id, beginDate, endDate);
            }
            else if (hasInterval)
            {
                details = m_Engine.GetWeekHistoriesFromBeginToEnd(beginDate, endDate);
            }

            if (details != null)
            {
                // Only the Id-only form treats an empty answer as ObjectNotFound. An interval
                // query that matches nothing returns success with an empty list.
                if (hasId && hasInterval == false && details.Count == 0)
                {
                    result.Result.ErrorCode = ErrorCode.ObjectNotFound;
                    result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems item not found", ElementType.TimeProgram, string.Format("No item found for type {0}", TimeProgramType.WeekHistory), ErrorCode.ObjectNotFound));
                }
                else
                {
                    result.TimeProgramItems.AddRange(details.ConvertAll(item => (ITimeProgramBO)item));
                }
            }
            else
            {
                result.Result.ErrorCode = ErrorCode.UnCompatibleCriterion;
                result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems one or more invalid criterias", ElementType.TimeProgram, string.Format("Only criteria {0}, {1} and {2} are supported for type {3}", "Id", "BeginDate", "EndDate", TimeProgramType.WeekHistory), ErrorCode.UnCompatibleCriterion));
            }

            return result;
        }

        private GetTimeProgramItemsResultBO GetTimePrograms(List<Criterion> criteria)
        {
            var result = new GetTimeProgramItemsResultBO { TimeProgramItems = new List<ITimeProgramBO>(), Result = new Result(ErrorCode.ExecuteOk, new List<ResultData>()) };

            bool includeData;
            int durationId;
            // A missing or unparsable Id makes hasDurationId false, so all programs are returned
            // rather than an error.
            var hasDurationId = TryGetObjectIdCriterion(criteria, out durationId); // can be ignored
            TryGetIncludeDataCriterion(criteria, out includeData); // can be ignored

            var programs = hasDurationId ? m_Engine.GetTimeProgramsByIds(new List<int> { durationId }) : m_Engine.GetAllTimePrograms();
            // The UnCompatibleCriterion branch is reached only when the engine returns null.
            // Criteria other than Id and IncludeData are never checked.
            if (programs != null)
            {
                if (hasDurationId && programs.Count == 0)
                {
                    result.Result.ErrorCode = ErrorCode.ObjectNotFound;
                    result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems item not found", ElementType.TimeProgram, string.Format("No item found for type {0}", TimeProgramType.TimeProgram), ErrorCode.ObjectNotFound));
                }
                else
                {
                    // With IncludeData true, each program is wrapped together with its steps.
                    // ConvertTimePrograms is lazy, so those step reads happen here while AddRange
                    // enumerates the sequence.
                    result.TimeProgramItems.AddRange(ConvertTimePrograms(programs, includeData));
                }
            }
            else
            {
                result.Result.ErrorCode = ErrorCode.UnCompatibleCriterion;
                result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems invalid criterion", ElementType.TimeProgram, string.Format("Only criteria {0} and {1} are supported for type {2}", "Id", "IncludeData", TimeProgramType.TimeProgram), ErrorCode.UnCompatibleCriterion));
            }

            return result;
        }

        private GetTimeProgramItemsResultBO GetSteps(List<Criterion> criteria)
        {
            var result = new GetTimeProgramItemsResultBO { TimeProgramItems = new List<ITimeProgramBO>(), Result = new Result(ErrorCode.ExecuteOk, new List<ResultData>()) };

            int stepId;
            // Only the Id criterion is read for steps, and steps are always returned as the engine
            // gives them.
            var hasStepId = TryGetObjectIdCriterion(criteria, out stepId);

            var steps = hasStepId ? m_Engine.GetStepsByIds(new List<int> { stepId }) : m_Engine.GetAllSteps();
            if (steps != null)
            {
                if (hasStepId && steps.Count == 0)
                {
                    result.Result.ErrorCode = ErrorCode.ObjectNotFound;
                    result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems item not found", ElementType.TimeProgram, string.Format("No item found for type {0}", TimeProgramType.Step), ErrorCode.ObjectNotFound));
                }
                else
                {
                    result.TimeProgramItems.AddRange(steps.ConvertAll(item => (ITimeProgramBO)item));
                }
            }
            else
            {
                result.Result.ErrorCode = ErrorCode.UnCompatibleCriterion;
                result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems invalid criterion", ElementType.TimeProgram, string.Format("Only criteria {0} and {1} are supported for type {2}", "Id", "IncludeData", TimeProgramType.Step), ErrorCode.UnCompatibleCriterion));
            }

            return result;
        }

        private GetTimeProgramItemsResultBO GetWeekModels(List<Criterion> criteria)
        {
            var result = new GetTimeProgramItemsResultBO { TimeProgramItems = new List<ITimeProgramBO>(), Result = new Result(ErrorCode.ExecuteOk, new List<ResultData>()) };

            bool includeData;
            int weekModelId;
            var hasWeekModelId = TryGetObjectIdCriterion(criteria, out weekModelId); // can be ignored
            TryGetIncludeDataCriterion(criteria, out includeData); // can be ignored

            // includeData is passed to the engine so week models come back with data when it is
            // asked for. ConvertWeekModels then removes the data by wrapping in WeekModelBO when
            // it was not asked for.
            var weekModels = hasWeekModelId ? m_Engine.GetWeekModelsByIds(new List<int> { weekModelId }, includeData) : m_Engine.GetAllWeekModels(includeData);
            if (weekModels != null)
            {
                if (hasWeekModelId && weekModels.Count == 0)
                {
                    result.Result.ErrorCode = ErrorCode.ObjectNotFound;
                    result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems item not found", ElementType.TimeProgram, string.Format("No item found for type {0}", TimeProgramType.Week), ErrorCode.ObjectNotFound));
                }
                else
                {
                    result.TimeProgramItems.AddRange(ConvertWeekModels(weekModels, includeData));
                }
            }
            else
            {
                result.Result.ErrorCode = ErrorCode.UnCompatibleCriterion;
                result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems invalid criterion", ElementType.TimeProgram, string.Format("Only criteria {0} and {1} are supported for type {2}", "Id", "IncludeData", TimeProgramType.Week), ErrorCode.UnCompatibleCriterion));
            }

            return result;
        }

        private GetTimeProgramItemsResultBO GetProgramExceptions(List<Criterion> criteria)
        {
            var result = new GetTimeProgramItemsResultBO { TimeProgramItems = new List<ITimeProgramBO>(), Result = new Result(ErrorCode.ExecuteOk, new List<ResultData>()) };

            List<ProgramExceptionBO> exceptions = null;

            // check existence of all criteria
            string target;
            var type = TimeProgramType.AnyTimeType;
            int id;
            bool includeData;
            // hasIncludeData is true whenever IncludeData parses, even to false. This matters
            // below, because its presence alone selects the list-all branch.
            var hasIncludeData = TryGetIncludeDataCriterion(criteria, out includeData); // can be ignored
            // The && means Type is parsed only when Target parsed. Both are needed for a target
            // query, and otherwise type keeps AnyTimeType.
            var hasTargetCriteria = TryGetCriteria(criteria, "Target", out target) &&
                TryGetCriteria(criteria, "Type", out type);
            var hasId = TryGetObjectIdCriterion(criteria, out id);

            // Id without Target and Type reads by id, and Target with Type but without Id reads by
            // target. In any other case, including both Id and target criteria, a valid
            // IncludeData returns every exception. Example: Id=5, Target, Type and
            // IncludeData=true skips both lookups and returns all exceptions, and if that list is
            // empty, hasId turns it into ObjectNotFound. With none of these criteria, exceptions
            // stays null and UnCompatibleCriterion is returned.
            if (hasId && hasTargetCriteria == false)
            {
                exceptions = m_Engine.GetProgramExceptionsByIds(new List<int> { id });
            }
            else if (hasId == false && hasTargetCriteria != false)
            {
                exceptions = m_Engine.GetProgramExceptionsByTarget(type, target);
            }
            else if (hasIncludeData)
            {
                exceptions = m_Engine.GetAllProgramExceptions();
            }

            if (exceptions != null)
            {
                if (hasId && exceptions.Count == 0)
                {
                    result.Result.ErrorCode = ErrorCode.ObjectNotFound;
                    result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems item not found", ElementType.TimeProgram, string.Format("No item found for type {0}", TimeProgramType.Exception), ErrorCode.ObjectNotFound));
                }
                else
                {
                    result.TimeProgramItems.AddRange(ConvertProgramExceptions(exceptions, includeData));
                }
            }
            else
            {
                result.Result.ErrorCode = ErrorCode.UnCompatibleCriterion;
                result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems invalid criterion", ElementType.TimeProgram, string.Format("Only criteria {0}, {1}, {2} and {3} are supported for type {4}", "Id", "IncludeData", "Target", "Type", TimeProgramType.Exception), ErrorCode.UnCompatibleCriterion));
            }

            return result;
        }

        private GetTimeProgramItemsResultBO GetHouseStatuses(List<Criterion> criteria)
        {
            var result = new GetTimeProgramItemsResultBO { TimeProgramItems = new List<ITimeProgramBO>(), Result = new Result(ErrorCode.ExecuteOk, new List<ResultData>()) };

            int id;
            var hasId = TryGetObjectIdCriterion(criteria, out id);
            bool includeData;
            TryGetIncludeDataCriterion(criteria, out includeData); // can be ignored

            // Follows the same pattern as week models: the engine loads data only if IncludeData
            // is true, and a missing or unparsable Id lists all house statuses.
            var houseStatuses = hasId ? m_Engine.GetHouseStatusesByIds(new List<int> { id }, includeData) : m_Engine.GetAllHouseStatuses(includeData);
            if (houseStatuses != null)
            {
                if (hasId && houseStatuses.Count == 0)
                {
                    result.Result.ErrorCode = ErrorCode.ObjectNotFound;
                    result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems item not found", ElementType.TimeProgram, string.Format("No item found for type {0}", TimeProgramType.HouseStatus), ErrorCode.ObjectNotFound));
                }
                else
                {
                    result.TimeProgramItems.AddRange(ConvertHouseStatusPrograms(houseStatuses, includeData));
                }
            }
            else
            {
                result.Result.ErrorCode = ErrorCode.UnCompatibleCriterion;
                result.Result.ResultSet.Add(new ResultData("GetTimeProgramItems invalid criterion", ElementType.TimeProgram, string.Format("Only criteria {0} and {1} are supported for type {2}", "Id", "IncludeData", TimeProgramType.HouseStatus), ErrorCode.UnCompatibleCriterion));
            }

            return result;
        }

        private IEnumerable<ITimeProgramBO> ConvertTimePrograms(List<TimeProgramBO> timePrograms, bool includeData)
        {
            // Null or empty input gives an empty list, which callers add with no effect.
            if (timePrograms == null || timePrograms.Count == 0)
            {
                return new List<ITimeProgramBO>();
            }

            if (!includeData)
            {
                return timePrograms.ConvertAll(item => (ITimeProgramBO)item);
            }

            // Select is deferred. Each program's steps are fetched by its StepIds only when the
            // sequence is enumerated, with one engine call per program, and again on every further
            // enumeration.
            return timePrograms.Select(item => new TimeProgramWithDataBO(item) { Steps = m_Engine.GetStepsByIds(item.StepIds) } as ITimeProgramBO);
        }

        private IEnumerable<ITimeProgramBO> ConvertProgramExceptions(List<ProgramExceptionBO> exceptions, bool includeData)
        {
            if (exceptions == null || exceptions.Count == 0)
            {
                return new List<ITimeProgramBO>();
            }

            if (!includeData)
            {
                return exceptions.ConvertAll(item => (ITimeProgramBO)item);
            }

            // Also deferred: each exception's item is looked up through the engine only when the
            // sequence is enumerated.
            return exceptions.Select(item => new ProgramExceptionWithDataBO(item) { Item = m_Engine.GetProgramExceptionItem(item) } as ITimeProgramBO);
        }

        private IEnumerable<ITimeProgramBO> ConvertHouseStatusPrograms(List<HouseStatusProgramsWithDataBO> houseStatuses, bool includeData)
        {
            if (houseStatuses == null || houseStatuses.Count == 0)
            {
                return new List<ITimeProgramBO>();
            }

            if (!includeData)
            {
                // The engine already returns objects with data. Without IncludeData they are
                // narrowed to HouseStatusProgramsBO, and with it they are returned as they came.
                return houseStatuses.ConvertAll(weekModel => new HouseStatusProgramsBO(weekModel)).ConvertAll(item => (ITimeProgramBO)item);
            }

            return houseStatuses.ConvertAll(item => (ITimeProgramBO)item);
        }

        private IEnumerable<ITimeProgramBO> ConvertWeekModels(List<WeekModelWithDataBO> weekModels, bool includeData)
        {
            if (weekModels == null || weekModels.Count == 0)
            {
                return new List<ITimeProgramBO>();
            }

            if (!includeData)
            {
                // Mirrors ConvertHouseStatusPrograms: wrapping in WeekModelBO drops the data when
                // it was not requested.
                return weekModels.ConvertAll(weekModel => new WeekModelBO(weekModel)).ConvertAll(item => (ITimeProgramBO)item);
            }

            return weekModels.ConvertAll(item => (ITimeProgramBO)item);
        }

        #endregion

        #region UpdateTimeProgramItems
        private UpdateTimeProgramItemsResultBO AddTimeProgramItems(List<ITimeProgramBO> items)
        {
            // Only time programs, program exceptions and week models are added. Steps, calendars
            // or other types in items are skipped without any error.
            var result = new UpdateTimeProgramItemsResultBO { Operations = new List<TimeProgramOperationBO>(), Result = new Result(0, new List<ResultData>()) };

            if (items != null && items.Count > 0)
            {
                try
                {
                    // add time programs
                    var programs = items.OfType<TimeProgramBO>().ToList();
                    if (programs.Count > 0)
                    {
                        List<TimeProgramBO> operationResult = m_Engine.AddTimePrograms(programs);
                        // Operations records the objects the engine returns, not the ones that
                        // were sent in.
                        result.Operations.AddRange(
                            operationResult.ConvertAll(
                                program =>
                                new TimeProgramOperationBO { Action = ChangeActionEvent.Add, ProgramItem = program }));
                    }

                    // add exceptionss
                    var exceptions = items.OfType<ProgramExceptionBO>().ToList();
                    if (exceptions.Count > 0)
                    {
                        List<ProgramExceptionBO> operationResult = m_Engine.AddProgramExceptions(exceptions);
                        result.Operations.AddRange(
                            operationResult.ConvertAll(
                                exception =>
                                new TimeProgramOperationBO { Action = ChangeActionEvent.Add, ProgramItem = exception }));
                    }

                    // add week models
                    var weekModels = items.OfType<WeekModelBO>().ToList();
                    if (weekModels.Count > 0)
                    {
                        List<WeekModelBO> operationResult = m_Engine.AddWeekModels(weekModels);
                        result.Operations.AddRange(
                            operationResult.ConvertAll(
                                weekModel =>
                                new TimeProgramOperationBO { Action = ChangeActionEvent.Add, ProgramItem = weekModel }));
                    }
                }
                catch (Exception ex)
                {
                    // A failure stops the remaining groups. Groups added before it stay added, and
                    // their operations stay in the result next to the error entry.
                    LOGGER.Error("Error while trying to add time program items", ex);
                    result.Result.ErrorCode = ErrorCode.CommunicationProtocolProcessingException;
                    result.Result.ResultSet.Add(new ResultData(typeof(ITimeProgramBO).ToString(), ElementType.TimeProgram, "error while trying to add time program items " + ex.Message, ErrorCode.CommunicationProtocolProcessingException));
                }
            }

            return result;
        }

        private UpdateTimeProgramItemsResultBO SetTimeProgramItems(List<ITimeProgramBO> items)
        {
            // Operations is left null here, and UpdateTimeProgramItems checks for that. Six types
            // are handled in the order below, and any other type is skipped.
            var result = new UpdateTimeProgramItemsResultBO { Result = new Result(0, new List<ResultData>()) };
            if (items != null && items.Count > 0)
            {
                try
                {
                    List<TimeProgramBO> programs = items.OfType<TimeProgramBO>().ToList();
                    if (programs.Count > 0)
                    {
                        m_Engine.UpdateTimePrograms(programs);
                    }

                    List<StepBO> steps = items.OfType<StepBO>().ToList();
                    if (steps.Count > 0)
                    {
                        m_Engine.UpdateSteps(steps);
                    }

                    List<ProgramExceptionBO> exceptionBOs = items.OfType<ProgramExceptionBO>().ToList();
                    if (exceptionBOs.Count > 0)
                    {
                        m_Engine.UpdateProgramExceptions(exceptionBOs);
                    }

                    List<WeekModelBO> weekModels = items.OfType<WeekModelBO>().ToList();
                    if (weekModels.Count > 0)
                    {
                        m_Engine.UpdateWeekModels(weekModels);
                    }

                    List<ProgramCalendarBO> calendarBOs = items.OfType<ProgramCalendarBO>().ToList();
                    if (calendarBOs.Count > 0)
                    {
                        m_Engine.UpdateProgramCalendars(calendarBOs);
                    }

                    List<HouseStatusProgramsBO> houseStatuses = items.OfType<HouseStatusProgramsBO>().ToList();
                    if (houseStatuses.Count > 0)
                    {
                        m_Engine.UpdateHouseStatuses(houseStatuses);
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops the groups after the failing one, while earlier updates
                    // stay applied.
                    LOGGER.Error("Error while trying to update time program items", ex);
                    result.Result.ErrorCode = ErrorCode.CommunicationProtocolProcessingException;
                    result.Result.ResultSet.Add(new ResultData(typeof(ITimeProgramBO).ToString(), ElementType.TimeProgram, "error while trying to update time program items " + ex.Message, ErrorCode.CommunicationProtocolProcessingException));
                }
            }

            return result;
        }

        private UpdateTimeProgramItemsResultBO RemoveTimeProgramItems(List<ITimeProgramBO> items)
        {
            // Only time programs, program exceptions and week models are removed, by Id alone, and
            // no other fields of the items are read. Operations stays null.
            var result = new UpdateTimeProgramItemsResultBO { Result = new Result(0, new List<ResultData>()) };
            if (items != null && items.Count > 0)
            {
                try
                {
                    var programs = items.OfType<TimeProgramBO>().ToList();
                    if (programs.Count > 0)
                    {
                        m_Engine.RemoveTimeProgramsByIds(programs.ConvertAll(item => item.Id));
                    }

                    var exceptions = items.OfType<ProgramExceptionBO>().ToList();
                    if (exceptions.Count > 0)
                    {
                        m_Engine.RemoveProgramExceptionsByIds(exceptions.ConvertAll(item => item.Id));
                    }

                    var weekModels = items.OfType<WeekModelBO>().ToList();
                    if (weekModels.Count > 0)
                    {
                        m_Engine.RemoveWeekModelsByIds(weekModels.ConvertAll(item => item.Id));
                    }
                }
                catch (Exception ex)
                {
                    // As with adds and updates, groups removed before a failure stay removed.
                    LOGGER.Error("Error while trying to update time program items", ex);
                    result.Result.ErrorCode = ErrorCode.CommunicationProtocolProcessingException;
                    result.Result.ResultSet.Add(new ResultData(typeof(ITimeProgramBO).ToString(), ElementType.TimeProgram, "error while trying to update time program items " + ex.Message, ErrorCode.CommunicationProtocolProcessingException));
                }
            }

            return result;
        }

        #endregion

        #region SendActions

        /// <summary>
        /// Runs one action and returns null on success, or a ResultData that SendActions adds to
        /// its result set. Only Step targets are supported.
        /// </summary>
        private ResultData ExecuteRunAction(TimeProgramActionBO action)
        {
            ResultData result = null;
            switch (action.Type)
            {
                case TimeProgramType.Step:
                    {
                        // The step is looked up first, so a missing id gives ObjectNotFound
                        // instead of reaching PlayStep. This lookup is outside the try, so an
                        // exception from it passes through SendActions to its caller.
                        StepBO step = m_Engine.GetStepsByIds(new List<int> { action.Id }).FirstOrDefault();

                        if (step == null)
                        {
                            result = new ResultData("ExecuteRunAction", ElementType.TimeProgram, string.Format("Unable to find the targeted {0} with identifier {1} during a SendAction operation (Action name: {2})", action.Type, action.Id, action.Method), ErrorCode.ObjectNotFound);
                        }
                        else
                        {
                            try
                            {
                                m_Engine.PlayStep(action.Id);
                            }
                            catch (Exception ex)
                            {
                                LOGGER.Error("ExecuteRunAction", ex);
                                result = new ResultData("ExecuteRunAction", ElementType.TimeProgram, string.Format("An error occurred during a SendAction operation on a {0} (Action name: {1})", action.Type, action.Method), ErrorCode.CommunicationProtocolProcessingException);
                            }
                        }
                        break;
                    }
                default:
                    // Every target type other than Step gets UnCompatibleType.
                    result = new ResultData("ExecuteRunAction", ElementType.TimeProgram, string.Format("The target type {0} is not supported by the SendAction operation (Action name: {1})", action.Type, action.Method), ErrorCode.UnCompatibleType);
                    break;
            }

            return result;
        }

        #endregion

        #region Private methods

        private void FireTimeProgramItemsChangedEvent(ChangeActionEvent action, List<ITimeProgramBO> businessObjects)
        {
            // With no subscribers nothing happens. Otherwise the subscribers run synchronously
            // inside the DAL notification that triggered the handler.
            if (TimeProgramItemsChanged != null)
            {
                TimeProgramItemsChanged(action, businessObjects);
            }
        }

        private static bool IsCriterionValid(Criterion criterion)
        {
            // A criterion with a null or empty value counts as absent, the same as one that was
            // never sent.
            return criterion != null && String.IsNullOrEmpty(criterion.Value) == false;
        }

        private static bool TryGetObjectIdCriterion(List<Criterion> criteria, out int id)
        {
            // Keys are matched exactly and case-sensitively, so "id" is not taken as the Id
            // criterion.
            return TryGetCriteria(criteria, "Id", out id);
        }

        private static bool TryGetIncludeDataCriterion(List<Criterion> criteria, out bool includeData)
        {
            return TryGetCriteria(criteria, "IncludeData", out includeData);
        }

        private static bool TryGetIntervalCriterias(List<Criterion> criteria, out DateTime startDate, out DateTime endDate)
        {
            // Both dates are always parsed, so startDate may hold a value even when the method
            // returns false. Example: a valid BeginDate and no EndDate sets startDate, leaves
            // endDate at DateTime's default and returns false.
            var beginDateExist = TryGetCriteria(criteria, "BeginDate", out startDate);
            var endDateExist = TryGetCriteria(criteria, "EndDate", out endDate);

            if (beginDateExist)
            {
                return endDateExist;
            }
            return false;
        }

        private static bool TryGetCriteria<T>(List<Criterion> criteria, String criterionName, out T value)
        {
            // value is set to the default first, so every failing path returns default(T), for
            // example 0 for int and false for bool.
            value = default(T);
            bool proceed = false;

            // criteria must not be null, and callers reach this only with a non-empty list. If a
            // key appears more than once, the first entry wins, even when its value is empty and a
            // later one is not.
            Criterion foundCriterion = criteria.Find(c => c.Key == criterionName);
            if (IsCriterionValid(foundCriterion))
            {
                try
                {
                    value = SERIALIZER.Deserialize<T>(foundCriterion.Value);
                    proceed = true;
                }
                catch (Exception ex)
                {
                    // A value the serializer rejects is logged and treated like a missing
                    // criterion, so the method returns false with the default value.
                    LOGGER.Error("Error while parsing the " + criterionName + " criterion value (TryGetCriteria)", ex);
                }
            }

            return proceed;
        }

        #endregion
    }

    #endregion
}
