/*
 * Stores steps, step actions and week histories through the CRUD objects on
 * DALAccessor.Instance.DataLayer, and converts between data objects and business objects with
 * ObjectConverter. Updating a step writes the step row first and then replaces or appends its
 * actions. Every action insert goes through AddStepActions, which checks a global cap and per-step
 * and per-program caps of 100 before writing. Most public methods run inside TryCatch and return
 * an empty list when the data layer gives null. PlayStep does not run anything itself; it hands
 * the step id to the scheduler as a fired message.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.EngineMessage.TimeProgramEngine;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions;
using Braroren.Framework.Messaging;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Server.DAL.DALInterfaces;
using log4net;
using System.Linq;

using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Framework.NetUtils;

using Braroren.Open.Server.Engine.TimeProgramEngine.Tools;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;

namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    /// <summary>
    /// The Time Program management class for the scheduler module.
    /// </summary>
    public partial class TimeProgramEngine : ASubscriber, IEngine, ITimeProgramEngine, ITimeProgramConfiguration, ITimeProgramRuntime
    {



        /// <summary>
        /// The time program id comes from the stored row, not from the incoming step, so a step
        /// with no stored row is skipped and nothing is written.
        /// </summary>
        private void UpdateStep(StepBO step)
        {
            TryCatch(() =>
            {
                var storedStep = DALAccessor.Instance.DataLayer.StepCRUD.GetByIds(new List<int> { step.Id }).FirstOrDefault();
                if (storedStep == null) return;

                UpdateStepByTimeProgramId(step, storedStep.TimeProgramId);
            });
        }

        /// <summary>
        /// Each step is written separately through UpdateStepByTimeProgramId, in list order. A null
        /// or empty list, or a non-positive program id, returns before the data layer is touched.
        /// </summary>
        public void UpdateStepsByTimeProgramId(List<StepBO> steps, int timeProgramId)
        {
            if (steps == null || steps.Count == 0 || timeProgramId <= 0) return;

            TryCatch(() =>
            {

                steps.ForEach(step => UpdateStepByTimeProgramId(step, timeProgramId));

            });
        }


        /// <summary>
        /// Writes the step row with Set, then swaps its actions for step.StepActions. stepDO.Id is
        /// the key used for every later action call.
        /// </summary>
        private void UpdateStepByTimeProgramId(StepBO step, int timeProgramId)
        {
            TryCatch(() =>
            {
                if (timeProgramId <= 0) return;

               var stepDO = ObjectConverter.ConvertFromStepBO(step, timeProgramId);
                DALAccessor.Instance.DataLayer.StepCRUD.Set(new List<StepDO> { stepDO });

                // Actions are removed before they are re-added so the new list replaces the old
                // one rather than being appended to it. This also keeps the old actions out of the
                // per-step and per-program counts in AddStepActions. If the add throws on a cap,
                // the previous actions are stored again for the step.
                var previousActions = GetStepActionsByStepId(stepDO.Id);
                RemoveStepActions(stepDO.Id);
                try
                {
                    AddStepActions(step.StepActions, stepDO.Id);
                }
                catch (TimeProgramMaxElementReachedException)
                {
                    // The old actions are written back with a direct Add rather than through
                    // AddStepActions, so no cap is checked for them. The rethrow then passes the
                    // cap error on to the caller.
                    if (previousActions.Count > 0)
                        DALAccessor.Instance.DataLayer.StepActionCRUD.Add(ObjectConverter.ConvertFromListStepActionBO(previousActions, stepDO.Id));
                    throw;
                }

            });
        }

        /// <summary>
        /// Unlike the private overload, this one never removes the stored actions first. The new
        /// ones are added next to them and count toward the caps. A non-empty stepActions list
        /// takes precedence, and a null or empty one falls back to step.StepActions.
        /// </summary>
        internal void UpdateStepByTimeProgramId(StepBO step, List<StepActionBO> stepActions, int timeProgramId)
        {
            TryCatch(() =>
            {
                if (timeProgramId <= 0) return;

                var stepDO = ObjectConverter.ConvertFromStepBO(step, timeProgramId);
                DALAccessor.Instance.DataLayer.StepCRUD.Set(new List<StepDO> { stepDO });

                if (stepActions != null && stepActions.Count > 0)
                    AddStepActions(stepActions, stepDO.Id);
                else
                    AddStepActions(step.StepActions, stepDO.Id);
            });
        }



        /// <summary>
        /// Wraps the single id in a PlayStepsMessage, stamps it with local DateTime.Now in a
        /// SchedulerTimeMessage, and fires it to subscribers. It is not wrapped in TryCatch.
        /// </summary>
        public void PlayStep(int id)
        {
            var message = new PlayStepsMessage(new List<int> { id }, true);
            base.FireMessage(new SchedulerTimeMessage(DateTime.Now, message));
        }



        public List<StepActionBO> GetAllStepActions()
        {
            return TryCatch<List<StepActionBO>>(() =>
            {
                var items = DALAccessor.Instance.DataLayer.StepActionCRUD.Get();
                return ObjectConverter.ConvertFromListStepActionDO(items);
            });
        }

        public List<StepActionBO> GetStepActionsByIds(List<int> ids)
        {
            if (ids == null || ids.Count == 0) return new List<StepActionBO>();

            return TryCatch<List<StepActionBO>>(() =>
            {
                var items = DALAccessor.Instance.DataLayer.StepActionCRUD.GetByIds(ids);
                return ObjectConverter.ConvertFromListStepActionDO(items);
            });
        }

        /// <summary>
        /// Counts actions across all steps; AddStepActions compares it against
        /// STEP_ACTIONS_MAX_ITEMS.
        /// </summary>
        private int GetStepActionsCount()
        {
            return DALAccessor.Instance.DataLayer.StepActionCRUD.GetCount();
        }

        /// <summary>
        /// Only the first entry of the returned collection is read. Since a single id is requested,
        /// that entry is this step's count.
        /// </summary>
        private int GetStepActionsCountByStepId(int stepId)
        {
            if (stepId <= 0) return 0;

            var counts = DALAccessor.Instance.DataLayer.StepActionCRUD.GetCountByStepIds(new List<int> { stepId });
            return counts.FirstOrDefault().Value;
        }

        /// <summary>
        /// As in the count lookup, the first per-step entry holds this step's actions. A null value
        /// gives an empty list.
        /// </summary>
        private List<StepActionBO> GetStepActionsByStepId(int stepId)
        {
            if (stepId <= 0) return new List<StepActionBO>();

            var items = DALAccessor.Instance.DataLayer.StepActionCRUD.GetByStepIds(new List<int> { stepId }).FirstOrDefault().Value;
            if (items != null)
                return ObjectConverter.ConvertFromListStepActionDO(items);
            return new List<StepActionBO>();
        }

        /// <summary>
        /// SelectMany flattens the per-step groups into one list, so the result no longer shows
        /// which step each action came from.
        /// </summary>
        private List<StepActionBO> GetStepActionsByStepIds(List<int> stepIds)
        {
            if (stepIds == null || stepIds.Count == 0) return new List<StepActionBO>();

            var items = DALAccessor.Instance.DataLayer.StepActionCRUD.GetByStepIds(stepIds).SelectMany(s => s.Value).ToList();
            if (items != null)
                return ObjectConverter.ConvertFromListStepActionDO(items);
            return new List<StepActionBO>();
        }

        /// <summary>
        /// Checks three caps in order (global, per step, per time program). The first one exceeded
        /// throws TimeProgramMaxElementReachedException and nothing is written. Example: a step
        /// holding 98 actions plus 3 new gives 101 &gt; 100 and throws. A program whose steps hold
        /// 60 and 30 actions, plus 15 new, gives 105 &gt; 100 and also throws. The result is the
        /// stored items returned by Add, converted back to business objects.
        /// </summary>
        private List<StepActionBO> AddStepActions(List<StepActionBO> stepActions, int stepId)
        {
            if (stepActions == null || stepActions.Count == 0 || stepId <= 0)
                return new List<StepActionBO>();

            var count = GetStepActionsCount() + stepActions.Count;
            if (count > STEP_ACTIONS_MAX_ITEMS)
                throw new TimeProgramMaxElementReachedException("AddStepActions error : max count of step actions is " + STEP_ACTIONS_MAX_ITEMS);

            var stepActionscount = GetStepActionsCountByStepId(stepId) + stepActions.Count ;
            if(stepActionscount> 100)
                throw new TimeProgramMaxElementReachedException("AddStepActions error : max count of step actions for a step is " + 100);

            // The program total is the sum of StepActions.Count over the program's steps, found
            // through the step's own program id.
            var countsByTimeProgram = GetStepByTimeProgramId(GetTimeProgramIdByStep(stepId)).Sum(sa => sa.StepActions.Count) + stepActions.Count;
            if (countsByTimeProgram > 100)
                throw new TimeProgramMaxElementReachedException("AddStepActions error : max count of steps actions for a time program is " + 100);

            var stepActionDOs = ObjectConverter.ConvertFromListStepActionBO(stepActions, stepId);
            var items = DALAccessor.Instance.DataLayer.StepActionCRUD.Add(stepActionDOs);
            return ObjectConverter.ConvertFromListStepActionDO(items);
        }


        /// <summary>
        /// Deletes every action of one step. Like the two removals below, it runs outside TryCatch,
        /// so data layer exceptions reach the caller.
        /// </summary>
        private void RemoveStepActions(int stepId)
        {
            if (stepId <= 0)
                return;

            DALAccessor.Instance.DataLayer.StepActionCRUD.RemoveByStepIds(new List<int> { stepId });
        }

        private void RemoveStepActionsBySteps(List<int> stepIds)
        {
            if (stepIds == null || stepIds.Count == 0)
                return;

            DALAccessor.Instance.DataLayer.StepActionCRUD.RemoveByStepIds(stepIds);
        }

        /// <summary>
        /// Deletes by action id, not by step. A null or empty list returns before the data layer is
        /// called.
        /// </summary>
        public void RemoveStepActionsByIds(List<int> stepActionIds)
        {
            if (stepActionIds == null || stepActionIds.Count == 0) return;

            DALAccessor.Instance.DataLayer.StepActionCRUD.RemoveByIds(stepActionIds);
        }


        /// <summary>
        /// Deletes actions that match both the item type and the target string. A null or empty
        /// target returns before the data layer is called.
        /// </summary>
        private void RemoveStepActionsByTarget(ItemType type, string target)
        {
            if (string.IsNullOrEmpty(target)) return;

            TryCatch(() =>
            {
                DALAccessor.Instance.DataLayer.StepActionCRUD.RemoveByTarget(type, target);
            });
        }



        public List<WeekHistoryBO> GetAllWeekHistories()
        {
            return TryCatch<List<WeekHistoryBO>>(() =>
            {
                var weekHistories = DALAccessor.Instance.DataLayer.WeekHistoryCRUD.Get();
                if (weekHistories == null)
                    return new List<WeekHistoryBO>();
                return ObjectConverter.ConvertFromListWeekHistoryDO(weekHistories);
            });
        }

        /// <summary>
        /// A non-positive week model id returns an empty list without a data layer call.
        /// </summary>
        public List<WeekHistoryBO> GetWeekHistoriesByWeekModelId(int weekModelId) {
            
            if (weekModelId <= 0) return new List<WeekHistoryBO>();

            return TryCatch<List<WeekHistoryBO>>(() =>
            {
                var weekHistories = DALAccessor.Instance.DataLayer.WeekHistoryCRUD.GetByWeekId(weekModelId);
          
                if (weekHistories != null)
                    return ObjectConverter.ConvertFromListWeekHistoryDO(weekHistories);
                return new List<WeekHistoryBO>();
            });
        }

        /// <summary>
        /// The dates go to the data layer as given. There is no check that beginDate precedes
        /// endDate.
        /// </summary>
        public List<WeekHistoryBO> GetWeekHistoriesFromBeginToEnd(DateTime beginDate, DateTime endDate)
        {
            return TryCatch<List<WeekHistoryBO>>(() =>
            {
                var weekHistories = DALAccessor.Instance.DataLayer.WeekHistoryCRUD.GetFromBeginDateToEndDate(beginDate, endDate);

                if (weekHistories != null)
                    return ObjectConverter.ConvertFromListWeekHistoryDO(weekHistories);
                return new List<WeekHistoryBO>();
            });
        }

        /// <summary>
        /// Makes the same data layer call as GetWeekHistoriesByWeekModelIdAndDates, but with no
        /// guard on the id, so a non-positive weekModelId still reaches the query.
        /// </summary>
        public List<WeekHistoryBO> GetWeekHistoriesByWeekModelIdFromBeginToEnd(int weekModelId, DateTime beginDate, DateTime endDate)
        {
            return TryCatch<List<WeekHistoryBO>>(() =>
            {
                var weekHistories = DALAccessor.Instance.DataLayer.WeekHistoryCRUD.GetByWeekIdFromBeginDateToEndDate(weekModelId, beginDate, endDate);

                if (weekHistories != null)
                    return ObjectConverter.ConvertFromListWeekHistoryDO(weekHistories);
                return new List<WeekHistoryBO>();
            });
        }

        /// <summary>
        /// A non-positive weekModelId returns an empty list before the query runs.
        /// </summary>
        public List<WeekHistoryBO> GetWeekHistoriesByWeekModelIdAndDates(int weekModelId, DateTime sinceDate, DateTime toDate) {

            if( weekModelId <=0 )
                return new List<WeekHistoryBO>();

            return TryCatch<List<WeekHistoryBO>>(() =>
            {
                var weekHistories = DALAccessor.Instance.DataLayer.WeekHistoryCRUD.GetByWeekIdFromBeginDateToEndDate(weekModelId, sinceDate, toDate);
                if (weekHistories == null)
                    return new List<WeekHistoryBO>();

                return ObjectConverter.ConvertFromListWeekHistoryDO(weekHistories);
            });
        }

        /// <summary>
        /// The whole list is converted and added in a single Add call.
        /// </summary>
        public void AddWeekHistories(List<WeekHistoryBO> weekHistories)
        {
            
            if (weekHistories == null || weekHistories.Count == 0) return;

            TryCatch(() =>
            {
                var weekhistoriesDO = ObjectConverter.ConvertFromListWeekHistoryBO(weekHistories);
                DALAccessor.Instance.DataLayer.WeekHistoryCRUD.Add(weekhistoriesDO);
            });
        }

        /// <summary>
        /// The range bounds are passed unchanged, so which histories are removed, including any at
        /// the edge dates, depends on RemoveFromBeginDateToEndDate.
        /// </summary>
        public void RemoveWeekHistoriesByDates(DateTime since, DateTime to)
        {
            TryCatch(() =>
            {
                DALAccessor.Instance.DataLayer.WeekHistoryCRUD.RemoveFromBeginDateToEndDate(since, to);
            });
        }


    }
}
