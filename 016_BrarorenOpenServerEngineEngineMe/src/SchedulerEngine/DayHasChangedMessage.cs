using Braroren.Framework.Messaging;

namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    /// <summary>
    /// Message conveying a signal indicating that the current day changed
    /// </summary>
    public class DayHasChangedMessage : AGatewayMessageBase
    {
       
        #region constructor
        /// <summary>
        /// Signal with no data. Receivers read the date themselves.
        /// </summary>
        public DayHasChangedMessage()
        {

        }
        #endregion constructor
    }
}
