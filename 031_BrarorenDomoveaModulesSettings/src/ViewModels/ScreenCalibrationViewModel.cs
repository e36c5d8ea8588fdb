using System;

using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    /// <summary>
    /// Starts touch-screen calibration through the platform service and only logs the outcome; the
    /// user is not told of a failure.
    /// </summary>
    public class ScreenCalibrationViewModel : BrarorenViewModelBase
    {
        #region attributes

        #region private attributes

        private DelegateCommand _calibrateCommand;

        /// <summary>The platform service</summary>
        private readonly IPlateformService _plateformService;

        #endregion

        #endregion

        #region constructors

        /// <summary>Initializes a new instance of the <see cref="ScreenCalibrationViewModel"/> class.</summary>
        /// <param name="plateformService">[in] The platform service.</param>
        /// <exception cref="ArgumentNullException">When at least one parameter is not set (null).</exception>
        public ScreenCalibrationViewModel(IPlateformService plateformService)
        {
            if (plateformService == null) throw new ArgumentNullException("plateformService");
            _plateformService = plateformService;

            // Keeps the instance alive across navigation inside the settings scope, as the other
            // settings screens do.
            KeepAlive = true;
        }

        #endregion

        #region relay commands

        /// <summary>
        /// Gets the calibrate command.
        /// </summary>
        public DelegateCommand CalibrateCommand
        {
            get { return _calibrateCommand ?? (_calibrateCommand = new DelegateCommand(Calibrate, CanCalibrate)); }
        }

        #endregion

        #region private methods

        /// <summary>Determines whether the screen can be calibrated.</summary>
        /// <returns>Always true.</returns>
        private bool CanCalibrate()
        {
            // Calibration can always be started, even while the screen is busy.
            return true;
        }

        /// <summary>Starts the screen calibration.</summary>
        private void Calibrate()
        {
            // A false result only writes to the log at Exception level and changes no state.
            if (!_plateformService.Calibrate())
            {
                Logger.Log("Calibration failed", Category.Exception, Priority.None);
                return;
            }
            Logger.Log("Calibration succeded", Category.Debug, Priority.Medium);
        }

        #endregion

        #region ConfirmableViewModelBase overrides

        /// <summary>Notification when window is activated!</summary>
        /// <param name="navigationContext">The navigation context.</param>
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // apply right with current condition
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }

        /// <summary>
        /// Confirm navigation for the view model
        /// </summary>
        /// <param name="navigationContext">The navigation context.</param>
        /// <param name="continuationCallback">A continuation callback.</param>
        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // check current access rights while attempting to change page
            bool result = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);

            // The outcome of the rights check decides whether the region may navigate away.
            continuationCallback.Invoke(result);
        }

        #endregion
    }
}
