/*
 * Drives the action panel of one camera. It exposes commands for snapshots, fullscreen,
 * pan/tilt/zoom, presets, a door light and a pulse-button opener. For SIP doorphones it adds
 * accept/reject/ignore for incoming calls, delayed hall-light and door actions, and loudspeaker
 * volume control. ApplyProperties turns the device property dictionary into the flags, URNs,
 * preset list and SIP data that the commands and their can-execute checks read. Events from the
 * event aggregator, the SIP user service and the audio devices keep that state current and
 * re-evaluate the SIP commands. The constructor subscribes to these sources, and Cleanup must be
 * called to remove the subscriptions and clean up the presets.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Cameras
{
    using Braroren.Domovea.Business.DialogService;
    using Braroren.Domovea.Business.HouseConfig.Common;
    using Braroren.Domovea.Business.HouseConfig.Models;
    using Braroren.Domovea.Business.Sip;
    using Braroren.Domovea.Infrastructure.Common.Services;
    using Braroren.Domovea.Infrastructure.Events.Camera;
    using Braroren.Domovea.Infrastructure.Events.SIP;
    using Braroren.Domovea.Infrastructure.Interfaces;
    using Braroren.Evtarix.Infrastructure.Interfaces;
    using Braroren.Domovea.Modules.Equipments.Events;
    using Braroren.Domovea.Modules.Equipments.Models;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
    using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;
    using Braroren.Open.Common.CommunicationLayer.ContractsV2;
    using Microsoft.Practices.Prism.Commands;
    using CommonServiceLocator;
    using System;
    using System.Collections.Generic;
    using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
    using System.Windows.Threading;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Collections.ObjectModel;
    using Braroren.Domovea.Infrastructure.Events.Device;
    using SoundState = Braroren.Open.Common.CommunicationLayer.Clients.Enumerations.SoundState;
    using Braroren.Domovea.Helpers.Threading;
    using Braroren.Domovea.Helpers.Exceptions;

    /// <summary>
    /// Holds the state of one camera panel; nearly all of it is filled in by ApplyProperties after
    /// construction, and every button is a DelegateCommand built on first access.
    /// </summary>
    public class CameraActionViewModel : DeviceActionViewModelBase
    {
        #region Fields

        /// <summary>
        /// Volume change per up/down press, and also the divisor that maps a loudspeaker volume to
        /// a wave level in ConvertVolumeToSoundState: 20 / 6.67 ≈ 2.999, ceiling 3, SoundWithWave3.
        /// </summary>
        private const double STEP_VOLUME = 6.67;
        /// <summary>
        /// Volume at or below which the loudspeaker counts as silent: ConvertVolumeToSoundState
        /// returns level 0 there and mutes, and DecreaseVolume shrinks its step so the volume lands
        /// exactly on this value.
        /// </summary>
        private const double MINIMUM_VOLUME = 0.02;
        /// <summary>
        /// Camera whose Urn addresses every camera-service call and archive query, and whose Name
        /// titles the fullscreen dialog.
        /// </summary>
        private readonly CameraItem m_CameraInfo;
        /// <summary>
        /// Raw value of the "IsDoorPhone" property; the public IsDoorphone also requires a usable
        /// light or open command.
        /// </summary>
        private bool m_IsDoorphone;
        /// <summary>
        /// Value of the "IsSipDoorphone" property; every SIP Has... property mirrors it, and it
        /// changes the results of CanOpen and CanIgnoreComingCallCommand.
        /// </summary>
        private bool m_IsSIPDoorphone;
        private bool m_ZoomEnabled;
        private bool m_TiltEnabled;
        private bool m_PanEnabled;
        private string m_LightUrn;
        private string m_PulseButtonUrn;
        /// <summary>
        /// Id of the open fullscreen dialog, or null when none is shown; Fullscreen toggles on
        /// whether it has a value.
        /// </summary>
        private Guid? m_FullscreenWindowId;
        private bool m_LightEnabled;
        private bool m_OpenEnabled;
        /// <summary>
        /// Last archive-count result, which is only meaningful while m_IsCameraArchiveChecked is
        /// true.
        /// </summary>
        private bool m_HasCameraArchives;
        /// <summary>
        /// False means the cached archive result is stale, so the next HasArchives read starts a
        /// new query; the archive events reset it.
        /// </summary>
        private bool m_IsCameraArchiveChecked;
        /// <summary>
        /// Last registration status pushed by the SIP user service; accept, reject, power-on-lights
        /// and open-SIP all require it.
        /// </summary>
        private bool m_IsServiceConnected;
        private SoundState m_SoundState;
        private bool m_IsSoundViewerVisible;
        /// <summary>
        /// Hides the volume indicator five seconds after the latest sound-state change;
        /// StartSoundViewer creates it on first use.
        /// </summary>
        private DispatcherTimer m_SoundViewerTimer;
        /// <summary>
        /// Cached "loudspeaker volume above zero" result, where null means not read yet; the volume
        /// handler refreshes it and re-evaluates commands only when it flips.
        /// </summary>
        private bool? m_HasVolumeOnLoudSpeakers;
        /// <summary>
        /// Same cache for the microphone, read by every SIP command check except ignore.
        /// </summary>
        private bool? m_HasVolumeOnMicrophone;
        private DelegateCommand m_SnapshotCommand;
        private DelegateCommand m_FullscreenCommand;
        private DelegateCommand m_OpenCommand;
        private DelegateCommand m_IgnoreCommand;
        private DelegateCommand m_ArchivesCommand;
        private DelegateCommand m_ShowPresetsCommand;
        private DelegateCommand m_ShowPtzCommand;
        private DelegateCommand m_ShowDoorLightCommand;
        private DelegateCommand m_GoUpCommand;
        private DelegateCommand m_GoDownCommand;
        private DelegateCommand m_GoLeftCommand;
        private DelegateCommand m_GoRightCommand;
        private DelegateCommand m_SwitchOnDoorLightCommand;
        private DelegateCommand m_SwitchOffDoorLightCommand;
        private DelegateCommand m_ZoomMoreCommand;
        private DelegateCommand m_ZoomLessCommand;
        private readonly ICameraWrapperService m_CameraWrapperService;
        private IAudioManagementService m_AudioDeviceWrapper;
        private ISipUserService m_SipUserService;
        private bool m_IsComingCall;
        private bool m_HasMicAndSpk;
        private DelegateCommand m_AcceptComingCallCommand;
        private DelegateCommand m_RejectComingCallCommand;
        private DelegateCommand m_IgnoreComingCallCommand;
        private DelegateCommand m_PowerOnLightsCommand;
        private DelegateCommand m_OpenSIPCommand;
        private DelegateCommand m_VolumeUpCommand;
        private DelegateCommand m_VolumeDownCommand;
        /// <summary>
        /// Id of the doorphone notification this panel currently answers; empty means none, which
        /// is what IsLinkedToDoorphoneNotification tests.
        /// </summary>
        private string m_LinkedDoorphoneNotificationId = string.Empty;
        /// <summary>
        /// SIP number of this doorphone from the last SIP property set; while it is still empty,
        /// ApplyProperties creates SIP users instead of updating them, and every SIP call passes
        /// it.
        /// </summary>
        private string m_doorphoneNumber = string.Empty;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// Stores the camera, its view model and the camera service, then subscribes to
        /// light-property and archive events and to the three SIP service events; Cleanup removes
        /// each of these subscriptions.
        /// </summary>
        public CameraActionViewModel(CameraItem info, CameraViewModel viewModel, ICameraWrapperService cameraWrapperService)
            : base(info.Urn, ActionType.Camera)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(info, "info");
            ThrowHelper.TryIfNullThrowArgumentNullException(viewModel, "viewModel");
            ThrowHelper.TryIfNullThrowArgumentNullException(cameraWrapperService, "cameraWrapperService");

            m_CameraInfo = info;
            CameraViewModel = viewModel;
            m_CameraWrapperService = cameraWrapperService;

            // Created before any subscription so that HasPresets, ApplyProperties and
            // CleanupPresets can rely on a non-null collection.
            Presets = new ObservableCollection<PresetViewModel>();
            EventAggregator.GetEvent<DevicePropertiesChangedEvent>().Subscribe(
                OnDevicePropertiesChangedEvent);

            // Archive events are delivered on a background thread, and each handler only marks the
            // cached archive result as stale.
            EventAggregator.GetEvent<CameraArchiveDeletedEvent>().Subscribe(
                OnCameraArchiveDeletedEvent, Microsoft.Practices.Prism.Events.ThreadOption.BackgroundThread);
            EventAggregator.GetEvent<CameraArchiveAddedEvent>().Subscribe(
                OnCameraArchiveAddedEvent, Microsoft.Practices.Prism.Events.ThreadOption.BackgroundThread);
            EventAggregator.GetEvent<CameraArchiveClearedEvent>().Subscribe(
                OnCameraArchiveClearedEvent, Microsoft.Practices.Prism.Events.ThreadOption.BackgroundThread);

            // The first use of SipUserService resolves the service through the service locator, so
            // these handlers attach to the shared instance.
            this.SipUserService.IsComingCall += SipUserServiceIsComingCall;
            this.SipUserService.HasMicAndSpk += SipUserServiceHasMicAndSpk;
            this.SipUserService.IsRegisterChanged += SipUserServiceIsRegisterChanged;
        }

        #endregion //Constructors

        #region Properties
        /// <summary>
        /// Every command below is created on first get and then reused, so the instance bound by
        /// the view is the same one whose RaiseCanExecuteChanged is called later.
        /// </summary>
        public DelegateCommand SnapshotCommand
        {
            get { return m_SnapshotCommand ?? (m_SnapshotCommand = new DelegateCommand(Snapshot, CanSnapshot)); }
        }

        public DelegateCommand FullscreenCommand
        {
            get { return m_FullscreenCommand ?? (m_FullscreenCommand = new DelegateCommand(Fullscreen, CanFullscreen)); }
        }

        public DelegateCommand OpenCommand
        {
            get { return m_OpenCommand ?? (m_OpenCommand = new DelegateCommand(Open, CanOpen)); }
        }

        public DelegateCommand IgnoreCommand
        {
            get { return m_IgnoreCommand ?? (m_IgnoreCommand = new DelegateCommand(Ignore)); }
        }

        public DelegateCommand ArchivesCommand
        {
            get { return m_ArchivesCommand ?? (m_ArchivesCommand = new DelegateCommand(Archives)); }
        }

        public DelegateCommand ShowPresetsCommand
        {
            get { return m_ShowPresetsCommand ?? (m_ShowPresetsCommand = new DelegateCommand(ShowPresets, CanShowPresets)); }
        }

        public DelegateCommand ShowPtzCommand
        {
            get { return m_ShowPtzCommand ?? (m_ShowPtzCommand = new DelegateCommand(ShowPtz, CanShowPtz)); }
        }

        public DelegateCommand ShowDoorLightCommand
        {
            get { return m_ShowDoorLightCommand ?? (m_ShowDoorLightCommand = new DelegateCommand(ShowDoorLight, CanShowDoorLight)); }
        }

        public DelegateCommand GoUpCommand
        {
            get { return m_GoUpCommand ?? (m_GoUpCommand = new DelegateCommand(GoUp, CanGoUp)); }
        }

        public DelegateCommand GoDownCommand
        {
            get { return m_GoDownCommand ?? (m_GoDownCommand = new DelegateCommand(GoDown, CanGoDown)); }
        }

        public DelegateCommand GoRightCommand
        {
            get { return m_GoRightCommand ?? (m_GoRightCommand = new DelegateCommand(GoRight, CanGoRight)); }
        }

        public DelegateCommand GoLeftCommand
        {
            get { return m_GoLeftCommand ?? (m_GoLeftCommand = new DelegateCommand(GoLeft, CanGoLeft)); }
        }

        public DelegateCommand ZoomMoreCommand
        {
            get { return m_ZoomMoreCommand ?? (m_ZoomMoreCommand = new DelegateCommand(ZoomMore, CanZoomMore)); }
        }

        public DelegateCommand ZoomLessCommand
        {
            get { return m_ZoomLessCommand ?? (m_ZoomLessCommand = new DelegateCommand(ZoomLess, CanZoomLess)); }
        }

        public DelegateCommand SwitchOnDoorLightCommand
        {
            get { return m_SwitchOnDoorLightCommand ?? (m_SwitchOnDoorLightCommand = new DelegateCommand(SwitchOnDoorLight, CanSwitchOnDoorLight)); }
        }

        public DelegateCommand SwitchOffDoorLightCommand
        {
            get { return m_SwitchOffDoorLightCommand ?? (m_SwitchOffDoorLightCommand = new DelegateCommand(SwitchOffDoorLight, CanSwitchOffDoorLight)); }
        }
        /// <summary>
        /// Accept, reject and ignore are re-evaluated by UpdateSipIndicator and by the volume
        /// handlers whenever SIP or audio state changes.
        /// </summary>
        public DelegateCommand AcceptComingCallCommand
        {
            get
            {
                return m_AcceptComingCallCommand ?? (m_AcceptComingCallCommand = new DelegateCommand(AcceptComingCall,
                    CanAcceptComingCallCommand));
            }
        }

        public DelegateCommand RejectComingCallCommand
        {
            get
            {
                return m_RejectComingCallCommand ?? (m_RejectComingCallCommand = new DelegateCommand(RejectComingCall,
                    CanRejectComingCallCommand));
            }
        }
        public DelegateCommand IgnoreComingCallCommand
        {
            get
            {
                return m_IgnoreComingCallCommand ?? (m_IgnoreComingCallCommand = new DelegateCommand(IgnoreComingCall,
                    CanIgnoreComingCallCommand));
            }
        }
        /// <summary>
        /// Power-on-lights and open-SIP send their actions after a one-second delay, through
        /// ThreadDTMF.
        /// </summary>
        public DelegateCommand PowerOnLightsCommand
        {
            get
            {
                return m_PowerOnLightsCommand ?? (m_PowerOnLightsCommand = new DelegateCommand(PowerOnLights,
                    CanPowerOnLightsCommand));
            }
        }
        public DelegateCommand OpenSIPCommand
        {
            get
            {
                return m_OpenSIPCommand ?? (m_OpenSIPCommand = new DelegateCommand(OpenSIP,
                    CanOpenSIPCommand));
            }
        }
        /// <summary>
        /// Enabled only for SIP doorphones; the lambda reads HasVolumeUpCommand each time
        /// CanExecute is queried, not once at creation.
        /// </summary>
        public DelegateCommand VolumeUpCommand
        {
            get { return m_VolumeUpCommand ?? (m_VolumeUpCommand = new DelegateCommand(IncreaseVolume, () => HasVolumeUpCommand)); }
        }

        public DelegateCommand VolumeDownCommand
        {
            get { return m_VolumeDownCommand ?? (m_VolumeDownCommand = new DelegateCommand(DecreaseVolume, () => HasVolumeDownCommand)); }
        }

        /// <summary>
        /// Showing the indicator re-raises SoundState so the view redraws the current level; hiding
        /// it raises nothing else.
        /// </summary>
        public bool IsSoundViewerVisible
        {
            get
            {
                return m_IsSoundViewerVisible;
            }
            set
            {
                if (m_IsSoundViewerVisible != value)
                {
                    m_IsSoundViewerVisible = value;
                    RaisePropertyChanged(() => IsSoundViewerVisible);
                    if (value)
                    {
                        RaisePropertyChanged(() => SoundState);
                    }
                }
            }
        }

        /// <summary>
        /// Any change shows the indicator and restarts the five-second timer, so the indicator
        /// stays up while the volume keeps changing and disappears five seconds after the last
        /// change.
        /// </summary>
        public SoundState SoundState
        {
            get { return m_SoundState; }
            set
            {
                if (m_SoundState != value)
                {
                    m_SoundState = value;
                    IsSoundViewerVisible = true;
                    RaisePropertyChanged(() => SoundState);
                    StartSoundViewer();
                }
            }
        }

        /// <summary>
        /// Resolved on first use. The volume-changed handlers attach at that moment, and only to
        /// devices that exist then; a device missing at first use is never listened to.
        /// </summary>
        private IAudioManagementService AudioDeviceWrapper
        {
            get
            {
                if (m_AudioDeviceWrapper == null)
                {
                    m_AudioDeviceWrapper = ServiceLocator.Current.GetInstance<IAudioManagementService>();
                    if (m_AudioDeviceWrapper.LoudSpeakers != null)
                    {
                        m_AudioDeviceWrapper.LoudSpeakers.VolumeChanged += OnLoudSpeakersVolumeChanged;
                    }

                    if (m_AudioDeviceWrapper.Microphone != null)
                    {
                        m_AudioDeviceWrapper.Microphone.VolumeChanged += OnMicrophoneVolumeChanged;
                    }
                }
                return m_AudioDeviceWrapper;
            }
        }

        /// <summary>
        /// Resolved lazily through the service locator and cached for the lifetime of this
        /// instance.
        /// </summary>
        private ISipUserService SipUserService
        {
            get
            {
                return m_SipUserService ?? (m_SipUserService = ServiceLocator.Current.GetInstance<ISipUserService>());
            }
        }

        /// <summary>
        /// The setter refreshes the SIP command states on every assignment, even when the value is
        /// unchanged.
        /// </summary>
        public bool IsComingCall
        {
            get
            {
                return m_IsComingCall;
            }
            set
            {
                m_IsComingCall = value;
                UpdateSipIndicator();
            }
        }
        /// <summary>
        /// The setter stores the reported value and refreshes the SIP command states.
        /// </summary>
        public bool HasMicAndSpk
        {
            set
            {
                m_HasMicAndSpk = value;
                UpdateSipIndicator();
            }
            get
            {
                return true;
            }
        }

        public bool IsDoorLightOn { get; set; }

        /// <summary>
        /// True once ApplyProperties has filled Presets from PTZ camera properties with at least
        /// one preset.
        /// </summary>
        public bool HasPresets
        {
            get
            {
                return Presets.Count > 0;
            }
        }

        /// <summary>
        /// Needs both the "DisplayLightButtons" flag and a non-empty "LightUrn"; ApplyProperties
        /// raises this whenever either one arrives.
        /// </summary>
        public bool HasLightCommand
        {
            get
            {
                return m_LightEnabled && !string.IsNullOrEmpty(m_LightUrn);
            }
        }

        /// <summary>
        /// Needs the raw doorphone flag, the "DisplayPulseButton" flag and a non-empty
        /// "PulseButtonUrn".
        /// </summary>
        public bool HasOpenCommand
        {
            get
            {
                return m_IsDoorphone && m_OpenEnabled && !string.IsNullOrEmpty(m_PulseButtonUrn);
            }
        }

        public ObservableCollection<PresetViewModel> Presets { get; set; }

        public bool PresetsShown { get; set; }

        public bool DoorLightShown { get; set; }

        public bool PtzShown { get; set; }

        public ICameraWrapperService CameraService
        {
            get { return m_CameraWrapperService; }
        }

        /// <summary>
        /// Example: IsDoorPhone true but no light URN and the pulse button hidden gives false, so
        /// the doorphone panel stays hidden until one of the commands becomes usable.
        /// </summary>
        public bool IsDoorphone
        {
            get { return m_IsDoorphone && (HasLightCommand || HasOpenCommand); }
            set
            {
                m_IsDoorphone = value;
                RaisePropertyChanged(() => IsDoorphone);
            }
        }

        /// <summary>
        /// PtzEnabled is derived from this flag, so it is raised too; TiltEnabled and PanEnabled do
        /// the same.
        /// </summary>
        public bool ZoomEnabled
        {
            get { return m_ZoomEnabled; }
            set
            {
                m_ZoomEnabled = value;
                RaisePropertyChanged(() => PtzEnabled);
                RaisePropertyChanged(() => ZoomEnabled);
            }
        }

        public bool TiltEnabled
        {
            get { return m_TiltEnabled; }
            set
            {
                m_TiltEnabled = value;
                RaisePropertyChanged(() => PtzEnabled);
                RaisePropertyChanged(() => TiltEnabled);
            }
        }

        /// <summary>
        /// True if any one of pan, tilt or zoom is enabled.
        /// </summary>
        public bool PtzEnabled
        {
            get { return PanEnabled || TiltEnabled || ZoomEnabled; }
        }

        public bool PanEnabled
        {
            get { return m_PanEnabled; }
            set
            {
                m_PanEnabled = value;
                RaisePropertyChanged(() => PanEnabled);
                RaisePropertyChanged(() => PtzEnabled);
            }
        }

        /// <summary>
        /// Returns the cached value at once. If that value is stale and no query is running, the
        /// getter also starts an async archive query. On success the callback caches the count,
        /// marks it checked and raises this property, so the view reads again and gets the fresh
        /// value without a new query. A faulted response leaves it unchecked, so the next read
        /// retries. IsBusy keeps reads from overlapping.
        /// </summary>
        public bool HasArchives
        {
            get
            {
                if (!m_IsCameraArchiveChecked && !IsBusy)
                {
                    IsBusy = true;
                    m_IsCameraArchiveChecked = false;
                    CameraService.GetCameraArchivesAsync(m_CameraInfo.Urn, response =>
                    {
                        IsBusy = false;
                        if (!response.IsFaulted)
                        {
                            m_IsCameraArchiveChecked = true;
                            m_HasCameraArchives = response.Result.Count > 0;
                            RaisePropertyChanged(() => HasArchives);
                        }
                    }, true);
                }

                return m_HasCameraArchives;
            }
        }

        public Guid? FullscreenWindowId
        {
            get { return m_FullscreenWindowId; }
        }

        /// <summary>
        /// Changing the id also raises IsLinkedToDoorphoneNotification, which is derived from it.
        /// </summary>
        public string LinkedDoorphoneNotificationId
        {
            get { return m_LinkedDoorphoneNotificationId; }
            set
            {
                if (m_LinkedDoorphoneNotificationId != value)
                {
                    m_LinkedDoorphoneNotificationId = value;
                    RaisePropertyChanged(() => LinkedDoorphoneNotificationId);
                    RaisePropertyChanged(() => IsLinkedToDoorphoneNotification);
                }
            }
        }

        /// <summary>
        /// Compared with string.Empty, so any non-empty id counts as linked.
        /// </summary>
        public bool IsLinkedToDoorphoneNotification
        {
            get { return m_LinkedDoorphoneNotificationId != string.Empty; }
        }

        public CameraViewModel CameraViewModel { get; private set; }
        /// <summary>
        /// Each SIP Has... property mirrors m_IsSIPDoorphone, so the SIP buttons appear or
        /// disappear together when "IsSipDoorphone" is applied.
        /// </summary>
        public bool HasAcceptComingCallCommand
        {
            get { return m_IsSIPDoorphone; }
        }
        public bool HasRejectComingCallCommand
        {
            get { return m_IsSIPDoorphone; }
        }

        public bool HasIgnoreComingCallCommand
        {
            get { return m_IsSIPDoorphone; }
        }
        public bool HasOpenSIPCommand
        {
            get { return m_IsSIPDoorphone; }
        }
        public bool HasPowerOnLightsCommand
        {
            get { return m_IsSIPDoorphone; }
        }
        public bool HasVolumeUpCommand
        {
            get { return m_IsSIPDoorphone; }
        }
        public bool HasVolumeDownCommand
        {
            get { return m_IsSIPDoorphone; }
        }
        #endregion //Properties

        /// <summary>
        /// Records the registration status reported by the SIP service, which accept, reject,
        /// power-on-lights and open-SIP require, then refreshes their states.
        /// </summary>
        private void SipUserServiceIsRegisterChanged(bool status)
        {
            m_IsServiceConnected = status;
            UpdateSipIndicator();
        }

        /// <summary>
        /// Routes through the HasMicAndSpk setter, which itself refreshes the commands.
        /// </summary>
        private void SipUserServiceHasMicAndSpk(bool hasMicAndSpk)
        {
            HasMicAndSpk = hasMicAndSpk;
            UpdateSipIndicator();
        }

        /// <summary>
        /// Routes through the IsComingCall setter; reject and ignore read that value.
        /// </summary>
        private void SipUserServiceIsComingCall(bool status)
        {
            IsComingCall = status;
            UpdateSipIndicator();
        }

        /// <summary>
        /// Answers by dialling the doorphone number, which makes IsOnDial true for it, disabling
        /// accept and enabling reject.
        /// </summary>
        private void AcceptComingCall()
        {
            SipUserService.Dial(m_doorphoneNumber);
            UpdateSipIndicator();

        }
        /// <summary>
        /// Rejects the call, refreshes the buttons, then runs Ignore so any linked doorphone
        /// notification is dismissed.
        /// </summary>
        private void RejectComingCall()
        {
            SipUserService.RejectComingCall(m_doorphoneNumber);
            UpdateSipIndicator();
            Ignore();
        }
        /// <summary>
        /// Same path as reject, but through the service's ignore call.
        /// </summary>
        private void IgnoreComingCall()
        {
            SipUserService.IgnoreComingCall(m_doorphoneNumber);
            UpdateSipIndicator();
            Ignore();
        }

        /// <summary>
        /// With haveToReject, hangs up a call that is still open to this doorphone. It then
        /// re-evaluates the six commands that depend on SIP state. ThreadDTMF passes true only when
        /// the action itself opened the call.
        /// </summary>
        private void UpdateSipIndicator(bool haveToReject = false)
        {
            if (haveToReject && SipUserService.IsOnDial(m_doorphoneNumber))
            {
                SipUserService.RejectComingCall(m_doorphoneNumber);
            }
            RejectComingCallCommand.RaiseCanExecuteChanged();
            AcceptComingCallCommand.RaiseCanExecuteChanged();
            IgnoreComingCallCommand.RaiseCanExecuteChanged();
            OpenSIPCommand.RaiseCanExecuteChanged();
            PowerOnLightsCommand.RaiseCanExecuteChanged();
            OpenCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Hands the action to ThreadingHelper.ExecuteDelayedAction with a 1000 ms delay, plus a
        /// follow-up that runs UpdateSipIndicator(handOff), so a call dialled only for this action
        /// is hung up afterwards.
        /// </summary>
        private void ThreadDTMF(System.Action action, bool handOff = false)
        {
            ThreadingHelper.ExecuteDelayedAction(1000, action, () => { UpdateSipIndicator(handOff); });
        }

        /// <summary>
        /// If no call is open to the doorphone, it dials first and sets tryDial. Example: idle, so
        /// Dial runs, then after the delay the light action runs and the call is rejected. During
        /// an answered call there is no dial, and the call stays open after the action.
        /// </summary>
        private void PowerOnLights()
        {
            var tryDial = false;
            if (!SipUserService.IsOnDial(m_doorphoneNumber))
            {
                SipUserService.Dial(m_doorphoneNumber);
                tryDial = true;
            }
            ThreadDTMF(() => { SipUserService.PowerOnHallLights(m_doorphoneNumber); }, tryDial);
        }
        /// <summary>
        /// Same dial-if-needed, delay and hang-up-if-dialled sequence as PowerOnLights, but it
        /// sends the door-open action.
        /// </summary>
        private void OpenSIP()
        {
            var tryDial = false;
            if (!SipUserService.IsOnDial(m_doorphoneNumber))
            {
                SipUserService.Dial(m_doorphoneNumber);
                tryDial = true;
            }
            ThreadDTMF(() => { SipUserService.OpenHallDoor(m_doorphoneNumber); }, tryDial);
        }

        /// <summary>
        /// Unmutes first so the step is audible. Below the minimum, the step is reduced by the
        /// current volume so the result lands on one step: volume 0.01 gives step 6.66 and a result
        /// of 6.67, while volume 10 gives 16.67.
        /// </summary>
        private void IncreaseVolume()
        {
            if (AudioDeviceWrapper != null && AudioDeviceWrapper.LoudSpeakers != null)
            {
                if (AudioDeviceWrapper.LoudSpeakers.IsMuted)
                {
                    AudioDeviceWrapper.LoudSpeakers.IsMuted = false;
                }

                var volume = AudioDeviceWrapper.LoudSpeakers.Volume;
                var stepVolume = STEP_VOLUME;
                if (volume < MINIMUM_VOLUME)
                {
                    stepVolume = STEP_VOLUME - volume;
                }
                
                AudioDeviceWrapper.LoudSpeakers.IncreaseVolume(stepVolume);
            }
        }

        /// <summary>
        /// If a full step would drop below the minimum, the step shrinks to land exactly on
        /// MINIMUM_VOLUME and the speaker is muted: volume 5 gives step 4.98, result 0.02, muted.
        /// Otherwise it unmutes and steps normally: 20 becomes 13.33.
        /// </summary>
        private void DecreaseVolume()
        {
            if (AudioDeviceWrapper != null && AudioDeviceWrapper.LoudSpeakers != null)
            {
                var volume = AudioDeviceWrapper.LoudSpeakers.Volume;
                var stepVolume = STEP_VOLUME;
                if ((volume - stepVolume) < MINIMUM_VOLUME)
                {
                    stepVolume = volume - MINIMUM_VOLUME;
                    if (!AudioDeviceWrapper.LoudSpeakers.IsMuted)
                    {
                        AudioDeviceWrapper.LoudSpeakers.IsMuted = true;
                    }
                }
                else if(AudioDeviceWrapper.LoudSpeakers.IsMuted)
                {
                    AudioDeviceWrapper.LoudSpeakers.IsMuted = false;
                }
                
                AudioDeviceWrapper.LoudSpeakers.DecreaseVolume(stepVolume);
            }
        }

        /// <summary>
        /// Accept needs a SIP doorphone, no call open anywhere in the service or to this number, a
        /// registered service, and non-zero loudspeaker and microphone volume.
        /// </summary>
        private bool CanAcceptComingCallCommand()
        {
            return HasAcceptComingCallCommand && !SipUserService.ServiceIsOnDial && !SipUserService.IsOnDial(m_doorphoneNumber)
                && m_IsServiceConnected && HasVolumeOnLoudSpeakers() && HasVolumeOnMicrophone();
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this allows either an open call to this number
        /// on a registered service, or an incoming call; both cases then also need non-zero speaker
        /// and microphone volume.
        /// </summary>
        private bool CanRejectComingCallCommand()
        {
            return (SipUserService.ServiceIsOnDial && SipUserService.IsOnDial(m_doorphoneNumber) && m_IsServiceConnected || IsComingCall)
                   && HasVolumeOnLoudSpeakers() && HasVolumeOnMicrophone();
        }

        /// <summary>
        /// Non-SIP cameras can always ignore; a SIP doorphone only while a call is coming in.
        /// </summary>
        private bool CanIgnoreComingCallCommand()
        {
            return !m_IsSIPDoorphone || (HasAcceptComingCallCommand && IsComingCall);
        }
        /// <summary>
        /// Power-on-lights and open-SIP share the same rule: SIP doorphone, registered service and
        /// non-zero speaker and microphone volume.
        /// </summary>
        private bool CanPowerOnLightsCommand()
        {
            return HasPowerOnLightsCommand && HasMicAndSpk && m_IsServiceConnected
                   && HasVolumeOnLoudSpeakers() && HasVolumeOnMicrophone();
        }
        private bool CanOpenSIPCommand()
        {
            return HasOpenSIPCommand && HasMicAndSpk && m_IsServiceConnected
                   && HasVolumeOnLoudSpeakers() && HasVolumeOnMicrophone();
        }

        /// <summary>
        /// Updates the light state only when the property set carries "PowerState"; a null set or a
        /// missing key leaves IsDoorLightOn unchanged.
        /// </summary>
        private void SetLightState(DeviceProperties properties)
        {
            if (properties != null && properties.Properties.ContainsKey("PowerState"))
            {
                IsDoorLightOn = Serializer.Deserialize<bool>(properties.Properties["PowerState"]);
                RaisePropertyChanged(() => IsDoorLightOn);
            }
        }

        /// <summary>
        /// The door-light commands are always executable; visibility comes from HasLightCommand
        /// instead.
        /// </summary>
        private bool CanSwitchOnDoorLight()
        {
            return true;
        }

        /// <summary>
        /// Sends "SetTarget" to the light with parameter 0 set to serialized true; it does nothing
        /// until "LightUrn" has been applied.
        /// </summary>
        private void SwitchOnDoorLight()
        {
            if (string.IsNullOrEmpty(m_LightUrn))
            {
                return;
            }

            var parameters = new Dictionary<int, string> { { 0, Serializer.Serialize(true) } };
            DeviceService.SendDeviceActionAsync(m_LightUrn, "SetTarget", parameters, null, false);
        }

        private bool CanSwitchOffDoorLight()
        {
            return true;
        }

        /// <summary>
        /// Same "SetTarget" action as SwitchOnDoorLight, with serialized false.
        /// </summary>
        private void SwitchOffDoorLight()
        {
            if (string.IsNullOrEmpty(m_LightUrn))
            {
                return;
            }

            var parameters = new Dictionary<int, string> { { 0, Serializer.Serialize(false) } };
            DeviceService.SendDeviceActionAsync(m_LightUrn, "SetTarget", parameters, null, false);
        }

        private bool CanSnapshot()
        {
            return true;
        }

        /// <summary>
        /// The response is not inspected. Re-raising HasArchives makes the view read it again,
        /// which starts a query only if an archive event has marked the cache stale.
        /// </summary>
        private void Snapshot()
        {
            CameraService.TakeSnapshotAsync(m_CameraInfo.Urn, response =>
            {
                RaisePropertyChanged(() => HasArchives);
            }, true);
        }

        private bool CanFullscreen()
        {
            return true;
        }

        /// <summary>
        /// Toggles the fullscreen dialog. The close callback clears the id when the user closes the
        /// window directly. Both paths leave CameraViewModel.IsDisplayedInFullScreen matching
        /// whether an id is held.
        /// </summary>
        private void Fullscreen()
        {
            if (!FullscreenWindowId.HasValue)
            {
                m_FullscreenWindowId = DialogBoxService.ShowDialog("CameraFullscreenPopupView", DialogType.Floating,
                    m_CameraInfo.Name, CameraViewModel, () =>
                    {
                        m_FullscreenWindowId = null;
                        CameraViewModel.IsDisplayedInFullScreen = FullscreenWindowId.HasValue;
                    });
            }
            else
            {
                DialogBoxService.CloseDialogById(FullscreenWindowId.Value, false);
                m_FullscreenWindowId = null;
            }

            CameraViewModel.IsDisplayedInFullScreen = FullscreenWindowId.HasValue;
        }

        /// <summary>
        /// Non-SIP cameras can always open; a SIP doorphone needs a connected SIP service.
        /// </summary>
        private bool CanOpen()
        {
            return !m_IsSIPDoorphone || SipUserService.IsConnected;
        }

        /// <summary>
        /// Sends a "Pulse" action to the pulse button and then dismisses any linked notification
        /// through Ignore; it does nothing without a pulse-button URN.
        /// </summary>
        private void Open()
        {
            if (string.IsNullOrEmpty(m_PulseButtonUrn))
            {
                return;
            }

            DeviceService.SendDeviceActionAsync(m_PulseButtonUrn, "Pulse", null, null, false);
            Ignore();
        }

        /// <summary>
        /// Publishes an ignore request only when a notification is linked, then clears the link in
        /// every case.
        /// </summary>
        private void Ignore()
        {
            if (IsLinkedToDoorphoneNotification)
            {
                EventAggregator.GetEvent<DoorphoneNotificationIgnoreRequestEvent>().Publish(LinkedDoorphoneNotificationId);
            }

            LinkedDoorphoneNotificationId = string.Empty;
        }

        private bool CanShowPresets()
        {
            return true;
        }

        /// <summary>
        /// Presets, PTZ and door-light panels are exclusive: opening one closes the other two, and
        /// closing it leaves all three closed. All three are raised because any of them may have
        /// changed.
        /// </summary>
        private void ShowPresets()
        {
            PresetsShown = !PresetsShown;
            if (PresetsShown)
            {
                PtzShown = false;
                DoorLightShown = false;
            }
            RaisePropertyChanged(() => PtzShown);
            RaisePropertyChanged(() => PresetsShown);
            RaisePropertyChanged(() => DoorLightShown);
        }

        private bool CanShowPtz()
        {
            return true;
        }

        private void ShowPtz()
        {
            PtzShown = !PtzShown;
            if (PtzShown)
            {
                PresetsShown = false;
                DoorLightShown = false;
            }
            RaisePropertyChanged(() => PresetsShown);
            RaisePropertyChanged(() => PtzShown);
            RaisePropertyChanged(() => DoorLightShown);
        }

        private bool CanShowDoorLight()
        {
            return true;
        }

        private void ShowDoorLight()
        {
            DoorLightShown = !DoorLightShown;
            if (DoorLightShown)
            {
                PresetsShown = false;
                PtzShown = false;
            }
            RaisePropertyChanged(() => PresetsShown);
            RaisePropertyChanged(() => PtzShown);
            RaisePropertyChanged(() => DoorLightShown);
        }

        /// <summary>
        /// Closes fullscreen first, since the archive list opens in the main region. It then
        /// navigates to the archive list filtered to this camera, with every period and the first
        /// page.
        /// </summary>
        private void Archives()
        {
            if (FullscreenWindowId.HasValue)
            {
                Fullscreen();
            }
            var vm = String.Format(
                "CameraArchiveListView?cameraUrns={0}&cameraPeriodFilterMode={1}&pageIndex={2}",
                m_CameraInfo.Urn, "All", 0);
            NavigationService.SendNavigationRequest("MainRegion", new Uri(vm, UriKind.Relative), false);
        }

        /// <summary>
        /// The pan, tilt and zoom commands are always executable; their availability is exposed
        /// separately through PanEnabled, TiltEnabled and ZoomEnabled.
        /// </summary>
        private bool CanGoUp()
        {
            return true;
        }

        /// <summary>
        /// Each movement and zoom command forwards one step to the camera service for this camera's
        /// URN.
        /// </summary>
        private void GoUp()
        {
            CameraService.GoUp(m_CameraInfo.Urn);
        }

        private bool CanGoDown()
        {
            return true;
        }

        private void GoDown()
        {
            CameraService.GoDown(m_CameraInfo.Urn);
        }

        private bool CanGoLeft()
        {
            return true;
        }

        private void GoLeft()
        {
            CameraService.GoLeft(m_CameraInfo.Urn);
        }

        private bool CanGoRight()
        {
            return true;
        }

        private void GoRight()
        {
            CameraService.GoRight(m_CameraInfo.Urn);
        }

        private bool CanZoomMore()
        {
            return true;
        }

        private void ZoomMore()
        {
            CameraService.ZoomMore(m_CameraInfo.Urn);
        }

        private bool CanZoomLess()
        {
            return true;
        }

        private void ZoomLess()
        {
            CameraService.ZoomLess(m_CameraInfo.Urn);
        }

        /// <summary>
        /// Every key is optional, and a missing key keeps its earlier value, so partial updates are
        /// allowed. Each key that is found updates its field and raises the derived properties that
        /// read it. The base implementation runs last, after all local state is set.
        /// </summary>
        public override void ApplyProperties(DeviceProperties properties)
        {
            var sipInfo = new SipInfo();
            string value;
            if (properties.Properties.TryGetValue("IsDoorPhone", out value))
            {
                IsDoorphone = Serializer.Deserialize<bool>(value);
            }

            if (properties.Properties.TryGetValue("ZoomEnabled", out value))
            {
                ZoomEnabled = Serializer.Deserialize<bool>(value);
            }

            if (properties.Properties.TryGetValue("PanEnabled", out value))
            {
                PanEnabled = Serializer.Deserialize<bool>(value);
            }

            if (properties.Properties.TryGetValue("TiltEnabled", out value))
            {
                TiltEnabled = Serializer.Deserialize<bool>(value);
            }

            // A new light URN triggers an async read of the light's current power state.
            if (properties.Properties.TryGetValue("LightUrn", out value))
            {
                m_LightUrn = value;
                GetLightState();
                RaisePropertyChanged(() => HasLightCommand);
                RaisePropertyChanged(() => IsDoorphone);
            }

            if (properties.Properties.TryGetValue("DisplayLightButtons", out value))
            {
                m_LightEnabled = Serializer.Deserialize<bool>(value);
                RaisePropertyChanged(() => HasLightCommand);
                RaisePropertyChanged(() => IsDoorphone);
            }

            if (properties.Properties.TryGetValue("PulseButtonUrn", out value))
            {
                m_PulseButtonUrn = value;
                RaisePropertyChanged(() => HasOpenCommand);
                RaisePropertyChanged(() => IsDoorphone);
            }

            if (properties.Properties.TryGetValue("DisplayPulseButton", out value))
            {
                m_OpenEnabled = Serializer.Deserialize<bool>(value);
                RaisePropertyChanged(() => HasOpenCommand);
                RaisePropertyChanged(() => IsDoorphone);
            }

            // Only PTZ camera properties carry presets. Old preset view models are cleaned up
            // before the list is rebuilt, and the incoming list is sorted in place by Order.
            var cameraProperties = properties as PTZCameraProperties;
            if (cameraProperties != null)
            {
                CleanupPresets();
                Presets.Clear();

                cameraProperties.CameraPresets.Sort((a, b) => a.Order.CompareTo(b.Order));
                cameraProperties.CameraPresets.ForEach(ptzProp => Presets.Add(new PresetViewModel(ptzProp.Id, ptzProp.Order, ptzProp.FriendlyName, m_CameraInfo.Urn)));
                RaisePropertyChanged(() => HasPresets);
            }

            // The assignment inside the condition stores the flag and branches on it; a false
            // value leaves existing SIP users and the doorphone number untouched.
            if (properties.Properties.TryGetValue("IsSipDoorphone", out value))
            {
                if ((m_IsSIPDoorphone = Serializer.Deserialize<bool>(value)))
                {
                    if (AudioDeviceWrapper.LoudSpeakers != null)
                    {
                        // The field is written directly rather than through the setter, so loading
                        // properties does not pop up the volume indicator; the conversion may
                        // still mute a near-silent speaker.
                        m_SoundState = ConvertVolumeToSoundState(AudioDeviceWrapper.LoudSpeakers.Volume);
                    }
                    // Each SIP key is optional; a missing key leaves the matching SipInfo field
                    // null.
                    string ipAddress;
                    properties.Properties.TryGetValue("IpAddress", out ipAddress);
                    sipInfo.IpAddress = ipAddress;
                    string sipCallList;
                    properties.Properties.TryGetValue("SipCallList", out sipCallList);
                    sipInfo.CallList = sipCallList;
                    string sipDoorphoneNumber;
                    properties.Properties.TryGetValue("SipDoorphoneNumber", out sipDoorphoneNumber);
                    sipInfo.DoorphoneNumber = sipDoorphoneNumber;
                    string sipDtmfDoor;
                    properties.Properties.TryGetValue("DtmfDoor", out sipDtmfDoor);
                    sipInfo.DtmfDoor = sipDtmfDoor;
                    string sipDtmfLight;
                    properties.Properties.TryGetValue("DtmfLight", out sipDtmfLight);
                    sipInfo.DtmfLight = sipDtmfLight;
                    // Fixed port applied to every SIP doorphone configuration.
                    sipInfo.DefaultPort = "5060";
                    // The first SIP property set creates the users. Later sets update the SIP data
                    // and move the doorphone from the old number to the new one, and the new
                    // number is stored for later calls.
                    if (m_doorphoneNumber == string.Empty)
                    {
                        SipUserService.CreateUsers(sipInfo);
                    }
                    else
                    {
                        SipUserService.UpdateSipsData(sipInfo);
                        SipUserService.UpdateDoorphone(m_doorphoneNumber, sipInfo.DoorphoneNumber);
                    }
                    m_doorphoneNumber = sipInfo.DoorphoneNumber;
                }
            }

            base.ApplyProperties(properties);
        }

        /// <summary>
        /// Metadata has no effect on this panel.
        /// </summary>
        public override void ApplyProperties(MetadataCollection metadata)
        {
            // no action
        }

        /// <summary>
        /// Skips the query when no light URN is known; the result arrives in
        /// OnGetDevicePropertiesAsyncCompleted.
        /// </summary>
        private void GetLightState()
        {
            if (string.IsNullOrEmpty(m_LightUrn))
            {
                return;
            }
            DeviceService.GetDevicePropertiesAsync(m_LightUrn, OnGetDevicePropertiesAsyncCompleted, false, true);
        }

        /// <summary>
        /// Announces removal of a SIP doorphone, unsubscribes every event handler attached in the
        /// constructor and the audio getter, detaches the timer tick and hides the indicator. It
        /// then cleans up presets and drops the camera view model before the base cleanup.
        /// </summary>
        public override void Cleanup()
        {
            if (EventAggregator != null)
            {
                if (m_IsSIPDoorphone)
                {
                    EventAggregator.GetEvent<SIPDoorphoneDeletedEvent>().Publish(true);
                }
                EventAggregator.GetEvent<DevicePropertiesChangedEvent>().Unsubscribe(
                OnDevicePropertiesChangedEvent);

                EventAggregator.GetEvent<CameraArchiveDeletedEvent>().Unsubscribe(
                    OnCameraArchiveDeletedEvent);
                EventAggregator.GetEvent<CameraArchiveAddedEvent>().Unsubscribe(
                    OnCameraArchiveAddedEvent);
                EventAggregator.GetEvent<CameraArchiveClearedEvent>().Unsubscribe(
                    OnCameraArchiveClearedEvent);
            }

            if (m_SoundViewerTimer != null)
            {
                m_SoundViewerTimer.Tick -= OnSoundViewerTimerTick;
                m_SoundViewerTimer = null;
            }
            this.IsSoundViewerVisible = false;

            if (SipUserService != null)
            {
                SipUserService.IsComingCall -= SipUserServiceIsComingCall;
                SipUserService.HasMicAndSpk -= SipUserServiceHasMicAndSpk;
                SipUserService.IsRegisterChanged -= SipUserServiceIsRegisterChanged;
            }

            // Reads the field, not the property, so cleanup never resolves the audio service just
            // to detach handlers.
            if (m_AudioDeviceWrapper != null)
            {
                if (m_AudioDeviceWrapper.LoudSpeakers != null)
                {
                    m_AudioDeviceWrapper.LoudSpeakers.VolumeChanged -= OnLoudSpeakersVolumeChanged;
                }

                if (m_AudioDeviceWrapper.Microphone != null)
                {
                    m_AudioDeviceWrapper.Microphone.VolumeChanged -= OnMicrophoneVolumeChanged;
                }
            }

            CleanupPresets();

            CameraViewModel = null;
            base.Cleanup();
        }

        /// <summary>
        /// Each preset view model gets its own Cleanup; the collection itself is left for the
        /// caller to clear.
        /// </summary>
        private void CleanupPresets()
        {
            if (Presets != null && Presets.Count > 0)
            {
                foreach (var preset in Presets)
                {
                    preset.Cleanup();
                }
            }
        }

        /// <summary>
        /// Creates the timer once at SystemIdle priority. Later calls stop and restart it, so the
        /// five-second count always starts over from the latest change.
        /// </summary>
        public void StartSoundViewer()
        {
            if (this.m_SoundViewerTimer == null)
            {
                this.m_SoundViewerTimer = new DispatcherTimer(DispatcherPriority.SystemIdle);
                this.m_SoundViewerTimer.Tick += this.OnSoundViewerTimerTick;
                this.m_SoundViewerTimer.Interval = TimeSpan.FromSeconds(5);
            }
            else
            {
                this.m_SoundViewerTimer.Stop();
                this.m_SoundViewerTimer.Interval = TimeSpan.FromSeconds(5);
            }

            this.m_SoundViewerTimer.Start();
        }

        /// <summary>
        /// Volumes above the minimum map to ceiling(volume / 6.67): 7 gives 1.05, so level 2,
        /// SoundWithWave2; 100 gives 14.99, so level 15. At or below the minimum the level is 0 and
        /// the speaker is muted. A level above 15, such as volume 101, matches no case and returns
        /// (SoundState)0.
        /// </summary>
        private SoundState ConvertVolumeToSoundState(double volume)
        {
            SoundState soundState = 0;
            var soundLevel = 0;

            if (volume > MINIMUM_VOLUME)
            {
                double quotient = volume/STEP_VOLUME;
                soundLevel = Convert.ToInt32(Math.Ceiling(quotient));
            }
            else if (AudioDeviceWrapper != null && AudioDeviceWrapper.LoudSpeakers != null && !AudioDeviceWrapper.LoudSpeakers.IsMuted)
            {
                AudioDeviceWrapper.LoudSpeakers.IsMuted = true;
            }

            switch (soundLevel)
            {
                case 0:
                    soundState = SoundState.SoundWithoutWave;
                    break;
                case 1:
                    soundState = SoundState.SoundWithWave1;
                    break;
                case 2:
                    soundState = SoundState.SoundWithWave2;
                    break;
                case 3:
                    soundState = SoundState.SoundWithWave3;
                    break;
                case 4:
                    soundState = SoundState.SoundWithWave4;
                    break;
                case 5:
                    soundState = SoundState.SoundWithWave5;
                    break;
                case 6:
                    soundState = SoundState.SoundWithWave6;
                    break;
                case 7:
                    soundState = SoundState.SoundWithWave7;
                    break;
                case 8:
                    soundState = SoundState.SoundWithWave8;
                    break;
                case 9:
                    soundState = SoundState.SoundWithWave9;
                    break;
                case 10:
                    soundState = SoundState.SoundWithWave10;
                    break;
                case 11:
                    soundState = SoundState.SoundWithWave11;
                    break;
                case 12:
                    soundState = SoundState.SoundWithWave12;
                    break;
                case 13:
                    soundState = SoundState.SoundWithWave13;
                    break;
                case 14:
                    soundState = SoundState.SoundWithWave14;
                    break;
                case 15:
                    soundState = SoundState.SoundWithWave15;
                    break;
            }

            return soundState;
        }

        /// <summary>
        /// Cached after the first read, and refresh forces a re-read. A missing audio service or
        /// loudspeaker counts as no volume, which disables every SIP command that checks it.
        /// </summary>
        private bool HasVolumeOnLoudSpeakers(bool refresh = false)
        {
            if (!m_HasVolumeOnLoudSpeakers.HasValue || refresh)
            {
                m_HasVolumeOnLoudSpeakers = AudioDeviceWrapper != null && AudioDeviceWrapper.LoudSpeakers != null &&
                                            AudioDeviceWrapper.LoudSpeakers.Volume > 0;
            }
            return m_HasVolumeOnLoudSpeakers.Value;
        }

        /// <summary>
        /// Same caching rule for the microphone.
        /// </summary>
        private bool HasVolumeOnMicrophone(bool refresh = false)
        {
            if (!m_HasVolumeOnMicrophone.HasValue || refresh)
            {
                m_HasVolumeOnMicrophone = AudioDeviceWrapper != null && AudioDeviceWrapper.Microphone != null &&
                                          AudioDeviceWrapper.Microphone.Volume > 0;
            }
            return m_HasVolumeOnMicrophone.Value;
        }

        #region EventHandlers

        /// <summary>
        /// Hides the indicator. The timer keeps ticking, but later ticks set the same value and
        /// raise nothing.
        /// </summary>
        private void OnSoundViewerTimerTick(object sender, EventArgs e)
        {
            IsSoundViewerVisible = false;
        }

        /// <summary>
        /// Updates the wave level, which shows the indicator. It re-evaluates the SIP commands only
        /// when "volume above zero" changes, for example from 0 to 6.67, or when this is the first
        /// reading.
        /// </summary>
        private void OnLoudSpeakersVolumeChanged(double newVolume)
        {
            this.SoundState = ConvertVolumeToSoundState(newVolume);

            var previousHasVolume = m_HasVolumeOnLoudSpeakers;
            var hasVolume = HasVolumeOnLoudSpeakers(true);
            if (!previousHasVolume.HasValue || hasVolume != previousHasVolume.Value)
            {
                // Force buttons refresh
                RejectComingCallCommand.RaiseCanExecuteChanged();
                AcceptComingCallCommand.RaiseCanExecuteChanged();
                IgnoreComingCallCommand.RaiseCanExecuteChanged();
                OpenSIPCommand.RaiseCanExecuteChanged();
                PowerOnLightsCommand.RaiseCanExecuteChanged();

                m_HasVolumeOnLoudSpeakers = hasVolume;
            }

        }

        /// <summary>
        /// Same flip-detection as the loudspeaker handler, but the microphone has no sound-state
        /// display.
        /// </summary>
        private void OnMicrophoneVolumeChanged(double newValue)
        {
            var previousHasVolume = m_HasVolumeOnMicrophone;
            var hasVolume = HasVolumeOnMicrophone(true);
            if (!previousHasVolume.HasValue || hasVolume != previousHasVolume.Value)
            {
                // Force buttons refresh
                RejectComingCallCommand.RaiseCanExecuteChanged();
                AcceptComingCallCommand.RaiseCanExecuteChanged();
                IgnoreComingCallCommand.RaiseCanExecuteChanged();
                OpenSIPCommand.RaiseCanExecuteChanged();
                PowerOnLightsCommand.RaiseCanExecuteChanged();

                m_HasVolumeOnMicrophone = hasVolume;
            }
        }

        /// <summary>
        /// Reacts only to property changes of this camera's door light, and applies them on the UI
        /// thread because the change raises property notifications.
        /// </summary>
        private void OnDevicePropertiesChangedEvent(List<DeviceProperties> propertiesCollection)
        {
            if (string.IsNullOrEmpty(m_LightUrn))
            {
                return;
            }
            var properties = propertiesCollection.FirstOrDefault(prop => prop.DeviceId == m_LightUrn);
            if (properties == null)
            {
                return;
            }
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                SetLightState(properties);
            });
        }

        /// <summary>
        /// Each archive event only marks the cache stale and raises HasArchives; the view's next
        /// read then starts a fresh query.
        /// </summary>
        private void OnCameraArchiveAddedEvent(List<CameraArchiveInfo> archives)
        {
            m_IsCameraArchiveChecked = false;
            RaisePropertyChanged(() => HasArchives);
        }

        private void OnCameraArchiveDeletedEvent(List<CameraArchiveInfo> archives)
        {
            m_IsCameraArchiveChecked = false;
            RaisePropertyChanged(() => HasArchives);
        }

        private void OnCameraArchiveClearedEvent(object obj)
        {
            m_IsCameraArchiveChecked = false;
            RaisePropertyChanged(() => HasArchives);
        }

        /// <summary>
        /// A faulted read leaves IsDoorLightOn unchanged.
        /// </summary>
        private void OnGetDevicePropertiesAsyncCompleted(GenericAsyncServiceResult<DeviceProperties> response)
        {
            if (!response.IsFaulted)
            {
                SetLightState(response.Result);
            }
        }

        /// <summary>
        /// When the panel becomes active again, a volume indicator left over from earlier is
        /// hidden.
        /// </summary>
        protected override void OnIsActiveChanged(bool isActiveState)
        {
            base.OnIsActiveChanged(isActiveState);
            if (isActiveState)
            {
                if (this.IsSoundViewerVisible)
                {
                    this.IsSoundViewerVisible = false;
                }
            }
        }

        #endregion //EventHandlers
    }
}
