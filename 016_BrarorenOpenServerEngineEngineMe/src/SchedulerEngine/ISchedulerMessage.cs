using System;
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    /// <summary>
    /// Scheduler messages carry the message to forward and a date and time that can be set.
    /// </summary>
    public interface ISchedulerMessage : IGatewayMessage
    {
        /// <summary>
        /// Message to send
        /// </summary>
        IGatewayMessage MessageToSend { get; }
        /// <summary>
        /// Message datetime
        /// </summary>
        DateTime MessageDateTime { get; set; }
    }
}
