using System;
using System.Collections.Generic;
using System.Linq;

using Braroren.Framework.Messaging;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Server.DAL.DALInterfaces;
using Braroren.Open.Server.DAL.DALInterfaces.CRUD;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.Exceptions;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Engine.TimeProgramEngine.Tools;
using Braroren.Framework.NetUtils.Ephemeride;
using StepBO = Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.StepBO;
using StepActionBO = Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.StepActionBO;
using TimeProgramRDeviceBO = Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.TimeProgramRDeviceBO;
using TimeProgramBO = Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.TimeProgramBO;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;

namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    /// <summary>
    /// Time Program Engine
    /// </summary>
    public partial class TimeProgramEngine : ASubscriber, IEngine, ITimeProgramEngine, ITimeProgramConfiguration, ITimeProgramRuntime
    {
        #region TimePrograms

        /// <summary>
        /// Retrieves the time programs by state.
        /// </summary>
        /// <param name="state">State of the program time.</param>
        /// <returns></returns>
        public List<TimeProgramBO> GetTimeProgramsByState(ProgramState state)
        {
            return TryCatch(() =>
            {
                List<TimeProgramDO> resp = 
                    DALAccessor.Instance.DataLayer.TimeProgramCRUD.GetByState(state);
                return GetTimeProgramsWithData(resp);
            });
        }

        /// <summary>
        /// Retrieves the time programs by recording mode.
        /// </summary>
        /// <param name="state">State of the recording.</param>
        /// <returns></returns>
        public List<TimeProgramBO> GetTimeProgramsByRecordingState(RecordingMode state)
        {
            return TryCatch(() =>
            {
                List<TimeProgramDO> resp = 
                    DALAccessor.Instance.DataLayer.TimeProgramCRUD.GetByRecordingMode(state);
                return GetTimeProgramsWithData(resp);
            });
        }

        /// <summary>
        /// Retrieves the time programs by un recording mode.(opposite of the mode)
        /// </summary>
        /// <param name="mode">The mode.</param>
        /// <returns></returns>
        public List<TimeProgramBO> GetTimeProgramsByUnRecordingMode(RecordingMode mode)
        {
            return TryCatch(() =>
            {
                List<TimeProgramDO> resp = 
                    DALAccessor.Instance.DataLayer.TimeProgramCRUD.GetByOppositeMode(mode);
                return GetTimeProgramsWithData(resp);
            });
        }

        /// <summary>
        /// Removes all time programs.
        /// </summary>
        public void RemoveAllTimePrograms()
        {
            List<TimeProgramBO> timePrograms = GetAllTimePrograms();

            List<int> ids = new List<int>();

            foreach(TimeProgramBO timeProgram in timePrograms)
            {
                // Ending the record of ON GOING recorded program to avoid timer generate exception
                if (timeProgram.RecordingMode != Braroren.Open.Common.Enumerations.RecordingMode.None)
                {
                    EndRecording(timeProgram);
                }
                ids.Add(timeProgram.Id);
            }
            // Steps and their actions go first, while the program ids they reference still exist;
            // the program rows are removed last.
            RemoveStepsByTimeProgramIds(ids);
            TryCatch(() =>
            {
                DALAccessor.Instance.DataLayer.TimeProgramCRUD.RemoveAll();
            });
        }

        /// <summary>
        /// Removes the time programs by ids.
        /// </summary>
        /// <param name="ids">The ids of time programs to be removed.</param>
        public void RemoveTimeProgramsByIds(List<int> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return;
            }
            // Only ids that still resolve to a program are checked for recording, but the full id
            // list is used for every removal below.
            List<TimeProgramBO> timePrograms = GetTimeProgramsByIds(ids);
            foreach (TimeProgramBO timeProgram in timePrograms)
            {
                // Ending the record of ON GOING recorded program to avoid timer generate exception
                if (timeProgram.RecordingMode != Braroren.Open.Common.Enumerations.RecordingMode.None)
                {
                    EndRecording(timeProgram);
                }
            }
            RemoveStepsByTimeProgramIds(ids);

            TryCatch(() =>
            {
                // House status and week model links to these programs are removed before the
                // program rows themselves.
                DALAccessor.Instance.DataLayer.HouseStatusProgramCRUD.RemovePrograms(ids );
                DALAccessor.Instance.DataLayer.WeekModelProgramCRUD.RemovePrograms( ids );
                DALAccessor.Instance.DataLayer.TimeProgramCRUD.RemoveByIds(ids);
            });
        }

        /// <summary>
        /// Adds the time programs.
        /// </summary>
        /// <param name="timePrograms">The time programs to be added.</param>
        /// <returns>Added time programs with Id.</returns>
        public List<TimeProgramBO> AddTimePrograms(List<TimeProgramBO> timePrograms)
        {
            // Empty or null input returns a new empty list and does not check the cap.
            if (timePrograms == null || timePrograms.Count == 0)
            {
                return new List<TimeProgramBO>();
            }
            int combinedTimeProgramsCount = GetTimeProgramsCount() + timePrograms.Count;
            // The cap covers existing plus incoming programs, so a batch that would overshoot is
            // rejected whole rather than partly added: with 48 stored, adding 3 gives 51 and
            // throws, while adding 2 gives exactly 50 and passes.
            if (combinedTimeProgramsCount > 50)
            {
                throw new TimeProgramMaxElementReachedException("AddTimePrograms error : max count of time programs is " + 50);
            }
            return TryCatch(() =>
            {
                List<TimeProgramDO> addedPrograms = 
                    ObjectConverter.ConvertFromListTimeProgramBO(timePrograms);
                // Ids are assigned by the data layer, so the returned objects come from its
                // result, not from the input list.
                addedPrograms = DALAccessor.Instance.DataLayer.TimeProgramCRUD.Add(addedPrograms);

                Dictionary<TimeProgramDO, List<int>> timeProgramsWithSteps = new Dictionary<TimeProgramDO, List<int>>();
                // A newly added program has no steps yet, so each one is paired with an empty
                // step-id list for conversion.
                addedPrograms.ForEach(program =>
                {
                    timeProgramsWithSteps.Add( program , new List<int>() );
                });
                return ObjectConverter.ConvertFromListTimeProgramDO(timeProgramsWithSteps);
            });
        }

        /// <summary>
        /// Updates the time programs.
        /// </summary>
        /// <param name="timePrograms">The time programs to be updated.</param>
        public void UpdateTimePrograms(List<TimeProgramBO> timePrograms)
        {
            if (timePrograms == null || timePrograms.Count == 0)
            {
                return;
            }
            foreach (TimeProgramBO program in timePrograms)
            {
                // If program is recording, end the recording  : this will unsubscribe from devices notification and save data recorded
                // if we are updating recording mode, we must keep recording state since we will be starting a new recording in a few milliseconds
                if ((program.RecordingMode == Braroren.Open.Common.Enumerations.RecordingMode.None))
                {
                    // If the Program is stopped by the user from ProgramStudio, we update description to display this information
                    if (m_TimeProgramRDeviceSubscribeMessage.Keys.Contains(program.Id) && String.IsNullOrEmpty(program.Description))
                    {
                        program.Description = "K_TIME_PROGRAM_RECORD_STOPPED_BY_USER";
                    }
                    EndRecording(program);
                }
            }
            
            // Recordings are ended before the programs are saved, so the stored state is written
            // after any recording data has been closed off.
            TryCatch(() =>
            {
                List<TimeProgramDO> timeProgramsDo = ObjectConverter.ConvertFromListTimeProgramBO(timePrograms);
                DALAccessor.Instance.DataLayer.TimeProgramCRUD.Set(timeProgramsDo);
            });
        }

        #endregion

        #region Steps

        /// <summary>
        /// Retrieves all steps.
        /// </summary>
        /// <returns>The list of all steps.</returns>
        public List<StepBO> GetAllSteps()
        {
            return TryCatch(() =>
            {
                List<StepDO> resp = DALAccessor.Instance.DataLayer.StepCRUD.Get();
                return GetStepsWithData(resp);
            });
        }

        /// <summary>
        /// Retrieves the steps with data.
        /// </summary>
        /// <param name="steps">The steps.</param>
        /// <returns>A list of steps filled with their data.</returns>
        private List<StepBO> GetStepsWithData(List<StepDO> steps)
        {
            // A null list from the data layer yields an empty result, so callers can pass a lookup
            // value through unchecked.
            if (steps == null)
            {
                return new List<StepBO>();
            }
            // All actions are fetched in one call for every step id, rather than one query per
            // step.
            Dictionary<int, List<StepActionDO>> actions =
                DALAccessor.Instance.DataLayer.StepActionCRUD.GetByStepIds(
                steps.ConvertAll<int>(step=> step.Id));


            Dictionary<StepDO, List<StepActionBO>> stepsWithData = new Dictionary<StepDO, List<StepActionBO>>();
            steps.ForEach(step =>
            {
                List<StepActionDO> stepActions = new List<StepActionDO>();
                // A step with no stored actions still appears in the result, with an empty action
                // list rather than being dropped.
                if (actions.TryGetValue(step.Id, out stepActions))
                {
                    stepsWithData.Add(step, ObjectConverter.ConvertFromListStepActionDO(stepActions));
                }
                else
                {
                    stepsWithData.Add(step, new List<StepActionBO>());
                }
            });
            return ObjectConverter.ConvertFromListStepDO(stepsWithData);
        }

        /// <summary>
        /// Gets the count of steps associated with the time program id
        /// </summary>
        /// <param name="timeProgramId">The time program identifier.</param>
        /// <returns>The count of steps.</returns>
        public int GetStepsCountByTimeProgramId(int timeProgramId)
        {
            if (timeProgramId <= 0)
            {
                return 0;
            }
            return 
                TryCatch(() =>
                {
                    Dictionary<int, int> resp = DALAccessor.Instance.DataLayer.StepCRUD.GetCountByProgramIds(new List<int> { timeProgramId });
                    // With a single id, the first pair is that program's count. If the dictionary
                    // is empty, FirstOrDefault gives a default pair whose value is 0, which reads
                    // as no steps.
                    return resp.FirstOrDefault().Value;

                });
        }

        /// <summary>
        /// Retrieves the steps by ids.
        /// </summary>
        /// <param name="ids">The steps ids.</param>
        /// <returns>The list of steps with the matching ids.</returns>
        public List<StepBO> GetStepsByIds(List<int> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return new List<StepBO>();
            }
            return TryCatch(() =>
            {
                List<StepDO> resp = DALAccessor.Instance.DataLayer.StepCRUD.GetByIds(ids);
                return GetStepsWithData(resp);
            });
        }

        /// <summary>
        /// Gets the steps ids by a time program id.
        /// </summary>
        /// <param name="timeProgramId">The time program identifier.</param>
        /// <returns>The list of steps id.</returns>
        private List<int> GetStepIdsByProgramId(int timeProgramId)
        {
            if (timeProgramId <= 0)
            {
                return new List<int>();
            }
            // This lookup is not wrapped in TryCatch. An empty result gives a default pair with a
            // null value, which the check below turns into an empty list.
            List<StepDO> resp = DALAccessor.Instance.DataLayer.StepCRUD.GetByProgramIds(new List<int>{ timeProgramId }).FirstOrDefault().Value;
            if (resp != null)
            {
                return resp.ConvertAll<int>(step=>step.Id);
            }
            return new List<int>();
        }

        /// <summary>
        /// Retrieves the steps by a time program id.
        /// </summary>
        /// <param name="timeProgramId">The time program identifier.</param>
        /// <returns>The list of steps.</returns>
        public List<StepBO> GetStepByTimeProgramId(int timeProgramId)
        {
            if (timeProgramId <= 0)
            {
                return new List<StepBO>();
            }
            return TryCatch(() =>
            {
                // The value may be null when the program has no steps; GetStepsWithData maps that
                // to an empty list.
                List<StepDO> steps = DALAccessor.Instance.DataLayer.StepCRUD.GetByProgramIds(new List<int>{ timeProgramId }).FirstOrDefault().Value;
                return GetStepsWithData(steps);
            });
        }

        /// <summary>
        /// Retrieves the steps by time program ids.
        /// </summary>
        /// <param name="timeProgramIds">The time program ids.</param>
        /// <returns></returns>
        private List<StepBO> GetStepByTimeProgramIds(List<int> timeProgramIds)
        {
            if (timeProgramIds == null || timeProgramIds.Count == 0)
            {
                return new List<StepBO>();
            }
            return TryCatch(() =>
            {
                List<StepDO> steps = DALAccessor.Instance.DataLayer.StepCRUD.GetByProgramIds(timeProgramIds)
                    .SelectMany(pair => pair.Value ?? new List<StepDO>()).ToList();
                return GetStepsWithData(steps);
            });
        }

        private List<TimeProgramRDeviceBO> GetTimeProgramRDeviceByTimeProgramIds(List<int> timeProgramIds)
        {
            if (timeProgramIds == null || timeProgramIds.Count == 0)
            {
                return new List<TimeProgramRDeviceBO>();
            }

            return TryCatch(() =>
            {
                List<TimeProgramRDeviceDO> tprDos = DALAccessor.Instance.DataLayer.TimeProgramRDeviceCRUD.GetByTimeProgramIds(timeProgramIds);
                return ObjectConverter.ConvertFromListTimeProgramRDeviceDO(tprDos);
            });
        }

        #endregion

        #region StepsAndActions

        /// <summary>
        /// Removes them all.
        /// </summary>
        public void RemoveAllSteps()
        {
            List<int> steps = (GetAllSteps()).ConvertAll<int>(step => step.Id);
            if (steps.Count == 0)
            {
                return;
            }
            TryCatch(() =>
            {
                // Actions are removed before their steps, so no action is left referring to a
                // deleted step.
                RemoveStepActionsBySteps(steps);
                DALAccessor.Instance.DataLayer.StepCRUD.RemoveAll();
            });
        }

        /// <summary>
        /// Removes the steps by time program ids.
        /// </summary>
        /// <param name="timeProgramIds">The time program ids.</param>
        public void RemoveStepsByTimeProgramIds(List<int> timeProgramIds)
        {
            if (timeProgramIds == null || timeProgramIds.Count == 0)
            {
                return;
            }

            // When the programs own no steps, nothing is removed and TryCatch is not entered.
            List<int> steps = (GetStepByTimeProgramIds(timeProgramIds)).ConvertAll<int>(step => step.Id);
            if (steps.Count == 0)
            {
                return;
            }
            TryCatch(() =>
            {
                // Actions are found through the step ids gathered above, while the steps
                // themselves are removed by program id.
                RemoveStepActionsBySteps(steps);
                DALAccessor.Instance.DataLayer.StepCRUD.RemoveByProgramIds(timeProgramIds);
            });
        }

        /// <summary>
        /// Removes the time program r devices by time program ids.
        /// </summary>
        /// <param name="timeProgramIds">The time program ids.</param>
        public void RemoveTimeProgramRDevicesByTimeProgramIds(List<int> timeProgramIds)
        {
            if (timeProgramIds == null || timeProgramIds.Count == 0)
            {
                return;
            }

            // If the programs have no device links, the method returns without calling the data
            // layer.
            List<int> timeProgramRDeviceIds = GetTimeProgramRDeviceByTimeProgramIds(timeProgramIds).ConvertAll<int>(program => program.Id);
            if(timeProgramRDeviceIds.Count == 0)
            {
                return;
            }

            TryCatch(() =>
            {
                DALAccessor.Instance.DataLayer.TimeProgramRDeviceCRUD.RemoveByIds(timeProgramRDeviceIds);
            });
        }

        /// <summary>
        /// Removes the steps by ids.
        /// </summary>
        /// <param name="ids">The Step ids.</param>
        public void RemoveStepsByIds(List<int> ids)
        {
            if (ids == null || ids.Count == 0)
            {
                return;
            }
            TryCatch(() =>
            {
                // Step actions are deleted first, for the same reason as in RemoveAllSteps.
                RemoveStepActionsBySteps(ids);
                DALAccessor.Instance.DataLayer.StepCRUD.RemoveByIds(ids);
            });
        }

        /// <summary>
        /// Removes the empty steps.
        /// </summary>
        private void RemoveEmptySteps()
        {
            List<int> emptySteps =
                GetAllSteps().FindAll(step => step.StepActions == null || step.StepActions.Count == 0)
                .ConvertAll<int>(step => step.Id);
            RemoveStepsByIds(emptySteps);
        }

        /// <summary>
        /// Adds the steps.
        /// </summary>
        /// <param name="steps">The steps.</param>
        /// <param name="timeProgramId">The time program id.</param>
        /// <returns>List of added steps with their actions.</returns>
        public List<StepBO> AddStepsByTimeProgramId(List<StepBO> steps, int timeProgramId)
        {
            if (steps == null || steps.Count == 0 || timeProgramId <= 0)
            {
                return new List<StepBO>();
            }
            // Same all-or-nothing rule per program at 100 steps: 95 existing plus 6 new gives 101
            // and throws before any step is written; 95 plus 5 is allowed. An id of zero or below
            // has already returned empty, so the count here is for a real id.
            int combinedStepsCountForTimeProgram = GetStepsCountByTimeProgramId(timeProgramId) + steps.Count;
            if (combinedStepsCountForTimeProgram > 100)
            {
                throw new TimeProgramMaxElementReachedException("AddSteps error : max count of steps for a time program is " + 100);
            }

            return TryCatch(() =>
            {
                List<StepBO> result = new List<StepBO>();
                steps.ForEach(step =>
                {
                    StepBO addedStep = AddStep(step, timeProgramId);
                    // A step the data layer did not return is skipped, so the result can be
                    // shorter than the input list.
                    if (addedStep == null)
                    {
                        return;
                    }
                    result.Add(addedStep);
                });
                return result;
            });
        }

        /// <summary>
        /// Adds the specified single step.
        /// </summary>
        /// <param name="step">The step.</param>
        /// <param name="timeProgramId">The time program id.</param>
        /// <returns>The step added with the actions</returns>
        private StepBO AddStep(StepBO step, int timeProgramId)
        {
            return
                TryCatch(() =>
                {
                    StepDO stepDO = ObjectConverter.ConvertFromStepBO(step, timeProgramId);
                    // The step is stored first, because its actions need the id the data layer
                    // assigns to it.
                    StepDO addedStep = DALAccessor.Instance.DataLayer.StepCRUD.Add(new List< StepDO> { stepDO } ).FirstOrDefault();
                    if (addedStep == null)
                    {
                        return null;
                    }
                    // Actions are attached to the new step id, not to any id carried by the
                    // incoming step.
                    List<StepActionBO> addedActions =
                        AddStepActions(step.StepActions, addedStep.Id);
                    return ObjectConverter.ConvertFromStepDO(addedStep, addedActions);
                });
        }

        /// <summary>
        /// Updates the steps.
        /// </summary>
        /// <param name="steps">The steps to be updated.</param>
        public void UpdateSteps(List<StepBO> steps)
        {
            if (steps == null || steps.Count == 0)
            {
                return;
            }
            TryCatch(() =>
                {
                    steps.ForEach(UpdateStep);
                });
        }

        #endregion
    }
}
