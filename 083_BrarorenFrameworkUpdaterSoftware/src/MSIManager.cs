/*
 * Runs the install, uninstall or repair action of each MSI of a product in manifest order, and can
 * undo them. PerformMSIActions handles the MSIs one by one and records each success in
 * m_MSIProcessed. When the installer reports it is busy, it raises MSIProcessPaused and blocks
 * until Resume or Cancel signals the shared event. A pending cancel becomes a Rollback, which
 * replays the recorded actions in reverse.
 */
using System.Collections.Generic;
using System.IO;
using Braroren.Framework.Updater.SoftwareUpdater.ManifestObjects;
using log4net;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    public class MSIManager : AManager
    {
        private static ILog LOGGER = LogManager.GetLogger("Braroren.Framework.Updater.MSIManager");

        private List<MSI> m_MSIProcessed = new List<MSI>();

		private Product m_Product;

		private string m_MainMSIProductID;

		private string m_LocalPath;

		private int m_MSITimeout;

		public System.Action<UpdateErrorType> MSIProcessPaused;

        public System.Action<MSI> MSIProcessed;

		public MSIManager(Product product, string mainMSIProductID, string localPath, int msiTimeout)
		{
			m_Product = product;
			m_LocalPath = localPath;
			m_MSITimeout = msiTimeout;
			m_MainMSIProductID = mainMSIProductID;
		}

		public override void Rollback()
		{
			if (LOGGER.IsInfoEnabled)
			{
				LOGGER.Info("Rollbacking MSI manager operations");
			}

			// The recorded list is reversed in place, so the most recent action is undone first.
			m_MSIProcessed.Reverse(); // Rollback in the reverse mode

            foreach (MSI msi in m_MSIProcessed)
            {
                // Undoing stops at the newest recorded MSI whose ProductId equals the main product
                // id given to the constructor. That MSI and every older one keep their action.
                if (msi.ProductId == m_MainMSIProductID)
                {
                    // Stop because we reached a MSI that wasn't processed by the installer
                    break;
                }
                // Repairs are skipped; installs become uninstalls and anything else becomes an
                // install. For example, [A install, B repair, C uninstall] is undone as C install,
                // B skipped, A uninstall.
                if (msi.Action != MSIAction.Repair)
                {
                    MSI reversedMSI = new MSI(msi);

                    reversedMSI.Action = reversedMSI.Action == MSIAction.Install ? MSIAction.Uninstall
                                                                                  : MSIAction.Install;

                    // Rollback failures are only logged, and the loop goes on to the next MSI.
                    int result = reversedMSI.PerformAction(m_LocalPath, m_MSITimeout);

                    if (result == 0)
                    {
                        if (LOGGER.IsInfoEnabled)
                        {
                            LOGGER.Info("Successfully rollbacked MSI: " + Path.GetFileName(reversedMSI.Path));
                        }
                    }
                    else
                    {
                        LOGGER.Error(string.Format("Error while rollbacking MSI ({0}). MSI installer error code: {1} ",
                                          Path.GetFileName(reversedMSI.Path), result));
                    }
                }
            }
		}

		private void FireMSIProcessPaused(UpdateErrorType result)
		{
			if (MSIProcessPaused != null)
			{
				MSIProcessPaused(result);
			}
		}

        private void FireMSIProcessed(MSI msi)
        {
            if (MSIProcessed != null)
            {
                MSIProcessed(msi);
            }
        }
        public  UpdateStepResult PerformMSIActions()
        {
            bool finished;
            int result;

            foreach (MSI msi in m_Product.MSIs)
            {
                finished = false;
                // Each MSI is retried until it succeeds. A cancel is checked before every attempt,
                // including the attempt after a pause.
                do
                {
                    if (HandleCancelRequest())
                    {
                        if (LOGGER.IsInfoEnabled)
                        {
                            LOGGER.Info("MSI manager operations canceled by caller.");
                        }
                        return new UpdateStepResult(UpdateErrorType.Canceled, null);
                    }

                    result = msi.PerformAction(m_LocalPath, m_MSITimeout);

                    if (result == 0)
                    {
                        if (LOGGER.IsInfoEnabled)
                        {
                            LOGGER.Info("MSI successfully processed: " + Path.GetFileName(msi.Path));
                        }
                        m_MSIProcessed.Add(msi);
                        FireMSIProcessed(msi);
                        finished = true;
                    }
                    else if (result == 1618)
                    {
                        // Exit code 1618 is mapped to InstallerAlreadyRunning. Listeners are told,
                        // then the thread waits for Resume, which leads to a retry, or Cancel,
                        // after which the next loop pass rolls back and returns Canceled.
                        FireMSIProcessPaused(UpdateErrorType.InstallerAlreadyRunning);
                        m_WaitingForUserResumingEvent.WaitOne();
                    }
                    else
                    {
                        // Any other code, including the -1 that MSI.PerformAction returns on
                        // timeout, ends the step with InstallingError and the MSI path.
                        LOGGER.ErrorFormat("Error while processing MSI: {0} (error code: {1})", 
                                            Path.GetFileName(msi.Path), result);
                        return new UpdateStepResult(UpdateErrorType.InstallingError, msi.Path);
                    }
                }
                while (!finished);

            }

            return new UpdateStepResult(UpdateErrorType.NoError, null);
        }
    }
}
