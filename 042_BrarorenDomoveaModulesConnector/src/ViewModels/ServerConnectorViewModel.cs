namespace Braroren.Domovea.Modules.Connector.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Text;
    using Braroren.Domovea.Business.Connexion;
    using Braroren.Domovea.Business.HouseConfig.Models;
    using Braroren.Domovea.Business.Navigation;
    using Braroren.Domovea.Business.Profiles.Model;
    using Braroren.Domovea.Business.Update;
    using Braroren.Domovea.Infrastructure.Events.Device;
    using Braroren.Domovea.Infrastructure.Events.Update;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Infrastructure.ViewModels;
    using Braroren.Domovea.Localization;
    using Braroren.Domovea.Modules.Equipments.ViewModels.GlobalCommand;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Prism.Logging;
    using Category = Microsoft.Practices.Prism.Logging.Category;
    using Microsoft.Practices.Prism.Regions;
    using Braroren.Domovea.Business.DialogService;
    using Braroren.Domovea.Infrastructure.Common.Services;
    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Helpers.Threading;    
	
    /// <summary>
    /// ViewModel for embbeding connection of a server
    /// </summary>
    public class ServerConnectorViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Connexion cancel flag
        /// </summary>
        private bool m_IsConnexionCanceled;

        /// <summary>
        /// Index of currentconnexion step
        /// </summary>
        private int m_CurrentConnexionStepIndex;

        /// <summary>
        /// Server host name.
        /// </summary>
        private string m_ServerHostName = string.Empty;

        /// <summary>
        /// Sert a savoir si le processus de connexion s'est arrête suite a une erreur
        /// </summary>
        private bool m_IsConnexionProcessCompleted;

        /// <summary>
        /// Mode du shell.
        /// </summary>
        private DomoveaShellMode m_ShellMode;
        /// <summary>Cancel command.</summary>
        private DelegateCommand m_CancelCommand;

        /// <summary>Settings service.</summary>
        private readonly ISettingsService m_SettingsService;
        /// <summary>Device wrapper service.</summary>
        private readonly IDeviceWrapperService m_EquipmentService;
        /// <summary>Profile wrapper service.</summary>
        private readonly IProfileWrapperService m_ProfileService;
        /// <summary>Session wrapper service.</summary>
        private readonly ISessionWrapperService m_SessionWrapperService;
        /// <summary>Server wrapper service.</summary>
        private readonly IServerWrapperService m_ServerService;
        /// <summary>Automation wrapper service.</summary>
        private readonly IAutomationWrapperService m_AutomationService;
        /// <summary>Update service.</summary>
        private readonly IUpdateService m_UpdateService;
        /// <summary>Application context service.</summary>
        private readonly IApplicationContextService m_ApplicationContextService;

        /// <summary>
        /// Initialise a new instance of <see cref="ServerConnectorViewModel"/> class.
        /// </summary>
        /// <param name="settingsService">Settings service.</param>
        /// <param name="sessionWrapperService">Session wrapper service.</param>
        /// <param name="equipmentService">Equipment service.</param>
        /// <param name="profileService">Profile service.</param>
        /// <param name="serverService">Server service.</param>
        /// <param name="automationService">Automation service.</param>
        /// <param name="updateService">Update service.</param>
        /// <param name="applicationContextService">Application context service.</param>
        public ServerConnectorViewModel(ISettingsService settingsService, ISessionWrapperService sessionWrapperService, IDeviceWrapperService equipmentService, IProfileWrapperService profileService, IServerWrapperService serverService, IAutomationWrapperService automationService, IUpdateService updateService, IApplicationContextService applicationContextService)
        {
            // Controle sur les objets éssentiels
            ThrowHelper.TryIfNullThrowArgumentNullException(settingsService, "settingsService");
            ThrowHelper.TryIfNullThrowArgumentNullException(equipmentService, "equipmentService");
            ThrowHelper.TryIfNullThrowArgumentNullException(profileService, "profileService");
            ThrowHelper.TryIfNullThrowArgumentNullException(sessionWrapperService, "sessionService");
            ThrowHelper.TryIfNullThrowArgumentNullException(serverService, "serverService");
            ThrowHelper.TryIfNullThrowArgumentNullException(automationService, "automationService");
            ThrowHelper.TryIfNullThrowArgumentNullException(updateService, "updateService");
            ThrowHelper.TryIfNullThrowArgumentNullException(updateService, "applicationContextService");

            // Initialisation des services
            this.m_SettingsService = settingsService;
            this.m_EquipmentService = equipmentService;
            this.m_ProfileService = profileService;
            this.m_SessionWrapperService = sessionWrapperService;
            this.m_ServerService = serverService;
            this.m_AutomationService = automationService;
            this.m_UpdateService = updateService;
            this.m_ApplicationContextService = applicationContextService;

            // Ecouteur des events de la mise à jour
            this.EventAggregator.GetEvent<UpdateErrorEvent>().Subscribe(this.OnUpdateErrorEvent);
            this.EventAggregator.GetEvent<UpdateCancelledEvent>().Subscribe(this.OnUpdateCancelledEvent);
            this.EventAggregator.GetEvent<UpdateCheckedEvent>().Subscribe(this.OnUpdateCheckedEvent);
            this.EventAggregator.GetEvent<UpdateNotAvailableEvent>().Subscribe(this.OnUpdateNotAvailableEvent);
        }

        #region Properties
        /// <summary>
        /// Gets or sets the server host name.
        /// </summary>
        public string ServerHostName
        {
            get
            {
                return this.m_ServerHostName;
            }

            set
            {
                if (this.m_ServerHostName == value)
                {
                    return;
                }

                this.m_ServerHostName = value;
                this.RaisePropertyChanged(() => this.ServerHostName);
            }
        }

        /// <summary>Gets the connexion step count.</summary>
        public int ConnexionStepCount
        {
            get
            {
                // This fixed total is the progress range paired with CurrentConnexionStepIndex,
                // which takes ServerConnexionStep values.
                return 7;
            }
        }

        /// <summary>Gets or sets the index of current connexion step.</summary>
        public int CurrentConnexionStepIndex
        {
            get
            {
                return this.m_CurrentConnexionStepIndex;
            }

            set
            {
                if (this.m_CurrentConnexionStepIndex == value)
                {
                    return;
                }

                this.m_CurrentConnexionStepIndex = value;
                this.RaisePropertyChanged(() => this.CurrentConnexionStepIndex);
                // The step index feeds CanCancelConnexion, so the command has to re-query whenever
                // the index changes.
                this.CancelCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Gets a value whether the connexion of a server is canceled.
        /// </summary>
        private bool IsConnexionCanceled
        {
            get { return this.m_IsConnexionCanceled; }

            set
            {
                if (this.m_IsConnexionCanceled == value)
                {
                    return;
                }

                this.m_IsConnexionCanceled = value;
                this.CancelCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>Gets the cancel command.</summary>
        public DelegateCommand CancelCommand
        {
            get
            {
                // The command is created on first use. A user cancel passes false/false, so there
                // is no autoconnect and no delayed retry, unlike the error paths, which pass
                // true/true.
                return this.m_CancelCommand ?? (this.m_CancelCommand = new DelegateCommand(() => this.CancelConnexion(false, false), this.CanCancelConnexion));
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>Gets a value indicating whether can cancel connexion.</summary>
        /// <returns><c>true</c> if this element can cancel connexion; otherwise, <c>false</c>.</returns>
        private bool CanCancelConnexion()
        {
            // Cancel is allowed only while the loader is shown, before any cancel, and before the
            // process has completed or reached the LoadingComplete step.
            return this.IsBusy
                && !this.IsConnexionCanceled
                && !this.m_IsConnexionProcessCompleted
                && this.CurrentConnexionStepIndex != (int)ServerConnexionStep.LoadingComplete;
        }

        /// <summary>Cancels the connexion.</summary>
        /// <param name="isAutoconnectMode">Connexion is in autoconnect mode.</param>
        /// <param name="needDelayedRetry">Need to retry connexion after a dealay.</param>
        private void CancelConnexion(bool isAutoconnectMode, bool needDelayedRetry)
        {
            // Déconnecte le serveur courant
            this.m_ApplicationContextService.IsConnectionInProgress = false;
            this.IsConnexionCanceled = true;
            this.CancelCommand.RaiseCanExecuteChanged();
            this.m_ServerHostName = string.Empty;
            // The field is cleared directly, so no ServerHostName change notification is raised
            // here.
            this.ApplicationContext.Disconnect(isAutoconnectMode, needDelayedRetry);
            this.IsBusy = false;            
            // Cleanup unsubscribes the update events, which the constructor alone subscribes.
            // After a cancel, later update events no longer reach this instance.
            this.Cleanup();
        }

        /// <summary>Clean-up the view model.</summary>
        public override void Cleanup()
        {
            base.Cleanup();

            this.EventAggregator.GetEvent<UpdateErrorEvent>().Unsubscribe(this.OnUpdateErrorEvent);
            this.EventAggregator.GetEvent<UpdateCancelledEvent>().Unsubscribe(this.OnUpdateCancelledEvent);
            this.EventAggregator.GetEvent<UpdateCheckedEvent>().Unsubscribe(this.OnUpdateCheckedEvent);
            this.EventAggregator.GetEvent<UpdateNotAvailableEvent>().Unsubscribe(this.OnUpdateNotAvailableEvent);
        }
        #endregion Methods

        #region Connection process
        /// <summary>
        /// Lauch a web configurator connection.
        /// </summary>
        private void LaunchWebConfiguratorConnection()
        {
            this.m_ApplicationContextService.IsConnectionInProgress = true;
            this.m_IsConnexionProcessCompleted = false;

            // Lance le loader
            this.IsBusy = true;

            // Interdit la fermeture du loader
            this.CancelCommand.RaiseCanExecuteChanged();

            // Lance la connexion à une IHM web
            var connexionSteps = new Queue<Func<bool>>();
            connexionSteps.Enqueue(this.LaunchStartStep);
            connexionSteps.Enqueue(this.LaunchSettingsStep);
            // The web configurator path skips the update check and the profile loading, and only
            // connects and reads server settings.
            connexionSteps.Enqueue(this.LaunchWebConfigurator);
            this.ExecuteConnectionSteps(connexionSteps);
        }

        /// <summary>
        /// Lauch an easytool connection.
        /// </summary>
        private void LaunchEasyToolConnection()
        {
            this.m_ApplicationContextService.IsConnectionInProgress = true;
            this.m_IsConnexionProcessCompleted = false;

            // Lance le Loader
            this.IsBusy = true;

            // Interdit la fermeture du loader
            this.CancelCommand.RaiseCanExecuteChanged();

            // Lance la connexion à l'easytool
            var connexionSteps = new Queue<Func<bool>>();
            // The EasyTool path opens no session; it only resolves the host name to an address.
            connexionSteps.Enqueue(this.LaunchEasyTool);
            this.ExecuteConnectionSteps(connexionSteps);
        }

        /// <summary>Launches the web configurator.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchWebConfigurator()
        {
            // Lance l'interface web
            this.m_ServerService.LaunchWebConfigurator();

            // Ferme l'application Domovea
            this.m_ApplicationContextService.Exit(0);

            return !this.IsConnexionCanceled;
        }

        /// <summary>Launches the easy tool.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchEasyTool()
        {
            // Change l'indicateur d'étape
            this.ChangeCurrentStepIndicator(OthersResources.LoadingStepStart, ServerConnexionStep.Start);

            try
            {
                // A null address goes to the else branch, which shows the same error and
                // disconnects.
                var ip = this.m_SessionWrapperService.GetIpAddress(this.ServerHostName);
                if (ip != null)
                {
                    // On verifie que l'ip est bien une interface Web, si ce n'est pas le cas on avertit l'utilisateur et on le deconnecte de l'application
                    try
                    {
                        // The device's answer must contain "softwareversion", ignoring case, or
                        // the host is rejected with an error dialog.
                        var url = "http://" + ip + "/API/v1/system/softwareversion";
                        var request = WebRequest.CreateDefault(new Uri(url, UriKind.Absolute));
                        var resp = new StringBuilder();
                        using (var result = request.GetResponse())
                        {
                            using (var dataStream = result.GetResponseStream())
                            {
                                var encode = Encoding.GetEncoding("utf-8");
                                if (dataStream != null)
                                {
                                    var readStream = new System.IO.StreamReader(dataStream, encode);
                                    // The response is read in chunks of at most 256 characters
                                    // until Read returns 0.
                                    var chars = new char[256];
                                    var count = readStream.Read(chars, 0, 256);
                                    while (count > 0)
                                    {
                                        resp.Append(new string(chars, 0, count));
                                        count = readStream.Read(chars, 0, 256);
                                    }
                                    readStream.Close();
                                }
                            }
                        }
                        
                        if(!resp.ToString().ToLower().Contains("softwareversion"))
                        {
                            this.Logger.Log("Trying to access a NON TXA100 web server (" + ip + ")", Category.Exception, Priority.Low);

                            Action displayBox = () =>
                                {
                                    this.DialogBoxService.ShowError(OthersResources.OperationalStatusError, SettingsResources.ProfileSettingsSettings + "...", (ret) =>
                                    {
                                        this.CancelConnexion(true, true);
                                    });
                                };
                            // The error dialog must be shown on the UI thread. The disconnect
                            // happens only when the user closes it, while the step returns false
                            // at once and stops the queue.
                            ThreadingHelper.ExecuteOnUiThread(displayBox);
                            return false;
                        }
                    }
                    catch (System.Exception)
                    {
                        this.Logger.Log("Error while getting the TXA100 software version.", Category.Exception, Priority.Low);

                        Action displayBox = () =>
                            {
                                this.DialogBoxService.ShowError(OthersResources.OperationalStatusError, SettingsResources.ProfileSettingsSettings + "...", (ret) =>
                                {
                                    this.CancelConnexion(true, true);
                                });
                            };


                          ThreadingHelper.ExecuteOnUiThread(displayBox);
                          return false;
                    }

                    // Change l'indicateur d'étape
                    this.ChangeCurrentStepIndicator(OthersResources.ApplicationStatePreviousServerDisposing, ServerConnexionStep.SettingsLoaded);

                    // Lance l'interface web
                    this.m_ServerService.LaunchEasyTool(ip.ToString());

                    // Ferme l'application Domovea
                    this.m_ApplicationContextService.Exit(0);
                }
                else
                {
                    this.Logger.Log("Error while getting the TXA100 IPAddress.", Category.Exception, Priority.Low);

                    Action displayBox = () =>
                    {
                        this.DialogBoxService.ShowError(OthersResources.OperationalStatusError, SettingsResources.ProfileSettingsSettings + "...", (ret) =>
                        {
                            this.CancelConnexion(true, true);
                        });
                    };
                    ThreadingHelper.ExecuteOnUiThread(displayBox);
                    return false;
                }
            }
            catch
            {
                this.Logger.Log("Error while getting the TXA100 IPAddress.", Category.Exception, Priority.Low);

                Action displayBox = () =>
                {
                    this.DialogBoxService.ShowError(OthersResources.OperationalStatusError, SettingsResources.ProfileSettingsSettings + "...", (ret) =>
                    {
                        this.CancelConnexion(true, true);
                    });
                };

                ThreadingHelper.ExecuteOnUiThread(displayBox);
                return false;
            }

            return !this.IsConnexionCanceled;
        }

        /// <summary>
        /// Lauch a Domovea connection.
        /// </summary>
        private void LaunchDomoveaConnection()
        {
            this.m_ApplicationContextService.IsConnectionInProgress = true;
            this.m_IsConnexionProcessCompleted = false;

            // Lance le Loader
            this.IsBusy = true;

            // Interdit la fermeture du loader
            this.CancelCommand.RaiseCanExecuteChanged();

            // Lance la connexion à Domovea
            var connexionSteps = new Queue<Func<bool>>();
            connexionSteps.Enqueue(this.LaunchStartStep);
            connexionSteps.Enqueue(this.LaunchSettingsStep);
            // The update check must be the last step in this queue. The remaining Normal-mode
            // steps are not queued here; they are started by ContinueDomoveaConnection, which runs
            // from the UpdateNotAvailableEvent and UpdateCancelledEvent handlers.
            connexionSteps.Enqueue(this.LaunchCheckUpdateStep);
            this.ExecuteConnectionSteps(connexionSteps);
        }

        /// <summary>Continue Domovea connection.</summary>
        private void ContinueDomoveaConnection()
        {
            if (this.IsConnexionCanceled)
            {
                return;
            }

            // Lance la connexion à Domovea
            var connexionSteps = new Queue<Func<bool>>();
            // Only Normal mode queues steps here; in other modes the queue is empty.
            if (this.m_ShellMode == DomoveaShellMode.Normal)
            {
                connexionSteps.Enqueue(this.LaunchCacheInitializationStep);
                connexionSteps.Enqueue(this.LaunchHouseConfigurationStep);
                connexionSteps.Enqueue(this.LaunchCurrentProfileStep);
                // The protection check has to come last because it starts
                // TerminateDomoveaConnection itself. It does this either at once or after the
                // password dialog closes, so the remaining steps run in a new queue.
                connexionSteps.Enqueue(this.LaunchCheckProtectionStep);
            }

            this.ExecuteConnectionSteps(connexionSteps);
        }

        /// <summary>Terminate Domovea connection.</summary>
        private void TerminateDomoveaConnection()
        {
            if (this.IsConnexionCanceled)
            {
                return;
            }

            // Lance la connexion à Domovea
            var connexionSteps = new Queue<Func<bool>>();
            // An unknown mode falls into the Normal branch.
            switch (this.m_ShellMode)
            {
                case DomoveaShellMode.WebConfigurator:
                    connexionSteps.Enqueue(this.LaunchWebConfigurator);
                    break;

                case DomoveaShellMode.EasyTool:
                    connexionSteps.Enqueue(this.LaunchEasyTool);
                    break;

                case DomoveaShellMode.Normal:
                default:
                    connexionSteps.Enqueue(this.LaunchSequencesStep);
                    connexionSteps.Enqueue(this.LaunchFavoritesStep);
                    connexionSteps.Enqueue(this.SetConnectionCompleted);
                    break;
            }

            this.ExecuteConnectionSteps(connexionSteps);
        }

        /// <summary>Launches the start step.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchStartStep()
        {
            // Change l'indicateur d'étape X
            this.ChangeCurrentStepIndicator(OthersResources.LoadingStepStart, ServerConnexionStep.Start);

            // Connexion au serveur hote
            if (!this.m_SessionWrapperService.Start(this.ServerHostName, Braroren.Evtarix.Infrastructure.Names.GlobalConsts.EvtarixServerPortNumber))
            {
                // A failed session start disconnects, and the returned flag then stops the queue.
                this.CancelConnexion(true, true);
            }

            return !this.IsConnexionCanceled;
        }

        /// <summary>Launches the settings step.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchSettingsStep()
        {
            // Change l'indicateur d'étape X
            this.ChangeCurrentStepIndicator(OthersResources.ApplicationStatePreviousServerDisposing, ServerConnexionStep.SettingsLoaded);

            // Charge les informations de configuration du serveur
            this.m_ServerService.GetServerSettings();

            return !this.IsConnexionCanceled;
        }

        /// <summary>Launches the check update step.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchCheckUpdateStep()
        {
            // Change l'indicateur d'étape X
            this.ChangeCurrentStepIndicator(OthersResources.LoadingStepCheckForUpdates, ServerConnexionStep.CheckingForUpdate);
            this.m_UpdateService.CheckUpdateAsync(UpdateType.Server, true, false, this.OnCheckUpdateCompleted);

            return !this.IsConnexionCanceled;
        }

        /// <summary>Launches the cache initialization step.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchCacheInitializationStep()
        {
            // Change l'indicateur d'étape X
            this.ChangeCurrentStepIndicator(OthersResources.InitializingCache, ServerConnexionStep.CacheInitialization);
            // ServerProperties comes from GetServerSettings in the settings step, which must run
            // first.
            this.CacheManager.Initialize(this.m_ServerService.ServerProperties.ServerUrn);

            return !this.IsConnexionCanceled;
        }

        /// <summary>Launches the house configuration step.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchHouseConfigurationStep()
        {
            // Change l'indicateur d'étape X
            this.ChangeCurrentStepIndicator(OthersResources.LoadingStepDevices, ServerConnexionStep.DeviceLoaded);

            // Charge la configuration du batiment
            this.m_EquipmentService.GetHouseConfiguration();

            return !this.IsConnexionCanceled;
        }

        /// <summary>Launches the sequences step.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchSequencesStep()
        {
            // Change l'indicateur d'étape X
            this.ChangeCurrentStepIndicator(OthersResources.LoadingStepSequences, ServerConnexionStep.SequencesLoaded);

            // Charge la définition de schedule des séquences           
            this.m_AutomationService.GetSchedulationDefinition(2, this.m_EquipmentService.HouseConfiguration.Sequences.Select(s => s.Id).Distinct().ToArray());

            return !this.IsConnexionCanceled;
        }

        /// <summary>Launches the current profile step.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchCurrentProfileStep()
        {
            // Change l'indicateur d'étape X
            this.ChangeCurrentStepIndicator(OthersResources.LoadingStepProfiles, ServerConnexionStep.ProfilesLoaded);

            // Récupère le profil cible
            var lastProfile = !string.IsNullOrEmpty(this.m_SettingsService.CommandLineProfileId) ? this.m_SettingsService.CommandLineProfileId : m_SettingsService.GetValue("LastProfileId", string.Empty, true);          
            // The stored value is either "serverId|profileId" or just "profileId". For example,
            // "abc|3" gives serverId "abc" and profileId 3, and "3" gives profileId 3 with
            // profileIdOnly set. Any other count of parts leaves profileId at -1. A failed
            // TryParse sets profileId to 0.
            var profiles = lastProfile.Split('|');
            var profileId = -1;
            string serverId = string.Empty;
            var profileIdOnly = false;
            if (profiles.Length == 2)
            {
                serverId = profiles[0];
                int.TryParse(profiles[1], out profileId);
            }
            else if (profiles.Length == 1)
            {
                serverId = string.Empty;
                int.TryParse(profiles[0], out profileId);
                profileIdOnly = true;
            }
            
            var profileDto = this.m_EquipmentService.HouseConfiguration.Profiles.FirstOrDefault(p => p.IsDefaultProfile);
            // The default profile is kept when a server id is given but is empty or differs from
            // the connected server's URN. Otherwise the profile is looked up by id, and the
            // default profile is the fallback when no profile matches.
            if (profileIdOnly==false && (string.IsNullOrEmpty(serverId) || serverId != this.m_ServerService.ServerProperties.ServerUrn))
            {
            }
            else
            {
                profileDto = this.m_EquipmentService.HouseConfiguration.Profiles.FirstOrDefault(p => p.Id == profileId) ?? profileDto;
            }

            // Récupère le profil associé
            ProfileExtended profile = null;

            // Both a missing default/target profile and a failed GetProfileById cancel with a
            // delayed retry and stop the queue.
            if (profileDto != null)
            {
                profile = this.m_ProfileService.GetProfileById(profileDto.Id);

                // Problème de récupération du profil, on avorte le chargement
                if (profile==null)
                {
                    this.CancelConnexion(true, true);
                    return false;
                }
            }
            else
            {
                this.CancelConnexion(true, true);
                return false;
            }                    

            // CancelConnexion may have run from another path while the profile was loading. In
            // that case the current profile is not set.
            if (this.IsConnexionCanceled)
            {
                return false;
            }

            // Place le profil en cours
            this.m_ProfileService.SetCurrentProfile(profile, true);

            return !this.IsConnexionCanceled;
        }

        /// <summary>Launches the check protection step.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchCheckProtectionStep()
        {
            // This relies on CurrentProfile having been set by LaunchCurrentProfileStep just
            // before.
            if (this.m_ProfileService.CurrentProfile.IsProtectionEnabled)
            {
                // On vérifie que le mot de passe de protection du profil est correct.
                var passwordChooserViewModel = new PasswordChooserViewModel(this.m_ProfileService.CurrentProfile.ProtectionCode);
                // The dialog callback runs after the user answers. Cancelling the password
                // disconnects; otherwise loading resumes.
                this.DialogBoxService.ShowDialog("PasswordChooserView", DialogType.Information, OthersResources.ServerLockedTitle, passwordChooserViewModel, () =>
                {
                    if (passwordChooserViewModel.IsCanceled)
                    {
                        this.CancelConnexion(true, true);
                        return;
                    }

                    // Poursuite du chargement
                    this.TerminateDomoveaConnection();
                });
            }
            else
            {
                // Poursuite du chargement
                this.TerminateDomoveaConnection();
            }

            // This returns true even when a password is still pending, because the continuation
            // lies with the dialog callback and not with this queue.
            return true;
        }

        /// <summary>Launches the favorites step.</summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool LaunchFavoritesStep()
        {
            // Change l'indicateur d'étape X
            this.ChangeCurrentStepIndicator(OthersResources.LoadingStepFavorites, ServerConnexionStep.FavoritesLoaded);

            // Charge les favoris
            this.m_ProfileService.GetFavorites();

            return !this.IsConnexionCanceled;
        }

        /// <summary>
        /// Finalise the connexion process.
        /// </summary>
        /// <returns><c>true</c> if this method succeed.</returns>
        private bool SetConnectionCompleted()
        {
            // Sert a débloquer la possibilité de cancel car la connexion a fini ca job initial
            this.m_IsConnexionProcessCompleted = true;

            // Change l'indicateur d'étape X
            this.ChangeCurrentStepIndicator(OthersResources.LoadingStepComplete, ServerConnexionStep.LoadingComplete);

            this.CancelCommand.RaiseCanExecuteChanged();

            // Prevent connection completion to continue, if canceled.
            if (!this.IsConnexionCanceled)
            {
                // The server is registered as connected only when nothing cancelled the process on
                // the way; then the loaded house configuration is announced (the equipments build
                // the room tree, the menu bar opens the first page).
                this.ApplicationContext.RegisterConnected(this.ServerHostName);
                this.EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Publish(null);
            }

            return true;
        }

        /// <summary>
        /// Executes the connection steps asynchronously.
        /// </summary>
        /// <param name="connectionSteps">Connection procedure steps.</param>
        private void ExecuteConnectionSteps(Queue<Func<bool>> connectionSteps)
        {
            // Pour conserver son activité, Domovea ne peut se permettre de bloquer sont thread UI durant sa mise en route.
            // La méthode ExecuteAsyncAction permet d'exécuter une action spécifé dans un thread de priorité idle
            // et de continuer simultanément l'action en cours. Pour bénéficier de ce parallélisme, les opérations
            // longues comme les appels Toms doivent être exécutés dans le thread du dispatcher idle. 
            ThreadingHelper.ExecuteAsyncAction(
                () =>
                {
                    bool stepFailed = false;

                    while (connectionSteps.Count != 0 && !stepFailed)
                    {
                        var connectionStep = connectionSteps.Dequeue();
                        // A step returning false ends the loop, so the steps still queued behind
                        // it never run. A step that has already queued its own continuation can
                        // return true safely, because the queue is empty by then.
                        stepFailed = !connectionStep();
                    }
                },
                (error) => { this.CancelConnexion(true, true); });
        }

        /// <summary>Changes the current step indicator.</summary>
        /// <param name="message">Message to display.</param>
        /// <param name="currentStep">Current step.</param>
        private void ChangeCurrentStepIndicator(string message, ServerConnexionStep currentStep)
        {
            // Steps run off the UI thread through ExecuteAsyncAction, so the bound busy message
            // and step index are marshalled back to it.
            ThreadingHelper.ExecuteOnUiThread(
                () =>
                {
                    this.BusyMessage = message;
                    this.CurrentConnexionStepIndex = (int)currentStep;
                });
        }
        #endregion Connection process

        #region Async service response
        /// <summary>Occurs when the check update asynchronous action is completed.</summary>
        /// <param name="response">Service response.</param>
        private void OnCheckUpdateCompleted(GenericAsyncServiceResponse response)
        {
            // Stoppe la connexion quand la vérification échoue.
            if (response.IsFaulted)
            {
                this.CancelConnexion(true, true);
            }
        }
        #endregion Async service response

        #region Update events
        /// <summary>Occurs when the <see cref="UpdateNotAvailableEvent" /> is published.</summary>
        /// <param name="payload">Update event payload.</param>
        private void OnUpdateNotAvailableEvent(UpdatePayload payload)
        {
            // Only a check made at startup resumes the connection. Other checks leave the process
            // waiting.
            if (payload.IsStartup)
            {
                this.ContinueDomoveaConnection();
            }
        }

        /// <summary>Occurs when the <see cref="UpdateCheckedEvent" /> is published.</summary>
        /// <param name="payload">Update event payload.</param>
        private void OnUpdateCheckedEvent(UpdatePayload payload)
        {
            // Cancel update when connexion is canceled.
            if (this.IsConnexionCanceled)
            {
                // If the connection was cancelled while the check ran, the pending update is
                // cancelled as well.
                this.m_UpdateService.CancelUpdate(payload.Type, payload.IsStartup);
            }
        }

        /// <summary>Occurs when the <see cref="UpdateCancelledEvent" /> is published.</summary>
        /// <param name="payload">Update event payload.</param>
        private void OnUpdateCancelledEvent(UpdatePayload payload)
        {
            // On statup, update can be canceled with postpone option.
            this.ContinueDomoveaConnection();
        }

        /// <summary>Occurs when the <see cref="UpdateErrorEvent" /> is published.</summary>
        /// <param name="payload">Update event payload.</param>
        private void OnUpdateErrorEvent(UpdatePayload payload)
        {
            // An update error disconnects with autoconnect and a delayed retry.
            this.CancelConnexion(true, true);
        }
        #endregion Update events

        #region Navigations method
        /// <summary>Called when the implementer has been navigated to.</summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The flag is reset on every navigation. With a null context nothing is started and
            // the flag stays cleared.
            this.IsConnexionCanceled = false;

            if (navigationContext == null)
            {
                return;
            }

            // Recupèration du serveur cible
            this.ServerHostName = navigationContext.Parameters["hostName"];

            // Recupération du mode de la connexion
            if (!Enum.TryParse(navigationContext.Parameters["connexionMode"], false, out this.m_ShellMode))
            {
                this.m_ShellMode = DomoveaShellMode.Normal;
            }

            // Lance la connexion
            switch (this.m_ShellMode)
            {
                case DomoveaShellMode.WebConfigurator:
                    this.LaunchWebConfiguratorConnection();
                    break;

                case DomoveaShellMode.EasyTool:
                    this.LaunchEasyToolConnection();
                    break;

                case DomoveaShellMode.Normal:
                default:
                    this.LaunchDomoveaConnection();
                    break;
            }
        }

        /// <summary>Called when the implementer is being navigated away from.</summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Leaving marks the connection as cancelled so that pending steps and event
            // continuations stop. No disconnect or Cleanup happens here.
            this.m_ServerHostName = string.Empty;
            this.IsConnexionCanceled = true;
            this.IsBusy = false;
        }
        #endregion Navigations method
    }
}
