/*
 * Checks for a software update, either over HTTP from the connected server or from the manifest on
 * a plugged-in external drive, and walks the user through the result with dialogs. CheckUpdate
 * builds a Launcher from configuration, stores its update info, then StartUpdateOperation picks
 * which dialog to show or which event to publish. If the user accepts, StartUpdaterProcess copies
 * and launches the updater through that same stored launcher, and the application exits. So
 * LaunchServerUpdate only does anything after a CheckUpdate has stored a launcher. Each outcome is
 * reported to other code through EventAggregator events.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.Update;
using Braroren.Domovea.Communication.Common;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Update;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels.Dialog;
using Braroren.Domovea.Localization;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Update.UpdateLauncher;
using Braroren.Framework.Updater.SoftwareUpdater;
using Microsoft.Practices.Prism.Events;

namespace Braroren.Domovea.Communication.Update {
	public class UpdateService: CommunicationServiceBase, IUpdateService {
		private const string UpdateManifestFile = "manifest.xml";
		/// <summary>
		/// Relative to the external drive root; FindLocalUpdatePath combines it with the drive
		/// path, and local launchers also use it as their manifest path.
		/// </summary>
		private const string UpdateManifestLocalPath = @"Software\manifest.xml";
		private const string ProductidConfigkey = "ProductID";
		/// <summary>
		/// Replaced on every CheckUpdate past the early guards, and null when the product ID is
		/// missing. StartUpdaterProcess relies on whichever launcher the last check left here.
		/// </summary>
		private Launcher m_UpdateLauncher;
		private string m_UpdaterTempPath;
		/// <summary>
		/// Holds the result of the last GetUpdateInfo call. It is stored for both local and server
		/// checks, so IsServerUpdateAvailable reflects whichever type was checked last.
		/// </summary>
		private UpdateAvailability m_UpdateAvailability;

		private readonly IApplicationContextService m_ApplicationContextService;
		private readonly IExternalDeviceService m_ExternalDeviceService;
		private readonly ILocalizationService m_LocalizationService;
		private readonly IServerWrapperService m_ServerWrapperService;
		private readonly IDialogBoxService m_DialogBoxService;

		public UpdateService(IApplicationContextService applicationContextService, IExternalDeviceService externalDeviceService,
		                     ILocalizationService localizationService, IServerWrapperService serverWrapperService, IDialogBoxService dialogBoxService) {
			AssertArgumentNotNull(applicationContextService, "applicationContextService", "UpdateService.ctor");
			AssertArgumentNotNull(externalDeviceService, "externalDeviceService", "UpdateService.ctor");
			AssertArgumentNotNull(localizationService, "localizationService", "UpdateService.ctor");
			AssertArgumentNotNull(serverWrapperService, "serverWrapperService", "UpdateService.ctor");
			AssertArgumentNotNull(dialogBoxService, "dialogBoxService", "UpdateService.ctor");

			m_ApplicationContextService = applicationContextService;
			m_ExternalDeviceService = externalDeviceService;
			m_LocalizationService = localizationService;
			m_ServerWrapperService = serverWrapperService;
			m_DialogBoxService = dialogBoxService;
		}

		#region Properties
		/// <summary>
		/// Starts true; the setter raises PropertyChanged only when the value actually changes.
		/// </summary>
		private bool m_IsUpdateEnabled = true;
		public bool IsUpdateEnabled {
			get { return m_IsUpdateEnabled; }
			set {
				if(m_IsUpdateEnabled == value) {
					return;
				}
				m_IsUpdateEnabled = value;
				RaisePropertyChanged(() => IsUpdateEnabled);
			}
		}

		public bool IsServerUpdateAvailable {
			get { return (UpdateAvailability != null) && UpdateAvailability.UpdateAvailable; }
		}

		/// <summary>
		/// Recomputed on every read. It is true whenever an external drive is plugged, without
		/// checking that the manifest file exists.
		/// </summary>
		public bool IsLocalUpdateAvailable {
			get { return FindLocalUpdatePath() != null; }
		}

		private UpdateAvailability UpdateAvailability {
			get { return m_UpdateAvailability; }
			set {
				// Reference comparison, so assigning the same object again raises no notification.
				if(ReferenceEquals(m_UpdateAvailability, value)) {
					return;
				}
				m_UpdateAvailability = value;
				RaisePropertyChanged(() => IsServerUpdateAvailable);
			}
		}

		/// <summary>
		/// Built from the LocalApplicationData folder plus a fixed subfolder on first read, then
		/// cached for later calls.
		/// </summary>
		private string UpdaterTempPath {
			get { return (m_UpdaterTempPath ?? (m_UpdaterTempPath =
				String.Concat(
					Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"\braroren\domovea\Updater"))); }
		}
		#endregion

		#region IUpdateService implementations
		public void CheckUpdate(UpdateType type, bool isStartup, bool isSilent = false) {
			// Server checks need ServerProperties because InitializeUpdateLauncher reads its
			// BaseUrl. In both early exits, listeners still receive UpdateCancelledEvent with the
			// caller's flags.
			if(!IsUpdateEnabled || ((type == UpdateType.Server) && (m_ServerWrapperService.ServerProperties == null))) {
				EventAggregator.GetEvent<UpdateCancelledEvent>().Publish(new UpdatePayload {
					Type = type, IsSilent = isSilent, IsStartup = isStartup
				});
				return;
			}
			// Detection is tried first so that FindLocalUpdatePath, called while building the
			// launcher, can find a drive path.
			if((type == UpdateType.Local) && !m_ExternalDeviceService.IsExternalDrivePlugged) {
				m_ExternalDeviceService.DetectExternalDrive();
			}

			m_UpdateLauncher = InitializeUpdateLauncher(type);
			if(m_UpdateLauncher == null) {
				EventAggregator.GetEvent<UpdateCancelledEvent>().Publish(new UpdatePayload {
					Type = type, IsSilent = isSilent, IsStartup = isStartup
				});
				return;
			}

			// Must be set before StartUpdateOperation, which, like the dialog helpers after it,
			// reads only this property.
			UpdateAvailability = m_UpdateLauncher.GetUpdateInfo();
			StartUpdateOperation(type, isStartup, isSilent);
		}

		/// <summary>
		/// Runs CheckUpdate through the base class's async helper at medium priority; the callback
		/// receives the GenericAsyncServiceResponse.
		/// </summary>
		public void CheckUpdateAsync(UpdateType type, bool isStartup, bool isSilent, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false) {
			ExecuteGenericAsyncServiceAction(() => CheckUpdate(type, isStartup, isSilent),
			                                 callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
		}

		/// <summary>
		/// Always passes isStartup false and reuses the launcher from the last CheckUpdate. Without
		/// one it returns without any event or dialog.
		/// </summary>
		public void LaunchServerUpdate() {
			StartUpdaterProcess(UpdateType.Server, false);
		}

		public void LaunchServerUpdateAsync(Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false) {
			ExecuteGenericAsyncServiceAction(LaunchServerUpdate, callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
		}

		public void CancelUpdate(UpdateType type, bool isStartup) {
			CancelUpdateOperation(type, isStartup);
		}

		public void CancelUpdateAsync(UpdateType type, bool isStartup, Action<GenericAsyncServiceResponse> callback, bool synchronizeToUiThread = false) {
			ExecuteGenericAsyncServiceAction(() => CancelUpdate(type, isStartup), callback, synchronizeToUiThread, AsyncTaskPriority.Medium);
		}
		#endregion


		#region Private methods
		private Launcher InitializeUpdateLauncher(UpdateType type) {
			// The current process name and the entry assembly path go into the configuration as
			// ProcessStopped and ProcessToStart.
			var processStopped = Process.GetCurrentProcess().ProcessName;
			var processToStart = Assembly.GetEntryAssembly().Location;
			var productId = System.Configuration.ConfigurationManager.AppSettings[ProductidConfigkey];

			// A missing or empty ProductID app setting makes CheckUpdate publish
			// UpdateCancelledEvent.
			if(String.IsNullOrEmpty(productId)) {
				Logger.Error("Cannot check for updates. Product ID missing from configuration file.", LoggerType.Business);
				return null;
			}

			var updateConfiguration = new UpdateConfiguration {
				CultureInfo = m_LocalizationService.CurrentCulture.TwoLetterISOLanguageName,
				CurrentVersion = Assembly.GetEntryAssembly().GetName().Version.ToString(),
				LocalPath = UpdaterTempPath, 
				ProcessStopped = processStopped,
				ProcessToStart = processToStart,
				ProductId = productId
			};
			// For a local check with the manifest at E:\Software\manifest.xml, BaseTargetPath
			// becomes E:\Software and ManifestPath is Software\manifest.xml. For a server check,
			// BaseTargetPath is the server base URL and ManifestPath is manifest.xml. Any other
			// type leaves these fields unset.
			switch(type) {
				case UpdateType.Local:
					updateConfiguration.BaseTargetPath = Path.GetDirectoryName(FindLocalUpdatePath());
					updateConfiguration.MediaType = UpdateMediaType.FileSystem;
					updateConfiguration.ManifestPath = UpdateManifestLocalPath;
					break;
				case UpdateType.Server:
					updateConfiguration.BaseTargetPath = m_ServerWrapperService.ServerProperties.BaseUrl;
					updateConfiguration.MediaType = UpdateMediaType.HTTP;
					updateConfiguration.ManifestPath = UpdateManifestFile;
					break;
			}

			return new Launcher(updateConfiguration);
		}

		private void StartUpdateOperation(UpdateType type, bool isStartup, bool isSilent) {
			// UpdateCheckedEvent is published for every completed check, before any dialog or
			// further event.
			EventAggregator.GetEvent<UpdateCheckedEvent>().Publish(new UpdatePayload {
				Type = type, IsSilent = isSilent, IsStartup = isStartup
			});
			if((UpdateAvailability == null) || !UpdateAvailability.UpdateAvailable) {
				// A user-started check gets a "not available" dialog. A startup check stays quiet
				// and publishes UpdateNotAvailableEvent instead.
				if(!isStartup) {
					var messageBox = new MessageBoxViewModel(CustomDialogButton.Ok, CustomDialogIcon.Information, OthersResources.UpdateTitle, OthersResources.UpdateNotAvailable);
					m_DialogBoxService.ShowMessageDialog(messageBox, null);
				} else {
					EventAggregator.GetEvent<UpdateNotAvailableEvent>().Publish(new UpdatePayload {
						Type = type, IsSilent = isSilent, IsStartup = true
					});
				}
				return;
			}
			
			if(!isSilent) {
				DisplayUpdateMessage(type, isStartup);
			} else {
				// In silent mode an available update is not offered; it is reported as cancelled
				// with IsSilent true.
				EventAggregator.GetEvent<UpdateCancelledEvent>().Publish(new UpdatePayload {
					Type = type, IsSilent = true, IsStartup = isStartup
				});
			}
		}

		private void DisplayUpdateMessage(UpdateType type, bool isStartup) {
			var displayMessage = GenerateDisplayUpdateMessage();
			// When the update files are absent, the dialog has a single button: Exit if the update
			// is required, Cancel otherwise. Its callback ignores the result. When the files are
			// present, the dialog adds an Update button.
			if(!UpdateAvailability.UpdateFilesPresent) {
				var cancelText = (UpdateAvailability.UpdateRequired ?
				                  SettingsResources.ExitApplication : OthersResources.CancelButton);
				var messageBox = new MessageBoxViewModel(cancelText,
				                                         CustomDialogIcon.Information, OthersResources.UpdateTitle, displayMessage);
				m_DialogBoxService.ShowMessageDialog(messageBox, result => OnUpdateNotPossibleResult(type, isStartup));
			} else {
				var cancelText = (UpdateAvailability.UpdateRequired ?
				                  SettingsResources.ExitApplication : OthersResources.CancelButton);
				var updateText = OthersResources.Update;
				var messageBox = new MessageBoxViewModel(updateText, cancelText, CustomDialogIcon.Information,
				                                         OthersResources.UpdateTitle, displayMessage);
				m_DialogBoxService.ShowMessageDialog(messageBox, result => OnUpdateResult(result, type, isStartup));
			}
		}

		private string GenerateDisplayUpdateMessage() {
			string displayMessage;
			// Both message resources are formatted with {0} as the current version and {1} as the
			// available version.
			if(!UpdateAvailability.UpdateFilesPresent) {
				displayMessage = (UpdateAvailability.UpdateRequired ?
				                  OthersResources.UpdateMandatoryFoundNoUSBKey :
				                  OthersResources.UpdateFoundNoUSBKey);
				return String.Format(displayMessage,
				                     UpdateAvailability.CurrentVersion, UpdateAvailability.AvailableProductVersion);
			}
			var message = String.Format(OthersResources.UpdateFound,
			                            UpdateAvailability.CurrentVersion, UpdateAvailability.AvailableProductVersion);
			// For a required update, the mandatory notice is appended after a single space.
			return UpdateAvailability.UpdateRequired ? (String.Format("{0} {1}", message, OthersResources.UpdateMandatory)) : 
				message;
		}

		private void OnUpdateResult(CustomDialogResult result, UpdateType type, bool isStartup) {
			if(result == CustomDialogResult.OkYes) {
				// Success exits the application with code 0. If CopyUpdater or LaunchUpdater
				// failed, StartUpdaterProcess has already shown one error dialog; the second one
				// shown here, with duringUpdate false, is the one that publishes the cancellation.
				if(StartUpdaterProcess(type, isStartup)) {
					m_ApplicationContextService.Exit(0);
				} else {
					Logger.Error("Could not initialize updater", LoggerType.Business);
					DisplayUpdateError(type, isStartup, false);
				}
			} else {
				// Declining a required update exits with code 1; declining an optional one only
				// publishes UpdateCancelledEvent.
				if(UpdateAvailability.UpdateRequired) {
					m_ApplicationContextService.Exit(1);
				} else {
					CancelUpdateOperation(type, isStartup);	
				}
			}
		}

		private void OnUpdateNotPossibleResult(UpdateType type, bool isStartup) {
			if(UpdateAvailability.UpdateRequired) {
				m_ApplicationContextService.Exit(1);
			} else {
				CancelUpdateOperation(type, isStartup);
			}
		}

		private void DisplayUpdateError(UpdateType type, bool isStartup, bool duringUpdate) {
			// The cancellation event is published only after the dialog is dismissed, and only
			// when duringUpdate is false.
			m_DialogBoxService.ShowInformation(OthersResources.UpdateTitle, OthersResources.UpdateErrorLauncher, result => {
				if(!duringUpdate) CancelUpdateOperation(type, isStartup);
			});
		}

		/// <summary>
		/// Copies the updater and then launches it, stopping at the first failure. Each failure
		/// publishes UpdateErrorEvent and shows an error dialog; the method returns true only if
		/// both steps succeed.
		/// </summary>
		private bool StartUpdaterProcess(UpdateType type, bool isStartup) {
			if(m_UpdateLauncher == null) {
				return false;
			}

			if(!m_UpdateLauncher.CopyUpdater()) {
				EventAggregator.GetEvent<UpdateErrorEvent>().Publish(new UpdatePayload {
					Type = type, IsStartup = isStartup, IsSilent = false
				});
				DisplayUpdateError(type, isStartup, true);
				return false;
			}

			if(!m_UpdateLauncher.LaunchUpdater()) {
				EventAggregator.GetEvent<UpdateErrorEvent>().Publish(new UpdatePayload {
					Type = type, IsStartup = isStartup, IsSilent = false
				});
				DisplayUpdateError(type, isStartup, true);
				return false;
			}
			return true;
		}

		private void CancelUpdateOperation(UpdateType type, bool isStartup) {
			// IsSilent is always false here, including when a startup check is cancelled.
			EventAggregator.GetEvent<UpdateCancelledEvent>().Publish(new UpdatePayload {
				Type = type, IsSilent = false, IsStartup = isStartup
			});
		}

		private string FindLocalUpdatePath() {
			if(!m_ExternalDeviceService.IsExternalDrivePlugged) {
				return null;
			}
			// Returns a path even if the manifest file does not exist on the drive.
			var fullPath = Path.Combine(m_ExternalDeviceService.ExternalDrivePath, UpdateManifestLocalPath);
			return fullPath;
		}

		#endregion
	}
}
