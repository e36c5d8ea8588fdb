/*
 * Parameterless notice that the system time changed, carrying nothing beyond the base message.
 */
using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    public class SystemTimeHasChangedMessage : AGatewayMessageBase
    {
        public SystemTimeHasChangedMessage() : base() { }
    }
}
