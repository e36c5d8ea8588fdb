using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.DeviceEngine
{
    /// <summary>
    /// Message conveying a response sent by the SecurityEngine to SchedulerEngine
    /// used to indicate that the blocking job is done
    /// </summary>
    public class SecurityBlockingDoneMessage : SecurityActionMessage
    {

        /// <summary>
        /// Reply meaning the blocking job has finished. It carries no data of its own.
        /// </summary>
        public SecurityBlockingDoneMessage()
        {

        }

    }
}
