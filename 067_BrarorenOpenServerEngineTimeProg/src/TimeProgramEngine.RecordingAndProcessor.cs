/*
 * Schedules time-program recordings and hands step actions to devices through a background worker.
 * SendTimeProgramsRecording looks up each program's device links and registers their URNs under
 * the program id. Depending on the recording mode, it starts recording at once or defers it to the
 * next midnight, then passes all the collected one-day windows to the scheduler in a single call.
 * TimeProgramProcessor queues step actions under a lock and signals an auto-reset event, and its
 * worker thread wakes, turns the whole queue into gateway messages, raises CallMethod and clears
 * the queue. Process restarts the worker if the previous one has ended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Server.DAL.DALInterfaces.TimeProgram;
using Braroren.Framework.Messaging;
using log4net;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Open.Server.Engine.EngineMessage;
using Braroren.Open.Server.Devices.AbstractDevices.ADataContract;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects;
using Braroren.Open.Server.Engine.TimeProgramEngine.Tools;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Threading;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALExceptions;
using Braroren.Open.Common;

namespace Braroren.Open.Server.Engine.TimeProgramEngine
{
    public partial class TimeProgramEngine : ASubscriber, IEngine, ITimeProgramEngine, ITimeProgramConfiguration, ITimeProgramRuntime
    {
        #region Logger
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.TimeProgramEngine");
        #endregion
        /// <summary>
        /// Immutable pairing of a step id with the date it refers to.
        /// </summary>
        struct StepSent
        {
            public readonly int Id;
            public readonly DateTime Date;

            public StepSent(int id, DateTime date)
            {
                Id = id;
                Date = date;
            }
        }

        /// <summary>
        /// One scheduled run of a time program: a window of exactly one day from DateStart, plus a
        /// flag that is set for programs whose recording starts at once.
        /// </summary>
        struct TimeProgramSent
        {
            public readonly int Id;

            public readonly DateTime DateStart;
            public readonly DateTime DateEnd;
            public readonly bool RecordImmediately;
            /// <summary>
            /// With this constructor recording is never immediate, and the window spans one day: a
            /// start of 10:00 today gives an end of 10:00 tomorrow.
            /// </summary>
            public TimeProgramSent(int id, DateTime dateStart)
            {
                Id = id;
                DateStart = dateStart;
                DateEnd = dateStart.AddDays(1);
                RecordImmediately = false;
            }

            public TimeProgramSent(int id, DateTime dateStart, bool recordImmediately)
            {
                Id = id;
                DateStart = dateStart;
                DateEnd = dateStart.AddDays(1);
                RecordImmediately = recordImmediately;
            }
        }

        /// <summary>
        /// Null or empty input does nothing, so no scheduler message is fired. Programs in a mode
        /// other than NowRecording or NowDelayed still get their device URNs registered but add no
        /// window.
        /// </summary>
        public void SendTimeProgramsRecording(List<TimeProgramBO> timePrograms)
        {
            if (timePrograms != null && timePrograms.Count > 0)
            {
                List<TimeProgramSent> timeProgramSentList = new List<TimeProgramSent>();
                List<TimeProgramRDeviceBO> timeProgramRDeviceList;
                foreach (TimeProgramBO timeProgram in timePrograms)
                {
                    // Programs are queried one at a time, and an empty result registers nothing
                    // for that id.
                    timeProgramRDeviceList = GetTimeProgramRDeviceByTimeProgramIds(new List<int>() { timeProgram.Id });
                    if (timeProgramRDeviceList.Count > 0)
                    {
                        // Only the URNs are stored, keyed by the program id, so the entry records
                        // which devices belong to that program.
                        m_TimeProgramRDeviceSubscribeMessage.Add(timeProgram.Id, timeProgramRDeviceList.Select(d => d.DeviceUrn).ToList());
                    }
                    if (timeProgram.RecordingMode == Braroren.Open.Common.Enumerations.RecordingMode.NowRecording)
                    {
                        // For an immediate program the window starts now with the flag true, and
                        // recording is started right after the window is queued.
                        timeProgramSentList.Add(new TimeProgramSent(timeProgram.Id, DateTime.Now, true));
                        StartRecording(timeProgram);
                    }
                    else if (timeProgram.RecordingMode == Braroren.Open.Common.Enumerations.RecordingMode.NowDelayed)
                    {
                        // DateTime.Today is midnight, so a program delayed at 15:30 gets a window
                        // running from the next midnight to the midnight after.
                        timeProgramSentList.Add(new TimeProgramSent(timeProgram.Id, DateTime.Today.AddDays(1)));
                    }
                }
                // This is fired once with all windows, even when the list is empty because every
                // program was in another mode.
                FireSchedulerTimeMessage(timeProgramSentList);
            }
        }

        /// <summary>
        /// Returns true only while no program has device URNs registered; registering any program
        /// with at least one device link makes it false.
        /// </summary>
        public bool CanAddTimeProgramRecording()
        {
            return m_TimeProgramRDeviceSubscribeMessage.Count == 0;
        }
    }

    /// <summary>
    /// Works as a single-consumer queue: callers append through Process(list), the worker thread
    /// drains it, and m_ListLocker guards the list between them.
    /// </summary>
    internal class TimeProgramProcessor
    {
        #region Fields
        private const string THREADNAME = "Thread used for time program processing";
        private static readonly ILog logger = LogManager.GetLogger("Server.Engine.TimeProgramEngine");
        #endregion

        #region Members
        /// <summary>
        /// Replaced by a new thread whenever the previous one has finished.
        /// </summary>
        private System.Threading.Thread m_ProcessingThread;
        /// <summary>
        /// Holds pending actions; Process(list) appends to it and TreatStepActions empties it, both
        /// under m_ListLocker.
        /// </summary>
        private List<Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.StepActionBO> m_StepToProcess = new List<Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.StepActionBO>();
        #endregion

        #region Events
        /// <summary>
        /// Raised on the worker thread with the messages for one batch; if no handler is attached,
        /// the batch is built and then dropped.
        /// </summary>
        public event Action<List<IGatewayMessage>> CallMethod;
        #endregion

        #region Constructor
        public TimeProgramProcessor() { }
        #endregion

        #region Methods
        ///<summary>
        /// Start the TimeProgramProcessor
        ///</summary>
        public void Start()
        {
            // Starts the worker only if there is none or the last one ended, so calling Start
            // twice does not create a second thread.
            ThreadAlive();
        }

        ///<summary>
        /// Restart if necessary the processing thread
        ///</summary>
        private void ThreadAlive()
        {
            // Restart if necessary the processing thread
            if ((m_ProcessingThread == null) || (m_ProcessingThread.Join(0)))
            {
                // only if the thread is not dead
                if (m_ProcessingThread != null)
                {
                    // Join(0) returned true, meaning the earlier thread had ended, for example
                    // after an exception left its loop, so this is a restart.
                    logger.Debug("TimeProgramProcessor IsThreadAlive the time program processing thread was restarted");
                }
                this.InitializeProcessingThread();
            }
        }

        ///<summary>
        ///Initialize and Start the processing thread only if it does not exist
        ///</summary>                        
        private void InitializeProcessingThread()
        {
            // A failure to create or start the thread is only logged, and the processor then has
            // no worker until the next Process call tries again through ThreadAlive.
            try
            {
                // Creation of the Processing Thread
                this.m_ProcessingThread = new Thread(new ThreadStart(Process));
                this.m_ProcessingThread.Name = THREADNAME;
                // start the thread
                this.m_ProcessingThread.Start();
            }
            catch (Exception ex)
            {
                logger.Error("Time Program Processor Start " + ex.Message, ex);
            }
        }

        public void Stop()
        {
            // Clearing the flag alone would leave the worker blocked in WaitOne, so the event is
            // set to wake it; the worker then sends whatever is queued once more and leaves the
            // loop.
            try
            {
                // stop the Process main loop
                this.m_ContinueLoop = false;
                // for exit the internal loop                
                this.m_RunTimeProgramEvent.Set();
                // Join(0) does not wait, so Stop can return before the worker has exited.
                if (m_ProcessingThread != null)
                {
                    // Check whether the thread has ended, without waiting
                    this.m_ProcessingThread.Join(0);
                }
            }
            catch (Exception ex)
            {
                logger.Error("Time Program Processor stop " + ex.Message, ex);
            }
        }

        private void Process()
        {
            try
            {
                // An exception thrown while sending ends this loop, and the thread is only
                // recreated by the next Process(list) call.
                while (this.m_ContinueLoop)
                {
                    // AutoResetEvent resets itself after releasing the wait, so several Set calls
                    // made before the worker wakes collapse into one pass, and that pass still
                    // drains every queued action.
                    this.m_RunTimeProgramEvent.WaitOne();
                    this.TreatStepActions();
                }
            }
            catch (Exception ex)
            {
                logger.Error("Processor Thread error while processing a step action " + ex.Message, ex);
            }
        }

        ///<summary>
        /// Process a time program step to execute via a device message.
        ///</summary>
        public void Process(List<Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.StepActionBO> stepActions)
        {
            // Returns before taking the lock, so null or empty input neither queues anything nor
            // restarts the worker.
            if (stepActions == null || stepActions.Count == 0)
            {
                return;
            }
            lock (m_ListLocker)
            {
                // Checked under the lock so that a finished worker is replaced before the new
                // actions are queued and signalled.
                ThreadAlive();
                this.m_StepToProcess.AddRange(stepActions);
                m_RunTimeProgramEvent.Set();
            }
        }

        private void TreatStepActions()
        {
            // The lock is held while sending, so Process callers block until the CallMethod
            // handlers return.
            lock (m_ListLocker)
            {
                // The list itself is passed to the sender and only cleared after sending
                // completes.
                SendDeviceActions(this.m_StepToProcess);
                m_StepToProcess.Clear();
            }
        }

        ///<summary>
        /// Executes a SendSchedulerControlValueRequest of the given step action. 
        /// It creates a SendSchedulerControlValue message and sends it to EngineGateway.   
        ///</summary>                        
        private void SendDeviceActions(List<Braroren.Open.Server.Engine.BusinessObjects.TimeProgramEngineBusinessObjects.StepActionBO> actions)
        {
            // Create the list of messages of the method call
            List<IGatewayMessage> messages = MessageFactory.CreateCallMethodMessages(actions);

            // Use the reference object to signal the sending of messages
            if (this.CallMethod != null && messages != null)
            {
                // Handlers run synchronously on the worker thread while the list lock is held.
                this.CallMethod(messages);
            }
        }
        #endregion

        /// <summary>
        /// Starts unsignalled, so the worker waits until the first batch arrives or Stop is called.
        /// </summary>
        protected System.Threading.AutoResetEvent m_RunTimeProgramEvent = new System.Threading.AutoResetEvent(false);
        private object m_ListLocker = new object();

        /// <summary>
        /// Nothing here sets it back to true, so a worker created after Stop finds it false and
        /// exits at once.
        /// </summary>
        private bool m_ContinueLoop = true;
    }
}
