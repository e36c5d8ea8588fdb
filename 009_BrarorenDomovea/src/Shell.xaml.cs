/*
 * Main window that hosts the regions and, while in Domovea shell mode, guards its own closing. The
 * constructor rejects null services, keeps the ones it needs, and builds the XAML. It then sets
 * the shell mode, initializes sizing, binds the view model and registers the keyboard with
 * containers declared in the XAML. On closing, a profile with exit protection cancels the first
 * attempt and shows a password dialog. Its callback sets m_CanClose and calls Close again, so the
 * second pass stops the session and publishes the resource-cleanup event.
 */
using System.ComponentModel;
using System.Windows;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Events.Session;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.ViewModels.GlobalCommand;
using Braroren.Domovea.ViewModels;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea
{
    /// <summary>
    /// Interaction logic for Shell.xaml
    /// </summary>
    public partial class Shell : Window
    {
        #region Class members

        /// <summary>
        /// Static, so it is shared by every Shell instance. Shown code only ever sets it to true,
        /// so after one accepted password later closings skip the prompt.
        /// </summary>
        private static bool m_CanClose;

        private readonly IKeyboardService m_KeyboardService;
        private readonly ISettingsService m_SettingsService;
        private readonly ISizeService m_SizeService;
        private readonly IEventAggregator m_EventAggregator;
        private readonly ISessionWrapperService m_SessionService;
        private readonly IProfileWrapperService m_ProfileWrapperService;
        private readonly IDialogBoxService m_DialogBoxService;
        private readonly IApplicationContextService m_ApplicationContextService;
        #endregion

        #region Ctor & Init

        /// <summary>
        /// Initializes a new instance of the <see cref="Shell" /> class.
        /// </summary>
        public Shell(ShellViewModel viewModel, INavigationService navigationService, ISessionWrapperService sessionService,
            IProfileWrapperService profileWrapperService, IKeyboardService keyboardService, ISettingsService settingsService, ISizeService sizeService,
            IEventAggregator eventAggregator, IDialogBoxService dialogBoxService, IApplicationContextService applicationContextService,
            IApplicationDisplayOptionsService applicationDisplayOptionService)
        {
            //Check and assert dependencies
            navigationService.TryIfNullThrowArgumentNullException("navigationService");
            keyboardService.TryIfNullThrowArgumentNullException("keyboardService");
            settingsService.TryIfNullThrowArgumentNullException("settingsService");
            sizeService.TryIfNullThrowArgumentNullException("sizeService");
            applicationDisplayOptionService.TryIfNullThrowArgumentNullException("applicationDisplayOptionService");
            eventAggregator.TryIfNullThrowArgumentNullException("eventAggregator");
            dialogBoxService.TryIfNullThrowArgumentNullException("dialogBoxService");
            viewModel.TryIfNullThrowArgumentNullException("viewModel");
            profileWrapperService.TryIfNullThrowArgumentNullException("profileWrapperService");
            sessionService.TryIfNullThrowArgumentNullException("sessionService");
            applicationContextService.TryIfNullThrowArgumentNullException("applicationContextService");

            //Set dependencies
            m_KeyboardService = keyboardService;
            m_SettingsService = settingsService;
            m_SizeService = sizeService;
            m_EventAggregator = eventAggregator;
            m_SessionService = sessionService;
            m_ProfileWrapperService = profileWrapperService;
            m_DialogBoxService = dialogBoxService;
            m_ApplicationContextService = applicationContextService;

            // initialize shell
            InitializeComponent();
            // Sets the mode that OnClosing tests, so the size saving and the exit guard apply to
            // this window.
            m_ApplicationContextService.SetShellMode(DomoveaShellMode.Domovea);

            // initialize size service
            m_SizeService.Initialize();

            // Set data context
            DataContext = viewModel;

            // KeyboardRegionContainer and ShellContainer are elements named in the XAML; they
            // exist only after InitializeComponent has run.
            m_KeyboardService.RegisterKeyboard(KeyboardRegionContainer, this, ShellContainer.MainRegionContainer, ShellContainer.PopupRegionContainer);
        }
        #endregion

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Window.Closing" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.CancelEventArgs" /> that contains the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // If window = main window
            if (m_ApplicationContextService.ShellMode == DomoveaShellMode.Domovea)
            {
                // Runs on every closing attempt, including one that the password prompt then
                // cancels, and again on the repeated Close.
                m_SizeService.SaveSizeAndPosition();
                ProfileExtended profile = m_ProfileWrapperService.CurrentProfile;

                // If profile have an exit password, need to enter it before closing application
                if (profile != null && profile.IsProtectionExitEnabled && !m_CanClose)
                {
                    // Keeps the window open while the dialog is shown; the actual close happens
                    // from the dialog's callback.
                    e.Cancel = true;
                    var passwordChooserViewModel = new PasswordChooserViewModel(profile.ProtectionCode);
                    m_DialogBoxService.ShowDialog("PasswordChooserView", DialogType.MessageBox, OthersResources.ServerLockedTitle, passwordChooserViewModel, () =>
                                                                                                                        {
                                                                                                                            // When the user cancels the dialog, nothing further
                                                                                                                            // happens and the window stays open.
                                                                                                                            if(passwordChooserViewModel.IsCanceled) return;
                                                                                                                            m_CanClose = true;
                                                                                                                            // Calling Close again re-enters OnClosing;
                                                                                                                            // m_CanClose is now true, so the else branch stops
                                                                                                                            // the session.
                                                                                                                            Close();
                                                                                                                        });
                }
                else
                {
                    // Reached when no profile is loaded, protection is off, or the password was
                    // already accepted.
                    m_SessionService.StopAsync(null, false);
                    // Send notification to the service to clean resources
                    m_EventAggregator.GetEvent<CleanResourcesRequestEvent>().Publish(true);
                }
            }
            // Called on every path, so Closing handlers see e.Cancel as already set by the exit
            // guard.
            base.OnClosing(e);
        }
    }
}
