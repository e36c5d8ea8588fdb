/*
 * Checks whether processes with a given name are running before an update step, and lets the user
 * either close them or cancel. ProcessRunningProcesses raises ProcessPaused with their
 * descriptions and blocks on the shared event. Resume kills all matching processes; Cancel does
 * not. Each stores its outcome in m_LastResult before signalling, and the blocked call then
 * returns it. StartNewProcess is a static helper that launches an executable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using log4net;

namespace Braroren.Framework.Updater.SoftwareUpdater
{
    public class ProcessManager : AManager
    {
        private static ILog LOGGER = LogManager.GetLogger("Braroren.Framework.Updater.ProcessManager");

        /// <summary>
        /// Assigned by Resume or Cancel before they call Set, so the value is in place when
        /// ProcessRunningProcesses wakes and returns it.
        /// </summary>
        private UpdateStepResult m_LastResult;

        public System.Action<List<String>> ProcessPaused;
        private string m_ProcessName;

		private int m_KillWaitTimeout;

        public UpdateStepResult ProcessRunningProcesses()
        {
            List<String> openProcesseses = CheckRunningProcesses();

            // A null list means no process matched or the lookup failed. It counts the same as
            // none running: NoError without pausing.
            if (openProcesseses != null && openProcesseses.Count > 0)
            {
                ProcessPaused(openProcesseses);
                m_WaitingForUserResumingEvent.WaitOne();
                return m_LastResult;
            }
            else
            {
                return new UpdateStepResult(UpdateErrorType.NoError, null);
            }
        }

        private void FireProcessPaused(List<String> processes)
        {
            if (ProcessPaused != null)
            {
                ProcessPaused(processes);
            }
        }

		private List<String> CheckRunningProcesses()
		{
            List<String> processesFileVersionsInfo = null;

			if(LOGGER.IsInfoEnabled)
			{
				LOGGER.InfoFormat("Check whether {0} is running",m_ProcessName);
			}

			
			try
			{
				Process[] processes = Process.GetProcessesByName(m_ProcessName);
				if( processes.Length > 0)
				{
                    processesFileVersionsInfo = new List<String>();
                    foreach (Process p in processes)
                    {
                        try
                        {
                            // The file description from the executable's version info is shown to
                            // the user. If the main module can't be read, the plain process name
                            // is used instead.
                            processesFileVersionsInfo.Add(FileVersionInfo.GetVersionInfo(p.MainModule.FileName).FileDescription);
                        }
                        catch (System.Exception exc)
                        {
                            LOGGER.Warn(string.Format("Could not read the main module of process '{0}'", p.ProcessName), exc);
                            processesFileVersionsInfo.Add(p.ProcessName);
                        }
                        
                    }
				}
                else if (LOGGER.IsInfoEnabled)
				{
					LOGGER.InfoFormat("Could not fetch Process instance having a process name of '{0}'.", m_ProcessName);
				}
			}
			catch(System.Exception exc)
			{
				LOGGER.Error(string.Format("GetProcessesByName: Error while trying to fetch the process '{0}'", m_ProcessName), exc);
				
			}
			
			return processesFileVersionsInfo;
		}
		
		public static bool StartNewProcess(string processFilePath, string arguments)
		{
			bool result = true;
			try
			{
				if (LOGGER.IsInfoEnabled)
				{
					LOGGER.Info("Starting " + processFilePath);
				}
				
				Process process = new Process();
                
				process.StartInfo.FileName = processFilePath;
				process.StartInfo.Arguments = arguments;

                // Major version 6 or above asks for elevation through the "runas" verb; older
                // versions start the process without it.
                if (Environment.OSVersion.Version.Major >= 6) // Windows Vista or higher
                {
                    process.StartInfo.Verb = "runas"; // Request Administrator rights
                }

				// Returns false when Start reports no new process, or when it throws, for example
				// for a missing file.
				result = process.Start();

			}
			catch(System.Exception exc)
			{
				LOGGER.Error(string.Format("Couldn't launch process '{0}'", processFilePath), exc);
				result = false;
			}
			return result;
		}
		
		/// <summary>
		/// Same launch with an empty argument string.
		/// </summary>
		public static bool StartNewProcess(string processFilePath)
		{
			return StartNewProcess(processFilePath,string.Empty);
		}
		
		private bool KillAllProcesses()
		{
			// The result becomes false when any process fails to exit within m_KillWaitTimeout
			// milliseconds or the lookup throws. A process that had already exited
			// (InvalidOperationException) only logs a warning and leaves the result true.
			bool result = true;
			try
			{
				Process[] processes = Process.GetProcessesByName(m_ProcessName);
				if(processes.Length > 0)
				{
                    foreach (Process process in processes)
					{
						if (LOGGER.IsInfoEnabled)
						{
							LOGGER.Info("Killing process " + process.ProcessName);
						}
						try
						{
							process.Kill();
							if (! process.WaitForExit(m_KillWaitTimeout))
								result = false;
						}
						catch (System.InvalidOperationException exc)
						{
							if (LOGGER.IsWarnEnabled)
							{
								LOGGER.Warn(
									string.Format("Error while trying to kill the process '{0}' (already exited)", process.ProcessName), exc);
							}
						}
					}
				}
				else if (LOGGER.IsInfoEnabled)
				{
					LOGGER.InfoFormat("Could not fetch Process instance having a process name of '{0}'.", m_ProcessName);
				}
			}
			catch(System.Exception exc)
			{
				LOGGER.Error(string.Format("GetProcessesByName: Error while trying to fetch the process '{0}'", m_ProcessName), exc);
				result = false;
			}
			return result;
		}

		public ProcessManager(string processName, int timeout)
		{
			m_ProcessName = processName;
			m_KillWaitTimeout = timeout;
		}

        public override void Cancel()
        {
            if (LOGGER.IsInfoEnabled)
            {
                LOGGER.Info("Canceling process manager operations");
            }

            // Cancel leaves the running processes alone; it only stores Canceled and wakes the
            // waiting call.
            m_LastResult = new UpdateStepResult(UpdateErrorType.Canceled, null);

            m_WaitingForUserResumingEvent.Set();
        }

        public override void Resume()
        {
            if (LOGGER.IsInfoEnabled)
            {
                LOGGER.Info("Resuming process manager operations");
            }
                
            // Killing runs on the thread calling Resume, before the waiting call is released. A
            // failed kill becomes ProcessKillingError.
            if (KillAllProcesses())
            {
                m_LastResult = new UpdateStepResult(UpdateErrorType.NoError, null);
            }
            else
            {
                m_LastResult = new UpdateStepResult(UpdateErrorType.ProcessKillingError, null);
            }

            m_WaitingForUserResumingEvent.Set();

        }
    }
}
