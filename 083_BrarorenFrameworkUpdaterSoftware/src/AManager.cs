/*
 * Base for the update step managers. It holds a cancel flag and an auto-reset event that a worker
 * thread blocks on while paused. Cancel and Resume both signal the event. Worker loops call
 * HandleCancelRequest to turn a pending cancel into a rollback.
 */
using log4net;
using System.Threading;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    public abstract class AManager : IManager
    {
        protected static ILog GENERAL_LOGGER = LogManager.GetLogger("Braroren.Framework.Updater");

        protected bool m_CancelRequested;

        protected AutoResetEvent m_WaitingForUserResumingEvent = new AutoResetEvent(false);

        public AManager()
        {
        }

        /// <summary>
        /// Handles a cancel request.
        /// </summary>
        /// <returns>true if the method should return the last result, false otherwise</returns>
        protected virtual bool HandleCancelRequest()
        {
            // When a cancel is pending, the subclass's Rollback runs and the flag is cleared, so
            // one Cancel call leads to one rollback.
            if (m_CancelRequested)
            {
                if (GENERAL_LOGGER.IsInfoEnabled)
                {
                    GENERAL_LOGGER.Info("Cancel requested");
                }
                Rollback();
                m_CancelRequested = false;
                return true;
            }

            return false;
        }

        public virtual void Cancel()
        {
            m_CancelRequested = true;
            m_WaitingForUserResumingEvent.Set();
        }

        public virtual void Resume()
        {
            if (GENERAL_LOGGER.IsInfoEnabled)
            {
                GENERAL_LOGGER.Info("Resume requested");
            }
            m_WaitingForUserResumingEvent.Set();
        }

        public virtual void Rollback()
        {
        }
    }
}
