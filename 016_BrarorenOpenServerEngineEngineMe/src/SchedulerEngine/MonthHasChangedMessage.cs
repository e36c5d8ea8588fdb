using Braroren.Framework.Messaging;


namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    /// <summary>
    ///  Message conveying a signal indicating that the current month changed
    /// </summary>
    public class MonthHasChangedMessage : AGatewayMessageBase
    {
        #region constructor
        /// <summary>
        /// Signal with no data. Receivers read the date themselves.
        /// </summary>
        public MonthHasChangedMessage()
        {

        }
        #endregion constructor
    }
}
