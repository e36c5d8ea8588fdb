/*
 * Starts the application as a single instance, picks a shell mode from the command line, and opens
 * the first view. OnStartup checks for a running copy first; a second copy shuts itself down,
 * while the first builds the bootstrapper. The arguments are read before the splash image is
 * chosen and before the start view is built, since both depend on ShellMode. OnExit releases the
 * single-instance registration and logs the stop only when a bootstrapper exists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Infrastructure.Common;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;
using Microsoft.Shell;
using IUnityContainer = Unity.IUnityContainer;

namespace Braroren.Domovea
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : ISingleInstanceApp
    {
        /// <summary>
        /// Key passed to SingleInstance; every launch using the same key counts as the same
        /// application.
        /// </summary>
        private const string UNIQUE = "Domovea_Touch";
        /// <summary>
        /// Stays null when this process is a second instance, which is why OnExit checks it.
        /// </summary>
        private UnityDomoveaBootstrapper m_Bootstrapper;

    
        /// <summary>
        /// Handles the Startup event of the application.
        /// </summary>
        /// <param name="e">The <see cref="StartupEventArgs"/> instance containing the event data.</param>
        protected override void OnStartup(StartupEventArgs e) 
        {
            // Call base
            base.OnStartup(e);
            
            // Check if it's the first app instance
            if (SingleInstance<App>.InitializeAsFirstInstance(UNIQUE))
            {
                    // Created before ApplyCommandLineParameters so the parsed values can be
                    // written into its settings and ShellMode.
                    m_Bootstrapper = new UnityDomoveaBootstrapper();
                    ApplyCommandLineParameters(e.Args);

                    // The splash image depends on the mode just set from the arguments: "-et"
                    // gives the EasyTool image, any other mode the default one.
                    SplashScreen splash;
                    switch (m_Bootstrapper.ShellMode)
                    {
                        case DomoveaShellMode.EasyTool:
                            splash = new SplashScreen("SplashScreenET.png"); 
                            break;
                        default:
                            splash = new SplashScreen("SplashScreen.png"); 
                            break;
                    }

                    // With autoClose false the splash stays visible through logging until Close is
                    // called explicitly below.
                    splash.Show(false);


                 m_Bootstrapper.LoggerService.Info("Client version " + Assembly.GetExecutingAssembly().GetName().Version + " launched", LoggerType.Application);

                    // Log system informations
                 LogSystemInformations();
                    
                    // Fades the splash out over 300 ms before Run starts.
                    splash.Close(TimeSpan.FromMilliseconds(300));
                    m_Bootstrapper.Run();
                    // Both the Domovea and WebConfigurator modes fall to different cases: only the
                    // default mode asks for autoconnect. Bool values format as "True"/"False",
                    // e.g. "ServerSelectorView?autoconnectMode=True&needDelayedRetry=False".
                    string targetView;
                    switch (m_Bootstrapper.ShellMode)
                    {
                        case DomoveaShellMode.WebConfigurator:
                            targetView = String.Format(CultureInfo.CurrentCulture, "ServerSelectorView?autoconnectMode={0}&needDelayedRetry={1}&connexionMode=WebConfigurator", false, false);
                            break;
                        case DomoveaShellMode.EasyTool:
                            targetView = String.Format(CultureInfo.CurrentCulture, "ServerSelectorView?autoconnectMode={0}&needDelayedRetry={1}&connexionMode=EasyTool", false, false);
                            break;
                        default:
                            targetView = String.Format(CultureInfo.CurrentCulture, "ServerSelectorView?autoconnectMode={0}&needDelayedRetry={1}", true, false);
                            break;
                    }

                    // Navigation is requested only after Run, and the region manager is looked up
                    // through ServiceLocator.Current at that point.
                    ServiceLocator.Current.GetInstance<IRegionManager>().RequestNavigate("MainRegion", new Uri(targetView, UriKind.Relative));
            }
                // app already running! Exit the application also.
            else
            {
                // The second instance quits without doing any further startup.
                Current.Shutdown();
            }
        }

        /// <summary>
        /// Walks the arguments left to right with an index that each case advances itself. "-s" and
        /// "-p" consume the following value, trimmed, as server and profile id. "-uf" and "-et" set
        /// the mode, and the last one given wins. Any unrecognised token, matched case-sensitively,
        /// is skipped. For example, ["-et", "-s", " host "] gives EasyTool mode and server "host".
        /// </summary>
        private void ApplyCommandLineParameters(string[] parameters)
        {
            int param = 0;
            while (param < parameters.Length && parameters.Length > 0)
            {
                switch (parameters[param])
                {
                    case "-s":
                        {
                            param++;
                            // A flag given as the last argument has no value; the index is already
                            // past the end, so continue ends the loop and the flag is ignored.
                            if (param >= parameters.Length)
                                continue;
                                m_Bootstrapper.SettingsService.CommandLineServer = parameters[param].Trim();
                            param++;
                        }
                        break;
                    case "-p":
                        {
                            param++;
                            if (param >= parameters.Length)
                                continue;
                                m_Bootstrapper.SettingsService.CommandLineProfileId = parameters[param].Trim();
                            param++;
                        }
                        break;
                    case "-uf":
                        {
                            m_Bootstrapper.ShellMode = DomoveaShellMode.WebConfigurator;
                            param++;
                        }
                        break;
                    case "-et":
                        {
                            m_Bootstrapper.ShellMode = DomoveaShellMode.EasyTool;
                            param++;
                        }
                        break;
                    default:
                        param++;
                        break;
                }
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Application.Exit"></see> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.Windows.ExitEventArgs"></see> that contains the event data.</param>
        protected override void OnExit(ExitEventArgs e)
        {
            // Call base
            base.OnExit(e);

            // Releases the single-instance registration so a later launch can become the first
            // instance.
            SingleInstance<App>.Cleanup();

            // Log application exit
            if (m_Bootstrapper != null)
            {
                m_Bootstrapper.LoggerService.Info("Client version " + Assembly.GetExecutingAssembly().GetName().Version + " stopped", LoggerType.Application);
            }
        }

        /// <summary>
        /// Called when the user launches the single instance application a subsequent time.
        /// </summary>
        /// <param name="args">The args.</param>
        public bool SignalExternalCommandLineArgs(IList<string> args)
        {
            // The new launch's arguments are ignored; returning true only reports the call as
            // handled.
            return true;
        }

        
        /// <summary>
        /// Logging pertinent system information
        /// </summary>
        private void LogSystemInformations()
        {
        }
    }
}
