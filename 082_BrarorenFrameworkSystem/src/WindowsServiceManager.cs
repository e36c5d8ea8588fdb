/*
 * Wraps a ServiceController for one named Windows service so callers can query its state and
 * start, stop or restart it. The constructor builds the controller only for a non-empty name it
 * accepts, and every public method does nothing or returns false when the controller is null.
 * Every state query goes through CheckServiceStatus, which refreshes the controller before
 * comparing its status. The start, stop and restart methods first wait for a pending transition to
 * finish. Win32Exception and InvalidOperationException are logged as warnings and swallowed, so
 * callers get no error signal.
 */
namespace Braroren.Framework.System
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.ServiceProcess;

    using log4net;

    /// <summary>
    /// Helper to manage windows services
    /// </summary>
    public class WindowsServiceManager
    {
        /// <summary>
        /// the logger
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger("Framework.System");

        /// <summary>
        /// The service name
        /// </summary>
        private string m_ServiceName;

        /// <summary>
        /// The service controller
        /// </summary>
        private ServiceController m_ServiceController;

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsServiceManager"/> class.
        /// </summary>
        /// <param name="serviceName">Name of the service.</param>
        public WindowsServiceManager(string serviceName)
        {
            // A null or empty name leaves both fields null, so every later method becomes a no-op
            // or returns false.
            if (!string.IsNullOrEmpty(serviceName))
            {
                m_ServiceName = serviceName;
                try
                {
                    // If this throws ArgumentException, the name is still stored but the
                    // controller stays null, with the same no-op effect.
                    m_ServiceController = new ServiceController(serviceName);
                }
                catch (ArgumentException argumentException)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("Impossible to create the service controller, check the service name " + serviceName, argumentException);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the servie is installed or not.
        /// </summary>
        /// <returns>True if the service is present on the computer else false</returns>
        public bool IsServiceInstalled()
        {
            bool isInstalled = false;

            if (m_ServiceController != null)
            {
                try
                {
                    // Reading Status serves only as a probe: it throws InvalidOperationException
                    // when no such service exists, so reaching the next line means it is
                    // installed. The value itself is never used.
                    ServiceControllerStatus status = m_ServiceController.Status;
                    isInstalled = true;
                }
                catch (Win32Exception exception)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("An error occurred when accessing a system API.", exception);
                    }
                }
                catch (InvalidOperationException exception)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("The service was not found.", exception);
                    }
                }
            }

            // Stays false when the controller is null or when either exception was caught.
            return isInstalled;
        }

        /// <summary>
        /// Determines whether or not the service is running.
        /// </summary>
        /// <returns>True if it's the case else false</returns>
        public bool IsServiceRunning()
        {
            return CheckServiceStatus(ServiceControllerStatus.Running);
        }

        /// <summary>
        /// Determines whether or not the service is paused.
        /// </summary>
        /// <returns>True if it's the case else false</returns>
        public bool IsServicePause()
        {
            return CheckServiceStatus(ServiceControllerStatus.Paused);
        }

        /// <summary>
        /// Determines whether or not the service is stopped.
        /// </summary>
        /// <returns>True if it's the case else false</returns>
        public bool IsServiceStopped()
        {
            return CheckServiceStatus(ServiceControllerStatus.Stopped);
        }

        /// <summary>
        /// Checks the service status.
        /// </summary>
        /// <param name="serviceStatus">The service status.</param>
        /// <returns>True if the service is in the given state</returns>
        private bool CheckServiceStatus(ServiceControllerStatus serviceStatus)
        {
            bool isServiceStopped = false;
            if (m_ServiceController != null)
            {
                // Refresh discards the cached status so Status is queried again; without it,
                // repeated checks on the same instance could report an outdated state.
                m_ServiceController.Refresh();
                try
                {
                    // If an exception is caught, the result stays false. A missing service
                    // therefore reports not running, not paused and not stopped at the same time.
                    isServiceStopped = (m_ServiceController.Status == serviceStatus);
                }
                catch (Win32Exception exception)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("An error occurred when accessing a system API.", exception);
                    }
                }
                catch (InvalidOperationException exception)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("The service was not found.", exception);
                    }
                }
            }

            return isServiceStopped;
        }

        /// <summary>
        /// Restarts the service.
        /// </summary>
        public void RestartService()
        {
            if (m_ServiceController != null)
            {
                try
                {
                    // A service that is still starting is allowed to reach Running before the stop
                    // command is sent. WaitForStatus without a timeout blocks until that state is
                    // reached.
                    if (CheckServiceStatus(ServiceControllerStatus.StartPending))
                    {
                        m_ServiceController.WaitForStatus(ServiceControllerStatus.Running);
                    }

                    // Example: if the service is Running, it is stopped and the code blocks until
                    // Stopped, then starts it. If it is already Stopped, the code goes straight to
                    // Start. Waiting matters because Start fails while the service is still
                    // shutting down.
                    if (!CheckServiceStatus(ServiceControllerStatus.Stopped))
                    {
                        m_ServiceController.Stop();
                        m_ServiceController.WaitForStatus(ServiceControllerStatus.Stopped);
                    }
                    // Start returns without waiting for Running, so RestartService can return
                    // while the service is still StartPending.
                    m_ServiceController.Start();
                }
                catch (Win32Exception exception)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("An error occurred when accessing a system API.", exception);
                    }
                }
                catch (InvalidOperationException exception)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("The service was not found.", exception);
                    }
                }
            }
        }

        /// <summary>
        /// Stops the service.
        /// </summary>
        public void StopService()
        {
            if (m_ServiceController != null)
            {
                try
                {
                    // Waits out a pending start, as RestartService does, before sending the stop
                    // command.
                    if (CheckServiceStatus(ServiceControllerStatus.StartPending))
                    {
                        m_ServiceController.WaitForStatus(ServiceControllerStatus.Running);
                    }

                    // No wait follows, so the service may still be StopPending when this method
                    // returns. Stopping a service that is already stopped raises
                    // InvalidOperationException, which is only logged.
                    m_ServiceController.Stop();
                }
                catch (Win32Exception exception)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("An error occurred when accessing a system API.", exception);
                    }
                }
                catch (InvalidOperationException exception)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("The service was not found.", exception);
                    }
                }
            }
        }
        
        /// <summary>
        /// Starts the service.
        /// </summary>
        public void StartService()
        {
            if (m_ServiceController != null)
            {
                try
                {
                    // A service that is shutting down must reach Stopped before it can be started
                    // again. Otherwise Start would fail.
                    if (CheckServiceStatus(ServiceControllerStatus.StopPending))
                    {
                        m_ServiceController.WaitForStatus(ServiceControllerStatus.Stopped);
                    }

                    // Starting a service that is already running raises InvalidOperationException,
                    // which is logged and swallowed, so calling this twice is harmless to the
                    // caller.
                    m_ServiceController.Start();
                }
                catch (Win32Exception exception)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("An error occurred when accessing a system API.", exception);
                    }
                }
                catch (InvalidOperationException exception)
                {
                    if (m_logger.IsWarnEnabled)
                    {
                        m_logger.Warn("The service was not found.", exception);
                    }
                }
            }
        }
    }
}
