using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.EngineMessage.DeviceEngine;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.TimeProgramEngine;
using log4net;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Server.Engine.EngineMessage.TimeProgramEngine;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Open.Server.Engine.TimeProgramEngine.Tools;

namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    public partial class TimeProgramEngine : ASubscriber,
        IEngine,
        ITimeProgramEngine,
        ITimeProgramConfiguration,
        ITimeProgramRuntime

    {
        /// <summary>
        /// Treat play step message
        /// </summary>
        /// <param name="playStepsMessage">playStepMessage</param>
        private void TreatPlayStepsMessage(PlayStepsMessage playStepsMessage)
        {
            if (playStepsMessage != null)
            {
                //remove scheduler task id
                lock (((ICollection)m_RegisteredSchedulerTimeTasks).SyncRoot)
                {
                    // The scheduler task that raised this message has fired, so its id is dropped
                    // from the registry under the collection's SyncRoot, because other threads
                    // also touch m_RegisteredSchedulerTimeTasks.
                    m_RegisteredSchedulerTimeTasks.Remove(playStepsMessage.CorrelationId);
                }

                // Exceptions are loaded once for DateTime.Today before the loop, so every step in
                // this message is checked against the same day's exceptions, even if the loop runs
                // across midnight.
                List<ProgramExceptionBO> exceptions = GetProgramExceptionsByDayAndTimeProgramType(DateTime.Today, new List<TimeProgramType> { TimeProgramType.MultiApplication });
                int houseId = GetCurrentHouseStatusId();
                // This maps each key to only the ids of its programs, which is the form
                // GetTimeProgramStateByStep takes. It is built once per message from the house
                // status read just above.
                var dicTimeProgramByHouseId = GetTimeProgramsByHouseStatusId(houseId)
                                               .ToDictionary(pair => pair.Key, pair => pair.Value.ConvertAll(program => program.Id));
                // Steps are played in the order of StepsIds. Only a suspended program is skipped
                // outright, and PlayImmediately overrides even that.
                foreach (int stepId in playStepsMessage.StepsIds)
                {
                    // The state is resolved per step, so steps from programs in different states
                    // can be mixed in one message.
                    var programState = GetTimeProgramStateByStep(dicTimeProgramByHouseId, stepId);
                    
                    // If the play is immediate or the program is not suspended, play this step
                    if ((playStepsMessage.PlayImmediately || programState != ProgramState.SUSPENDED))
                    {
                        
                        // If play is immediate or program is normal take all actions, else only the actions with state ALL
                        var stepActions = playStepsMessage.PlayImmediately ||
                            programState == ProgramState.NORMAL ? GetStepActionsByStepId(stepId) :
                            GetStepActionsByStepId(stepId).FindAll(step => step.State == StepActionState.ALL);

                        // if the program is not normal, remove the actions excepted for today
                        if (!playStepsMessage.PlayImmediately && programState != ProgramState.NORMAL)
                        {
                            // Applies only when the play isn't immediate and the program isn't
                            // NORMAL. Any action whose Id, as a string, matches the Target of one
                            // of today's MultiApplication exceptions is dropped, so an exception
                            // with Target "12" removes action 12.
                            stepActions.RemoveAll(action => exceptions.Exists(exception => exception.Target == action.Id.ToString() && exception.Type == TimeProgramType.MultiApplication));
                        }

                        // Log all actions
                        stepActions.ForEach(action =>
                            {
                                string message = String.Format("Send action : Id {0} / Target {1} / Method {2} / Param {3} / Type {4}",
                                    action.Id, action.Target, action.Method, action.Param, action.Type.ToString());
                                logger.Info(message);
                            });
                        // The processor is called even when stepActions is empty. FireStepPlayed
                        // below is raised only when at least one action remained after filtering.
                        m_TimeProgramProcessor.Process(stepActions);
                        if (stepActions.Count > 0)
                        {
                            // Fire that this Time Program is played
                            FireStepPlayed(stepId);
                        }
                    }
                }
                // if play is not immediate
                if (playStepsMessage.PlayImmediately == false)
                {
                    // get next step to play
                    GetNextSteps(true);

                    // remove current steps from sent list
                    m_StepsSent.RemoveAll(step => playStepsMessage.StepsIds.Contains(step.Id));
                }
            }
            else if(logger.IsDebugEnabled) logger.Debug(String.Format("TimeProgramEngine TreatPlayStepsMessage playStepsMessage null"));
        }

        /// <summary>
        /// Treat start recording message
        /// </summary>
        /// <param name="startRecordingMessage">message to start recording</param>
        private void TreatStartRecordingMessage(StartRecordingMessage startRecordingMessage)
        {
            if (startRecordingMessage != null)
            {
                int houseId = GetCurrentHouseStatusId();
                var dicTimeProgramByHouseId = GetTimeProgramsByHouseStatusId(houseId)
                                               .ToDictionary(pair => pair.Key, pair => pair.Value.ConvertAll(program => program.Id));

                foreach (int timeProgramId in startRecordingMessage.TimeProgramIds)
                {
                    var programState = GetTimeProgramState(dicTimeProgramByHouseId, timeProgramId);
                    // If time program is suspended don't start recording
                    if (programState != ProgramState.SUSPENDED)
                    {
                        // The program is loaded without steps or actions. It is picked only if its
                        // RecordingMode is ToRecord; any other mode gives null, and only a debug
                        // message is logged.
                        var timeProgram = GetTimeProgramsWithoutDataByIds(new List<int> { timeProgramId }).
                                                FindAll(program => program.RecordingMode == RecordingMode.ToRecord).FirstOrDefault();
                        if (timeProgram != null)
                        {
                            StartRecording(timeProgram);
                        }
                        else if(logger.IsDebugEnabled) logger.Debug(String.Format("TimeProgramEngine TreatStartRecordingMessage timeProgram not found"));
                    }
                }
            }
            else if(logger.IsDebugEnabled) logger.Debug(String.Format("TimeProgramEngine TreatStartRecordingMessage startRecordingMessage null"));
        }

        /// <summary>
        /// Treat Stop Recording message
        /// </summary>
        /// <param name="endRecordingMessage">Message, to stop recording</param>
        private void TreatEndRecordingMessage(EndRecordingMessage endRecordingMessage)
        {
            if (endRecordingMessage != null)
            {
                int houseId = GetCurrentHouseStatusId();
                var dicTimeProgramByHouseId = GetTimeProgramsByHouseStatusId(houseId)
                                               .ToDictionary(pair => pair.Key, pair => pair.Value.ConvertAll(program => program.Id));

                foreach (int timeProgramId in endRecordingMessage.TimeProgramIds)
                {
                    var programState = GetTimeProgramState(dicTimeProgramByHouseId, timeProgramId);
                    // If time program is suspended don't stop recording
                    if (programState != ProgramState.SUSPENDED)
                    {
                        // Only a program currently in RecordingMode.Recording is closed. It is set
                        // back to None with the success description and then saved, so one that
                        // was never started is left unchanged.
                        var timeProgram = GetTimeProgramsWithoutDataByIds(new List<int> { timeProgramId }).
                                                FindAll(program => program.RecordingMode == RecordingMode.Recording).FirstOrDefault();
                        if (timeProgram != null)
                        {
                            // recording mode None
                            timeProgram.RecordingMode = RecordingMode.None;
                            // Description
                            timeProgram.Description = "K_TIME_PROGRAM_RECORD_SUCCESSFUL";
                            UpdateTimePrograms(new List<TimeProgramBO> { timeProgram });
                        }
                        else if(logger.IsDebugEnabled) logger.Debug(String.Format("TimeProgramEngine TreatEndRecordingMessage timeProgram not found"));
                    }
                }
            }
            else if(logger.IsDebugEnabled) logger.Debug(String.Format("TimeProgramEngine TreatEndRecordingMessage endRecordingMessage null"));
        }

        /// <summary>
        /// Treat device Read Response Message
        /// </summary>
        /// <param name="deviceReadResponseMessage">The Device Read Response Message</param>
        private void TreatDeviceReadResponseMessage(DeviceReadResponseMessage deviceReadResponseMessage)
        {
            if(deviceReadResponseMessage != null)
            {
                // Only the first key of m_TimeProgramRDeviceSubscribeMessage is used, so the
                // response is tied to that one program. An empty map yields 0, which fails the
                // check below.
                int timeProgramId = m_TimeProgramRDeviceSubscribeMessage.Keys.FirstOrDefault();
                // The response is handled only when its CorrelationId matches a subscribe message
                // this engine sent. Other device read responses are ignored.
                if (timeProgramId > 0 && m_subscribeMessages.FirstOrDefault(msg => msg.Id == deviceReadResponseMessage.CorrelationId) != null)
                {
                    // First() throws if the program with this id no longer exists in the data
                    // layer.
                    var timeProgram = GetTimeProgramsByIds(new List<int> { timeProgramId }).First();
                    m_TimeProgramGenerator.GenerateStepAction(timeProgram, deviceReadResponseMessage);
                }
                else if(logger.IsDebugEnabled) logger.Debug(String.Format("TimeProgramEngine DeviceReadResponseMessage deviceReadResponseMessage Id of timeprogram is incorrect"));
                
            }
            else if(logger.IsDebugEnabled) logger.Debug(String.Format("TimeProgramEngine DeviceReadResponseMessage deviceReadResponseMessage null"));
        }

        /// <summary>
        /// Check if Engine is running fine
        /// </summary>
        public bool Check()
        {
            // This holds only after Start has set the running flag and created the processor.
            // Because Start catches its own exceptions, a failed start can still report true here.
            return (IsRunning && m_TimeProgramProcessor != null);
        }

        /// <summary>
        /// Start the Time Program Engine
        /// </summary>
        public void Start()
        {
            try
            {
                // The flag is set before anything else, so if a later step throws, IsRunning stays
                // true. The exception is only logged.
                m_IsRunning = true;

                // Create new Process
                m_TimeProgramProcessor = new TimeProgramProcessor();

                // Register call method Event
                m_TimeProgramProcessor.CallMethod += FireCallMethod;

                // do initialise
                InitializeEngine();

                // Start Subscriber
                StartMessageProcessing();

                // Register to TimeProgramConfiguration event
                m_TimeProgramConfiguration.TimeProgramItemsChanged += OnTimeProgramItemsChanged;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so callers of Start are never told that
                // it failed.
                logger.Error(String.Format("Time Program Engine Start {0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Stop the TimeProgram Engine
        /// </summary>
        public void Stop()
        {
            try
            {
                // Each teardown step is null-guarded, so Stop can run after a partial Start. The
                // first exception still skips every step after it.
                m_IsRunning = false;

                if (m_TimeProgramProcessor != null)
                {
                    // Unregister call method Event
                    m_TimeProgramProcessor.CallMethod -= FireCallMethod;
                    // The CallMethod handler is detached before the processor stops, so no call is
                    // forwarded during shutdown.
                    m_TimeProgramProcessor.Stop();
                }

                if (m_TimeProgramConfiguration != null)
                {
                    // Unregister to TimeProgramConfiguration event
                    m_TimeProgramConfiguration.TimeProgramItemsChanged -= OnTimeProgramItemsChanged;
                    
                    // clean and stop all running scheduler
                    m_TimeProgramConfiguration.Clean();
                }

                // Uninitialise Engine
                UninitializeEngine();

                // Stop Subscriber
                StopMessageProcessing();
            }
            catch (Exception ex)
            {
                logger.Error(String.Format("Time Program Engine Stop {0}", ex.Message), ex);
            }
        }

        /// <summary>
        /// Restart the engine
        /// </summary>
        public void Restart()
        {
            //stop current engine
            Stop();

            //start engine
            Start();
        }

        /// <summary>
        /// Retrieve the description of the engine
        /// </summary>
        public string Description
        {
            get { return "Time Program Engine used to execute TimeProgram"; }
        }

        /// <summary>
        /// Get if the Engine Is Running
        /// </summary>
        public bool IsRunning
        {
            get { return m_IsRunning; }
        }

        /// <summary>
        /// Get calendar definition
        /// </summary>
        public GetCalendarDefinitionResultBO GetCalendarDefinition()
        {
            return m_TimeProgramConfiguration.GetCalendarDefinition();
        }

        /// <summary>
        /// Get Time Program Items
        /// </summary>
        /// <param name="timeProgramItems">Parameter</param>
        public GetTimeProgramItemsResultBO GetTimeProgramItems(List<GetTimeProgramItemsBO> timeProgramItems)
        {
            return m_TimeProgramConfiguration.GetTimeProgramItems(timeProgramItems);
        }

        /// <summary>
        /// Update Time Program Items
        /// </summary>
        /// <param name="timeProgramOperations">Operation</param>
        public UpdateTimeProgramItemsResultBO UpdateTimeProgramItems(List<TimeProgramOperationBO> timeProgramOperations)
        {
            return m_TimeProgramConfiguration.UpdateTimeProgramItems(timeProgramOperations);
        }

        /// <summary>
        /// Send Actions Now
        /// </summary>
        /// <param name="actions">Actions</param>
        public SendActionsResult SendActions(List<TimeProgramActionBO> actions)
        {
            return m_TimeProgramConfiguration.SendActions(actions);
        }

        /// <summary>
        /// Time program items changed
        /// </summary>
        public event Action<ChangeActionEvent, List<ITimeProgramBO>> TimeProgramItemsChanged;

        /// <summary>
        /// Development of the TimeProgramItemsChanged
        /// </summary>
        /// <param name="actionEvent">action on TimeProgram</param>
        /// <param name="timePrograms">TimeProgram</param>
        private void OnTimeProgramItemsChanged(ChangeActionEvent actionEvent, List<ITimeProgramBO> timePrograms)
        {
            // A null or empty list is never forwarded to subscribers.
            if (timePrograms != null && timePrograms.Count > 0)
            {
                FireTimeProgramItemsChanged(actionEvent, timePrograms);
            }
        }

        /// <summary>
        /// Fire the TimeProgramItemsChanged
        /// </summary>
        /// <param name="actionEvent">action on TimeProgram</param>
        /// <param name="timePrograms">TimeProgram</param>
        private void FireTimeProgramItemsChanged(ChangeActionEvent actionEvent, List<ITimeProgramBO> timePrograms)
        {
            // The check and the invoke read the event field twice. A subscriber that leaves
            // between them would cause a NullReferenceException.
            if (TimeProgramItemsChanged != null)
            {
                TimeProgramItemsChanged(actionEvent, timePrograms);
            }
        }

        /// <summary>
        /// Get all time programs
        /// </summary>
        public List<TimeProgramBO> GetAllTimePrograms()
        {
            // Each read goes through TryCatch, so a data layer failure is handled by that helper
            // and not passed on as-is.
            return TryCatch(() =>
            {
                var programs = DALAccessor.Instance.DataLayer.TimeProgramCRUD.Get();
                return GetTimeProgramsWithData(programs);
            });
        }

        /// <summary>
        /// Get Time program with Data like steps and actions
        /// </summary>
        /// <param name="programs"></param>
        private List<TimeProgramBO> GetTimeProgramsWithData(List<TimeProgramDO> programs)
        {
            // A null result from the data layer becomes an empty list, never null.
            if (programs == null)
            {
                return new List<TimeProgramBO>();
            }

            // get steps
            var steps = DALAccessor.Instance.DataLayer.StepCRUD.GetByProgramIds(programs.ConvertAll(program => program.Id));

            // Programs are keyed by their DO instance. Each program gets its step ids, or an empty
            // list when it has none, so it is always present in the result.
            var timeProgramsWithData = new Dictionary<TimeProgramDO, List<int>>();
            programs.ForEach(program =>
            {
                var listSteps = new List<StepDO>();
                // The list allocated just above is replaced by TryGetValue. On a miss it is left
                // as null and is not used.
                if (steps.TryGetValue(program.Id, out listSteps))
                {
                    timeProgramsWithData.Add(program, listSteps.ConvertAll(step => step.Id));
                }
                else
                {
                    timeProgramsWithData.Add(program, new List<int>());
                }
            });
            return ObjectConverter.ConvertFromListTimeProgramDO(timeProgramsWithData);
        }

        /// <summary>
        /// get count of time program
        /// </summary>
        /// <returns>number of existing time program</returns>
        public int GetTimeProgramsCount()
        {
            return TryCatch(() => DALAccessor.Instance.DataLayer.TimeProgramCRUD.GetCount());
        }

        /// <summary>
        /// Get the Time Programs associated with the ids
        /// </summary>
        /// <param name="ids">Ids of the Time Program</param>
        /// <returns>The Time program associated with the id</returns>
        public List<TimeProgramBO> GetTimeProgramsByIds(List<int> ids)
        {
            // A null or empty id list returns an empty list without querying the data layer.
            if (ids == null || ids.Count == 0)
            {
                return new List<TimeProgramBO>();
            }
            return TryCatch(() => 
                {
                    var programs = DALAccessor.Instance.DataLayer.TimeProgramCRUD.GetByIds(ids);
                    return GetTimeProgramsWithData(programs);
                });
        }


        /// <summary>
        /// Get the Time Programs without Data (like TimeProgramStep and stepAction)
        /// </summary>
        /// <param name="ids">Ids of the Time Program</param>
        /// <returns>The Time programs associated with the id</returns>
        private List<TimeProgramBO> GetTimeProgramsWithoutDataByIds(List<int> ids)
        {
            // A null or empty id list returns an empty list without querying the data layer. Steps
            // and actions are never loaded here, which is enough for the recording-mode checks.
            if (ids == null || ids.Count == 0)
            {
                return new List<TimeProgramBO>();
            }
            return TryCatch(() =>
                {
                    var programs = DALAccessor.Instance.DataLayer.TimeProgramCRUD.GetByIds(ids);
                    return ObjectConverter.ConvertFromListTimeProgramDO(programs);
                });
        }
    }
}
