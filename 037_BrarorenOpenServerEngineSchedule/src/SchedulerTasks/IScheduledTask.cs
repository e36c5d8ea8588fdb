using System;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.SchedulerEngine.SchedulerTasks
{
    /// <summary>
    /// Interface that has to be implemented by the scheduling tasks.
    /// </summary>
    public interface IScheduledTask : IComparable
    {
        /// <summary>
        /// Message that will have to be sent once the task will be scheduled.
        /// </summary>
        IGatewayMessage MessageToSend
        {
            get;
        }

        /// <summary>
        /// Next start date and time of the desired message.
        /// </summary>
        DateTime NextStartDateTime
        {
            // Read when the task is due to fire; implementations that reschedule keep this current
            // through CalculateNextStartDateTime.
            get;
        }

        /// <summary>
        /// Unique identifier of the task.
        /// </summary>
        Guid Id
        {
            // Passed as taskId when the reply message is built, tying the response to this task.
            get;
        }

        /// <summary>
        /// Checks if the task has to be removed.
        /// </summary>
        bool RemoveTask
        {
            // When true, the task is meant to be dropped once it fires instead of being scheduled
            // again.
            get;
        }

        /// <summary>
        /// Checks if the task has to be cancelled.
        /// </summary>
        bool IsTaskCancelled
        {
            get;
        }

        /// <summary>
        /// Method that has to be overridden in order to calculate the next start date time.
        /// </summary>
        void CalculateNextStartDateTime();

        /// <summary>
        /// Method that has to be overridden in order to update the start date time.
        /// </summary>
        void UpdateStartDateTime();

        /// <summary>
        /// Clean the timer used for the task.
        /// </summary>
        void CleanTaskInstance();
    }
}
