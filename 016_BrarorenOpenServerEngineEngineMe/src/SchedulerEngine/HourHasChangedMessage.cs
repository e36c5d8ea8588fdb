/*
 * Signals an hour change and carries the time the sender supplied, stored unchanged. The message
 * never reads the clock itself, so the value reflects when it was created, not when it is
 * received.
 */
using System;
using Braroren.Framework.Messaging;


namespace Braroren.Open.Server.Engine.EngineMessage.SchedulerEngine
{
    /// <summary>
    /// Message conveying a signal indicating that the current hour changed
    /// </summary>
    public class HourHasChangedMessage : AGatewayMessageBase
    {
        private DateTime m_CurrentDateTime;
        #region constructor
        public HourHasChangedMessage(DateTime time)
        {
            m_CurrentDateTime = time;
        }
        #endregion constructor

        #region Properties
        public DateTime CurrentDateTime
        {
            get { return m_CurrentDateTime; }
        }
        #endregion Properties
    }
}
