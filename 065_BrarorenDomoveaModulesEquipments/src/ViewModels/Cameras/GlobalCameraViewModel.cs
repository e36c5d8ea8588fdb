#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Connexion;
using Braroren.Domovea.Infrastructure.Events.Device;
using Braroren.Domovea.Infrastructure.Events.History;
using Braroren.Domovea.Infrastructure.Events.Profile;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.ViewModels.DashboardEnergy;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Cameras;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Unity;
using Braroren.Evtarix.Modules.Equipments.ViewModels.DashboardEnergy;

#endregion

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Cameras
{
    /// <summary>
    /// ViewModel for video streaming widget in Dashboard
    /// <remark>
    /// Cameras + Energy mesurement of devices of the default group in raw
    /// </remark>
    /// </summary>
    public class GlobalCameraViewModel : BrarorenViewModelBase
    {
        #region Fields

        /// <summary>
        /// Service used to manage cameras
        /// </summary>
        private ICameraWrapperService m_CameraService;

        /// <summary>
        /// Service used to manage profile
        /// </summary>
        private IProfileWrapperService m_ProfileService;

        /// <summary>
        /// Service used to manage profile, given at construction
        /// </summary>
        private readonly IProfileWrapperService m_ProfileWrapperService;

        /// <summary>
        /// Indicator model of the current camera source
        /// </summary>
        private CameraIndicatorViewModel m_CurrentSource;

        /// <summary>
        /// Camera list
        /// </summary>
        private readonly List<string> m_CameraUrnList = new List<string>();

        /// <summary>
        /// Boolean value to indicate if we display the live video of the camera or not
        /// </summary>
        private bool m_ShowVideo;

        /// <summary>
        /// Boolean value to indicate if we display the energy synthèsis or not
        /// </summary>
        private bool m_ShowEnergy;

        /// <summary>
        /// Boolean value to indicate if we have to display the widget
        /// </summary>
        private bool m_ShowWidget;

        /// <summary>
        /// Boolean value to indicate if there is Energy devices in default group
        /// </summary>
        private bool m_HasEnergyDevices;

        /// <summary>
        /// Boolean value to indicate if widget displays the Energy synthèsis
        /// <remark>
        /// It depends on HasEnergyDevices and DisplayEnergySynthesisConfig from server config
        /// </remark>
        /// </summary>
        private bool m_DisplayEnergySynthesis;

        /// <summary>
        /// Boolean value to indicate if server config informs that energy widget is activated
        /// </summary>
        private bool m_DisplayEnergySynthesisConfig;

        /// <summary>
        /// Boolean value to indicate if widget displays the camera live stream
        /// </summary>
        private bool m_DisplayVideo;

        /// <summary>
        /// Boolean value to indicate if a video live stream is actually playing
        /// </summary>
        private bool m_IsVideoPlaying;

        /// <summary>
        /// CameraViewModel linked the current camera urn 
        /// </summary>
        private CameraViewModel m_CurrentCameraViewModel;

        /// <summary>
        /// Index to update camera urn point
        /// </summary>
        private int m_NextIndex;

        /// <summary>
        /// Boolean value to indicate if server config informs that camera widget and energy widget are activated
        /// and if Camera Urn are correct 
        /// </summary>
        private bool m_ConfigLoaded;

        /// <summary>
        /// Timer for camera or energy widget display
        /// </summary>
        private DispatcherTimer m_Timer;

        /// <summary>
        /// Timeout timer for camera or energy widget display
        /// </summary>
        private DispatcherTimer m_TimeOutTimer;

        /// <summary>
        /// Indicates the delay to displays energy synthesis and camera widget
        /// </summary>
        private int m_DisplayDelay = 20;
        /// <summary>
        /// Indicates the timeout delay before showing the next source
        /// </summary>
        private int m_TimeoutDelay = 20;
        /// <summary>
        /// Dashboard cameras config from server
        /// </summary>
        private DashboardCamera m_DashboardCamera;

        /// <summary>
        /// ViewModel for energy widget
        /// </summary>
        private DashboardEnergyViewModel m_DashboardEnergyViewModel;

        /// <summary>
        /// Indicates if we have multiple sources
        /// </summary>
        private bool m_HasMultipleSources;

        /// <summary>
        /// Command show source details
        /// </summary>
        private DelegateCommand m_ShowSourceDetailsCommand;

        #endregion

        #region Constructors

        /// <summary>
        /// GlobalCameraViewModel constructor 
        /// 
        /// <remark>
        /// Initialization
        /// </remark>
        /// </summary>
        public GlobalCameraViewModel(IProfileWrapperService profileWrapperService) 
        {
            // The injected profile service is checked here, while ProfileService below is resolved
            // separately through the service locator; CanShowCameraDetails uses only this injected
            // one.
            ThrowHelper.TryIfNullThrowArgumentNullException(profileWrapperService, "profileWrapperService");
            m_ProfileWrapperService = profileWrapperService;
            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(OnUserConnexionStateChangedEvent);
            // A new house configuration clears m_ConfigLoaded and reruns InitConfig, which
            // rebuilds both timers and reloads the profile settings.
            EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Subscribe(OnHouseConfigurationLoaded, ThreadOption.UIThread);
            m_ConfigLoaded = false;
            // InitConfig only runs when m_ConfigLoaded is false, which is why the flag is cleared
            // just before the call.
            InitConfig();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Command to show the details of the current source
        /// </summary>
        public DelegateCommand ShowSourceDetailsCommand
        {
            get
            {
                // CanShowCameraDetails is the can-execute rule, so the command must be told to
                // re-check it whenever ShowEnergy or the profile changes.
                return m_ShowSourceDetailsCommand ?? (m_ShowSourceDetailsCommand = new DelegateCommand(ShowSourceDetails, CanShowCameraDetails));
            }
        }

        /// <summary>
        /// Boolean value to indicate if we have to display the widget or not
        /// </summary>
        public bool ShowWidget
        {
            get { return m_ShowWidget; }
            set
            {
                if (m_ShowWidget == value)
                {
                    return;
                }

                m_ShowWidget = value;
                RaisePropertyChanged(() => ShowWidget);
            }
        }

        /// <summary>
        /// Boolean value to indicate if we have multiple sources or not
        /// </summary>
        public bool HasMultipleSources
        {
            get { return m_HasMultipleSources; }
            set
            {
                if (m_HasMultipleSources == value)
                {
                    return;
                }

                m_HasMultipleSources = value;
                RaisePropertyChanged(() => HasMultipleSources);
            }
        }

        /// <summary>
        /// Delay used in widget list
        /// </summary>
        public int TimeDisplayForWidgetItem
        {
            get { return m_DisplayDelay; }
            set
            {
                // Both delays always take the same value. No property change is raised, and
                // running timers keep their old interval until Interval is set again, as the
                // profile handler does.
                if (m_DisplayDelay == value && m_TimeoutDelay == value)
                {
                    return;
                }

                m_DisplayDelay = value;
                m_TimeoutDelay = value;
           }
        }

        /// <summary>
        /// Boolean value to indicate if we  display
        /// the energy synthesis or not
        /// </summary>
        public bool ShowEnergy
        {
            get { return m_ShowEnergy; }
            set
            {
                if (m_ShowEnergy == value)
                {
                    return;
                }
                m_ShowEnergy = value;
                RaisePropertyChanged(() => ShowEnergy);
                if (ShowSourceDetailsCommand != null)
                {
                    ShowSourceDetailsCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Boolean value to indicate if there is Energy devices in default group
        /// </summary>
        public bool HasEnergyDevices
        {
            get { return m_HasEnergyDevices; }
            set
            {
                if (m_HasEnergyDevices == value)
                {
                    return;
                }

                m_HasEnergyDevices = value;
                // The change is raised for DisplayEnergySynthesis because that getter is computed
                // from this flag.
                RaisePropertyChanged(() => DisplayEnergySynthesis);
            }
        }

        public bool DisplayEnergySynthesisConfig
        {
            get { return m_DisplayEnergySynthesisConfig; }
            set
            {
                if (m_DisplayEnergySynthesisConfig == value)
                {
                    return;
                }

                m_DisplayEnergySynthesisConfig = value;
                // The change is raised for DisplayEnergySynthesis because that getter is computed
                // from this flag.
                RaisePropertyChanged(() => DisplayEnergySynthesis);
            }
        }

        /// <summary>
        /// Boolean value to indicate if we display the energy synthèsis or not
        /// </summary>
        public bool DisplayEnergySynthesis
        {
            get
            {
                // The getter ignores m_DisplayEnergySynthesis; it is true only when the profile
                // enables energy and the default group has energy devices.
                return m_DisplayEnergySynthesisConfig && HasEnergyDevices;
            }

            set
            {
                if (m_DisplayEnergySynthesis == value)
                {
                    return;
                }

                m_DisplayEnergySynthesis = value;
                RaisePropertyChanged(() => DisplayEnergySynthesis);
            }
        }
        /// <summary>
        /// ViewModel energy widget
        /// </summary>
        public DashboardEnergyViewModel DashboardEnergyViewModel
        {
            get
            {
                // Resolved through the Unity container on first read if nothing was assigned
                // before.
                return m_DashboardEnergyViewModel ??
                       (m_DashboardEnergyViewModel = Container.Resolve<DashboardEnergyViewModel>());
            }
            set
            {
                // A null value is ignored, so this property never goes back to null through the
                // setter.
                if (value != null)
                {
                    m_DashboardEnergyViewModel = value;
                    RaisePropertyChanged(() => DashboardEnergyViewModel);
                }
            }
        }

        /// <summary>
        /// Boolean value to indicate if we display the live video of the camera or not
        /// </summary>
        public bool ShowVideo
        {
            get { return m_ShowVideo; }
            set
            {
                if (m_ShowVideo == value)
                {
                    return;
                }

                m_ShowVideo = value;
                RaisePropertyChanged(() => ShowVideo);
            }
        }

        /// <summary>
        /// Boolean value to indicate if widget displays
        /// the camera live stream
        /// </summary>
        public bool DisplayVideo
        {
            get { return m_DisplayVideo; }
            set
            {
                if (m_DisplayVideo == value)
                {
                    return;
                }

                m_DisplayVideo = value;
                RaisePropertyChanged(() => DisplayVideo);
            }
        }

        /// <summary>
        /// Dashboard camera config from server
        /// </summary>
        private DashboardCamera DashboardCameraInfos
        {
            get
            {
                return m_DashboardCamera;
            }
            set
            {
                if (m_DashboardCamera == value)
                    return;

                // IsActive follows the camera config: a null config or one not marked as displayed
                // deactivates the view model, which runs OnIsActiveChanged.
                IsActive = value != null && value.IsDisplayed;

                m_DashboardCamera = value;
                RaisePropertyChanged(() => DashboardCameraInfos);
                RaisePropertyChanged(() => ShowWidget);

            }
        }

        /// <summary>
        /// Service used to manage cameras
        /// </summary>
        public ICameraWrapperService CameraService
        {
            get { return m_CameraService ?? (m_CameraService = ServiceLocator.Current.GetInstance<ICameraWrapperService>()); }
        }

        /// <summary>
        /// Service used to manage profiles
        /// </summary>
        public IProfileWrapperService ProfileService
        {
            get { return m_ProfileService ?? (m_ProfileService = ServiceLocator.Current.GetInstance<IProfileWrapperService>()); }
        }

        /// <summary>
        /// CurrentSource
        /// </summary>
        public CameraIndicatorViewModel CurrentSource
        {
            get
            {
                return m_CurrentSource;
            }
            set
            {
                if (m_CurrentSource != value)
                {
                    m_CurrentSource = value;
                    RaisePropertyChanged(() => CurrentSource);
                }
            }
        }

        /// <summary>
        /// IsVideoPlaying
        /// <remarks>
        /// Indicates if a video live stream is playing
        /// </remarks>
        /// </summary>
        public bool IsVideoPlaying
        {
            get
            {
                return m_IsVideoPlaying;
            }
            set
            {
                if (m_IsVideoPlaying == value)
                {
                    return;
                }

                m_IsVideoPlaying = value;

                // Only with two or more cameras does a stream that started playing hand over from
                // the timeout timer to the display timer. For example, with three cameras and a
                // delay of 20, the stream stays on screen for 20 seconds after it starts before
                // SetNextSource moves on.
                if (m_IsVideoPlaying && m_CameraUrnList.Count > 1)
                {
                    //If there> 1 camera
                    if (m_TimeOutTimer != null)
                        m_TimeOutTimer.Stop();

                    if (m_Timer != null)
                        m_Timer.Start();
                }

                RaisePropertyChanged(() => IsVideoPlaying);
            }

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// InitConfig 
        /// <remark>
        /// Initializes config of ViewModel when server data are loaded
        /// </remark>
        /// </summary>
        private void InitConfig()
        {
            //If config of widget is not loaded
            if (!m_ConfigLoaded)
            {
                //Initialize Energy view model
                DashboardEnergyViewModel = Container.Resolve<DashboardEnergyViewModel>();

                // Without a current profile the defaults stay in place: a delay of 20 seconds, no
                // camera config and energy display off.
                if (ProfileService.CurrentProfile != null)
                {
                    //Get config
                    if (ProfileService.CurrentProfile.DashboardCamera != null)
                    {
                        DashboardCameraInfos = ProfileService.CurrentProfile.DashboardCamera;
                    }
                    DisplayEnergySynthesisConfig = ProfileService.CurrentProfile.DisplayEnergySynthesisOnDashboard;
                    // Set before the timers are built below, so the profile delay is used for
                    // their intervals.
                    TimeDisplayForWidgetItem = ProfileService.CurrentProfile.TimeDisplayForWidgetItem;
                }


                // Old timers are stopped and unhooked before being replaced, so a tick left on an
                // old instance cannot call SetNextSource a second time.
                if (m_Timer != null)
                {
                    m_Timer.Stop();
                    m_Timer.Tick -= OnTimerTick;
                    m_Timer = null;
                }

                // A DispatcherTimer made with this constructor starts at once, so it is stopped
                // straight away. It is started later by IsVideoPlaying, when a stream starts
                // playing.
                m_Timer = new DispatcherTimer(TimeSpan.FromSeconds(m_DisplayDelay), DispatcherPriority.Background, OnTimerTick, ThreadingHelper.Dispatcher);
                m_Timer.Stop();

                if (m_TimeOutTimer != null)
                {
                    m_TimeOutTimer.Stop();
                    m_TimeOutTimer.Tick -= OnTimeOutElapsed;
                    m_TimeOutTimer = null;
                }


                // Also started by the constructor and stopped right away. SetNextSource starts it
                // each time a source is shown, so the rotation goes on even when no stream reports
                // that it is playing.
                m_TimeOutTimer = new DispatcherTimer(TimeSpan.FromSeconds(m_TimeoutDelay), DispatcherPriority.Background, OnTimeOutElapsed, ThreadingHelper.Dispatcher);
                m_TimeOutTimer.Stop();

                //Events
                EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(OnCurrentUserProfileChangedEvent);
                EventAggregator.GetEvent<HouseConfigurationChangedEvent>().Unsubscribe(OnHouseConfigurationChanged);
                EventAggregator.GetEvent<UsagesAndGatheringsInitializedEvent>().Unsubscribe(OnUsagesInitializedEvent);
                EventAggregator.GetEvent<MeasureChangedEvent>().Unsubscribe(OnMeasureDataChanged);
                EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(OnCurrentUserProfileChangedEvent, ThreadOption.UIThread);
                // These subscriptions are made each time InitConfig runs, after any earlier copy
                // has been removed above.
                EventAggregator.GetEvent<HouseConfigurationChangedEvent>().Subscribe(OnHouseConfigurationChanged, ThreadOption.UIThread);
                EventAggregator.GetEvent<UsagesAndGatheringsInitializedEvent>().Subscribe(OnUsagesInitializedEvent, ThreadOption.UIThread);
               

                // MeasureChanged.
                EventAggregator.GetEvent<MeasureChangedEvent>().Subscribe(OnMeasureDataChanged, ThreadOption.UIThread);

                // Set before InitializeData and SetNextSource so that an IsActive change raised
                // during them is handled with the new timers.
                m_ConfigLoaded = true;

                //Initialize data
                InitializeData();
                //Launch cameras stream
                SetNextSource();
            }
        }

        /// <summary>
        /// InitializeData 
        /// 
        /// <remark>
        /// Indentifies if should display video.
        /// </remark>
        /// </summary>
        private void InitializeData()
        {
            // Should energy synthesis widget be displayed?
            HasEnergyDevices = DashboardEnergyViewModel.HasDevicesDefaultGroup();
            // By default, there is no display.
            ShowVideo = false;
            // Both display flags are reset first, so the branches below only need to turn one of
            // them on.
            ShowEnergy = false;
            // Index 0 is the first camera; -1 stands for the energy synthesis slot that comes
            // before the cameras.
            m_NextIndex = 0;
            m_CurrentCameraViewModel = null;
            

            if (DashboardCameraInfos != null)
            {
                //Initilaize cameras url
                m_CameraUrnList.Clear();
                foreach (var cam in DashboardCameraInfos.CameraUrnList)
                {
                    // Urns that do not match a known equipment are left out, so the rotation only
                    // contains cameras that can be shown.
                    if (EquipmentsViewModel.ItemsMap.ContainsKey(cam))
                    {
                        m_CameraUrnList.Add(cam);
                    }
                }
                // Video is shown only when the config is enabled and at least one of its urns maps
                // to a known equipment.
                DisplayVideo = DashboardCameraInfos.IsDisplayed && m_CameraUrnList != null && m_CameraUrnList.Count > 0;
            }
            else
            {
                m_CameraUrnList.Clear();
                DisplayVideo = false;
            }

            //If we don't have sources, we have to display it
            ShowVideo = DisplayVideo;

            //Identify the display widget energy mode
            if (DisplayEnergySynthesis)
            {
                // When video is also available, energy is hidden at first and the camera is shown
                // first; with energy only, the index is set to the energy slot.
                if(DisplayVideo)
                    ShowEnergy = !ShowVideo;
                else
                {
                    ShowEnergy = true;
                    m_NextIndex = -1;
                }
            }

            // The widget is hidden only when there is neither an energy synthesis nor a camera to
            // show.
            ShowWidget = DisplayEnergySynthesis || DisplayVideo;

            // Multiple sources means two or more cameras, or one camera plus the energy synthesis;
            // energy on its own does not count as a rotation.
            HasMultipleSources = CanShowNextSource();

            //If we don't have multiple sources and if we only have a camera, we don't need to start a time trigger
            if(!HasMultipleSources && DisplayVideo)
            {
                //Get url to playing streaming
                if (m_CameraUrnList != null && m_CameraUrnList.Count > m_NextIndex && EquipmentsViewModel.ItemsMap.ContainsKey(m_CameraUrnList[m_NextIndex]))
                {
                    // A single source gets no timer, so it is bound here once; SetNextSource
                    // returns at once in this case.
                    m_CurrentCameraViewModel = EquipmentsViewModel.ItemsMap[m_CameraUrnList[m_NextIndex]] as CameraViewModel;
                }
                if(m_CurrentCameraViewModel != null)
                    CurrentSource = m_CurrentCameraViewModel.CameraIndication;
            }
        }

        /// <summary>
        /// 
        /// SetNextSource 
        /// 
        /// <remark>
        /// Sets the next source (camera with live stream or energy synthesis)
        /// </remark>
        /// </summary>
        private void SetNextSource()
        {
            //If don't have to display the widget and if we don't have multiple sources we don't have to update
            if (!HasMultipleSources)
                return;
   
            //If there are cameras and the widget is displayed
            if (m_CameraUrnList.Count > 0 && ShowWidget)
            {
                //Get url to playing streaming
                m_CurrentCameraViewModel = null;
                // Index -1 is the energy slot and has no camera, so m_CurrentCameraViewModel stays
                // null and the energy view stays on screen.
                if (m_NextIndex != -1 && EquipmentsViewModel.ItemsMap.ContainsKey(m_CameraUrnList[m_NextIndex]))
                {
                    m_CurrentCameraViewModel = EquipmentsViewModel.ItemsMap[m_CameraUrnList[m_NextIndex]] as CameraViewModel;
                }

                // Moving -1 to 0 here is what shows that the energy slot has just been picked.
                m_NextIndex++;

                // Reset mode just after displaying energy synthesis
                if (m_NextIndex == 0 && DisplayEnergySynthesis)
                {
                    // This is the energy turn: energy is shown and video hidden until the next
                    // tick.
                    ShowEnergy = true;
                    ShowVideo = false;
                }

                //Update index
                if (m_NextIndex > m_CameraUrnList.Count - 1 )
                    m_NextIndex = DisplayEnergySynthesis ? -1 : 0;

                //Show Widget
                if (m_CurrentCameraViewModel != null)
                {
                    // A camera turn replaces the energy view and gives the new camera indicator to
                    // the binding.
                    ShowEnergy = false;
                    ShowVideo = true;
                    CurrentSource = m_CurrentCameraViewModel.CameraIndication;
                }

                //If we have multiple sources, launch the timer
                m_TimeOutTimer.Start();
            }
        }

        /// <summary>
        /// CanShowNextSource
        /// <remarks>
        /// Identify if there are multiple sources (Camera and/or energy synthesis)
        /// </remarks>
        /// </summary>
        /// <returns>bool</returns>
        public bool CanShowNextSource()
        {
            //If more than one camera
            if (DisplayVideo && m_CameraUrnList != null && m_CameraUrnList.Count > 1)
                return true;

            //If only one camera and one energy synthesis
            if (DisplayVideo && m_CameraUrnList != null && m_CameraUrnList.Count == 1
                && DisplayEnergySynthesis)
                return true;

            //Else
            return false;
        }

        /// <summary>
        /// Do the navigate to details
        /// </summary>
        private void ShowSourceDetails()
        {
            //If config is loaded (urn?, widget, energy synthesis)
            if (m_ConfigLoaded)
            {
                string navType = string.Empty;

                // Energy details take precedence; the energy link does not check
                // CanShowCameraDetails, and the camera link needs it plus a current camera.
                if (m_ShowEnergy)
                {
                    navType = string.Format("DashboardEnergyView?EnergyType={0}", string.Empty); 
                } 
                else if (CanShowCameraDetails() && m_CurrentCameraViewModel != null)
                {
                    navType = string.Format( "EquipmentDetailsView?equipmentViewMode=Cameras&Categories={0}&groupId={1}&equipmentId={2}", "Camera", string.Empty, m_CurrentCameraViewModel.Id);
                }

                if (!string.IsNullOrEmpty(navType))
                {
                    // A navigation is sent only when one of the branches above built a target, so
                    // pressing the button on an empty or unauthorised source does nothing.
                    NavigationService.SendNavigationRequest("MainRegion", new Uri(navType, UriKind.Relative), false);
                }
            }
        }

        /// <summary>
        /// Verify if the camera's details can be display
        /// </summary>
        /// <returns></returns>
        private bool CanShowCameraDetails()
        {
            bool canDisplay = false;
            // User connected & has camera authorization
            if (m_ProfileWrapperService.CurrentProfile != null)
            {
                // The permission checked follows the source on screen: energy permission for the
                // energy view, camera permission for a camera.
                canDisplay = ShowEnergy ? m_ProfileWrapperService.CurrentProfile.IsEnergyDisplayed : m_ProfileWrapperService.CurrentProfile.IsCamerasDisplayed;
            }
            return canDisplay;
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Execute dispose operation
        /// </summary>
        public override void Cleanup()
        {
            // Clean timer
            if (m_Timer != null)
            {
                // Timers are stopped and unhooked before the handlers below are removed, so no
                // tick can reach SetNextSource during cleanup.
                m_Timer.Stop();
                m_Timer.Tick -= OnTimerTick;
                m_Timer = null;
            }

            // Clean timeout timer
            if (m_TimeOutTimer != null)
            {
                m_TimeOutTimer.Stop();
                m_TimeOutTimer.Tick -= OnTimeOutElapsed;
                m_TimeOutTimer = null;
            }

            if (m_CurrentSource != null)
            {
                m_CurrentSource.Cleanup();
            }

            m_CurrentSource = null;

            if (m_CurrentCameraViewModel != null)
            {
                m_CurrentCameraViewModel.Cleanup();
            }

            m_CurrentCameraViewModel = null;
            m_DashboardEnergyViewModel = null;

            //Unregister events
            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(OnCurrentUserProfileChangedEvent);
            EventAggregator.GetEvent<HouseConfigurationChangedEvent>().Unsubscribe(OnHouseConfigurationChanged);
            EventAggregator.GetEvent<UsagesAndGatheringsInitializedEvent>().Unsubscribe(OnUsagesInitializedEvent);
            EventAggregator.GetEvent<MeasureChangedEvent>().Unsubscribe(OnMeasureDataChanged);

            // With the flag cleared, a later OnHouseConfigurationLoaded rebuilds everything
            // through InitConfig.
            m_ConfigLoaded = false;

            // Call base clean up
            base.Cleanup();
        }

        #endregion

        #region Callbacks
        /// <summary>
        /// Callback when measure data has changed.
        /// </summary>
        /// <param name="measure"></param>
        private void OnMeasureDataChanged(Measure measure)
        {
            // Measure and usage changes only reload data while the profile asks for the energy
            // synthesis; with it off they leave the display as it is.
            if (m_DisplayEnergySynthesisConfig)
            {
                InitializeData();
            }
        }

        /// <summary>
        /// Callback when usages and intervales has been (re)initialized
        /// </summary>
        /// <param name="initialized">True if initialized</param>
        private void OnUsagesInitializedEvent(bool initialized)
        {
            if (m_DisplayEnergySynthesisConfig)
            {
                // Initialize data.
                InitializeData();
            }
        }

        /// <summary>
        /// OnHouseConfigurationLoaded callback
        /// </summary>
        /// <param name="sender">sender</param>
        private void OnHouseConfigurationLoaded(object sender)
        {
            // The flag must be cleared first; otherwise InitConfig would skip all its work.
            m_ConfigLoaded = false;
            InitConfig();
        }

        /// <summary>
        /// OnHouseConfigurationChanged callback
        /// </summary>
        /// <param name="sender">sender</param>
        private void OnHouseConfigurationChanged(object sender)
        {
            InitializeData();
        }
        /// <summary>
        /// Event when tick timer has elapsed
        /// </summary>
        protected void OnTimerTick(object sender, EventArgs e)
        {
            // Both timers are stopped on tick so that each source gets one fixed turn;
            // SetNextSource starts the timeout timer again.
            m_Timer.Stop();
            SetNextSource();
        }

        /// <summary>
        /// Event when timeout has elapsed
        /// </summary>
        protected void OnTimeOutElapsed(object sender, EventArgs e)
        {
            m_TimeOutTimer.Stop();
            SetNextSource();
        }

        /// <summary>
        /// On IsActiveChanged handler
        /// </summary>
        /// <param name="isActiveState">IsActive state</param>
        protected override void OnIsActiveChanged(bool isActiveState)
        {
            base.OnIsActiveChanged(isActiveState);

            if (m_ConfigLoaded)
            {
                if (isActiveState)
                {
                    // Reactivation starts the rotation again from the stored index; m_ConfigLoaded
                    // guards against timers not yet built.
                    SetNextSource();
                }
                else
                {
                    // Deactivation halts both timers and the current stream so a hidden widget
                    // does no work in the background.
                    m_Timer.Stop();
                    m_TimeOutTimer.Stop();
                    if (CurrentSource != null)
                    {
                        CurrentSource.Stop();
                    }
                }
            }
        }

        /// <summary>
        /// Event when the profile has changed
        /// </summary>
        /// <param name="profile">Current profile</param>
        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            // Assigning the camera config may change IsActive, which can call SetNextSource before
            // the data below has been rebuilt.
            DashboardCameraInfos = profile.DashboardCamera;
            DisplayEnergySynthesisConfig = profile.DisplayEnergySynthesisOnDashboard;
            HasEnergyDevices = DashboardEnergyViewModel.HasDevicesDefaultGroup();
            // Taken from ProfileService.CurrentProfile and not from the profile argument, so the
            // delay follows the service's current profile.
            TimeDisplayForWidgetItem = ProfileService.CurrentProfile.TimeDisplayForWidgetItem;
            if (m_Timer != null)
            {
                // Running timers do not pick up a new delay on their own, so the interval is set
                // on each of them here.
                m_Timer.Interval = TimeSpan.FromSeconds(m_DisplayDelay);
            }
            if (m_TimeOutTimer != null)
            {
                m_TimeOutTimer.Interval = TimeSpan.FromSeconds(m_TimeoutDelay);
            }

            if (ShowSourceDetailsCommand != null)
            {
                ShowSourceDetailsCommand.RaiseCanExecuteChanged();
            }
            // Data is rebuilt before the rotation starts again so that SetNextSource sees the new
            // camera list and the new energy flags.
            InitializeData();
            SetNextSource();
        }

        /// <summary>
        /// Callback when parent UserConnexionStateChangedEvent event is raised
        /// </summary>
        /// <param name="connected">True when interface is connected to server and false otherwise</param>
        private void OnUserConnexionStateChangedEvent(bool connected)
        {
            if (!connected)
            {
                // Cleanup resets the widget but leaves the constructor subscriptions in place, so
                // the next HouseConfigurationLoaded builds it again.
                Cleanup();
            }
        }

        #endregion
    }
}
