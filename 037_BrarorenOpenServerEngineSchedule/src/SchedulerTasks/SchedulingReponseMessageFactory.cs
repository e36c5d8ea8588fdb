using System;
using Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.SchedulerEngine.SchedulerTasks
{
    /// <summary>
    /// This class is responsible for creating the different messages send back by 
    /// the scheduling task.
    /// </summary>
    public static class SchedulingReponseMessageFactory
    {
        /// <summary>
        /// Will create a response scheduling task messages according to a enumeration of target
        /// which define the several state returned.
        /// </summary>
        /// <param name="taskId">Id of the task emitting the message.</param>
        /// <param name="target">Enumeration value with the target best corresponding to the message</param>
        /// <returns>The response gateway message caracterizing the task response</returns>
        public static IGatewayMessage CreateResponseMessage(Guid taskId, int target)
        {
            // Stays null when the target matches no handled case, so callers receive null rather
            // than an exception for any other value.
            IGatewayMessage reponse = null;

            // The int is cast without a range check; an undefined value does not throw here and
            // simply falls through to the null result.
            switch ((SchedulerResponseTarget)target)
            {
                case SchedulerResponseTarget.SequenceTaskDoneReached:
                    reponse = new SequenceTaskDoneScheduledMessage(taskId);
                    break;
            }

            return reponse;
        }
    }
}
