using System;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;

namespace Braroren.Open.Server.Engine.SchedulerEngine.SchedulerTasks
{
    /// <summary>
    /// One-shot task: it fires once at the requested date and time and is then flagged for removal.
    /// </summary>
    public class TimeTask : AScheduledTask
    {
        private DateTime m_DateTimeToWait;

        #region ### Propriétés ###

        /// <summary>
        /// Date time at which the scheduled event is desired to occur.
        /// </summary>
        public DateTime DateTimeToWait
        {
            get 
            { 
                return m_DateTimeToWait; 
            }
            // Setting this later does not move NextStartDateTime, which was fixed in the
            // constructor.
            set 
            { 
                m_DateTimeToWait = value; 
            }
        }

        #endregion ### Propriétés ###


        public TimeTask(ISchedulerMessage schedulerMessage)
            : base(schedulerMessage)
        {
            // Direct cast, so a message of any other type throws InvalidCastException at
            // construction.
            SchedulerTimeMessage message = (SchedulerTimeMessage)schedulerMessage;

            m_DateTimeToWait = message.DateTimeToWait;
            // Marks the task as one-shot so it is removed after it first fires rather than being
            // rescheduled.
            m_RemoveTask = true;

            // The first and only start time is the requested time itself, since the next-start
            // calculation and updates do nothing for this task.
            m_NextStartDateTime = m_DateTimeToWait;
        }


        #region ### Methods ###

        /// <summary>
        /// Will calculate the next start date time
        /// </summary>
        public override void CalculateNextStartDateTime()
        {
        }

        /// <summary>
        /// Method that has to be overridden in order to update the start date time.
        /// </summary>
        public override void UpdateStartDateTime()
        {
        }

        /// <summary>
        /// Method which will update the start date time for a specified programming.
        /// </summary>
        public void UpdateStartDateTime(DateTime oldDateTime, DateTime newDateTime)
        {
        }

        #endregion ### Methods ###
    }
}
