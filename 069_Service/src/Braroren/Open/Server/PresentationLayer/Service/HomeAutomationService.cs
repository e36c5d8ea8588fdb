/*
 * Runs a Windows service that passes each Service Control Manager request to the shared Core.Core
 * instance. Main configures log4net, sets the working directory to the assembly's folder and hands
 * the service to ServiceBase.Run. The SCM then calls OnStart, OnPause, OnContinue, OnStop and
 * OnShutdown. Each handler catches and logs its exceptions so they do not reach the SCM.
 */
using System;
using System.ServiceProcess;
using System.Management;
using log4net;

namespace Braroren.Open.Server.PresentationLayer.Service
{
    class HomeAutomationService : System.ServiceProcess.ServiceBase
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Static logger that every handler uses to record exceptions thrown by the core.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.Service");

        public HomeAutomationService()
        {
            InitializeComponent();
        }

        [MTAThread]
        private static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            // A service process starts in the system directory, so this makes relative paths
            // resolve against the installed assembly's folder.
            System.Environment.CurrentDirectory = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            System.ServiceProcess.ServiceBase[] ServicesToRun = new System.ServiceProcess.ServiceBase[] 
			{ 
				new HomeAutomationService() 
			};
            // Blocks until the SCM has stopped the service.
            System.ServiceProcess.ServiceBase.Run(ServicesToRun);
        }

        /// <summary>
        /// Uses the same service name that ProjectInstaller registers.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "domovea_Service";
        }

        protected override void OnContinue()
        {
            try
            {
                Core.Core.Instance.Continue();
            }
            catch (Exception ex)
            {
                logger.Error("Error on Continue actions for the HomeServerAutomation service", ex);
            }
        }

        protected override void OnPause()
        {
            try
            {
                Core.Core.Instance.Pause();
            }
            catch (Exception ex)
            {
                logger.Error("Error on Pause actions for the HomeServerAutomation service", ex);
            }
        }

        protected override void OnShutdown()
        {
            try
            {
                Core.Core.Instance.Shutdown();
            }
            catch (Exception ex)
            {
                logger.Error("Error on Shutdown actions for the HomeServerAutomation service", ex);
            }
        }

        protected override void OnStart(string[] args)
        {
            try
            {
                // The restore check runs first, and the two calls share one try block, so an
                // exception from the check skips Start.
                Core.Core.Instance.CheckForRestoreDatabase();
                Core.Core.Instance.Start();
            }
            catch (Exception ex)
            {
                logger.Error("DeviceConfiguration Get Installation Path RegKey error", ex);
            }
        }

        protected override void OnStop()
        {
            try
            {
                Core.Core.Instance.Stop();
            }
            catch (Exception ex)
            {
                logger.Error("Error on Stopping actions for the HomeServerAutomation service", ex);
            }
        }
    }
}
