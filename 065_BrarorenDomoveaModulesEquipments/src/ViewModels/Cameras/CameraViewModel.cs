using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.Notification;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Notification;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Cameras;
using Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Cameras;
using CommonServiceLocator;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Cameras
{
    #region Imports
    using System;
    using System.Windows.Media;
    using Braroren.Evtarix.Business.Notification;
    #endregion

    /// <summary>
    /// Represent a view model for a <see cref="CameraItem"/>.
    /// </summary>
    [DeviceViewModelExport(Type = ContainerType.CameraSubUnit)]
    [DeviceViewModelExport(Type = ContainerType.Camera)]
    [DeviceViewModelExport(Type = ContainerType.CameraHomeSubUnit)]
    [DeviceViewModelExport(Type = ContainerType.CameraHome)]
    public class CameraViewModel : DeviceViewModelBase
    {
        /// <summary>
        /// The camera description read by HasDescription and the Urn matched against incoming
        /// notifications both come from this instance, which is never replaced after construction.
        /// </summary>
        private readonly CameraItem m_CameraInfos;      // Current device
        private CameraActionViewModel m_CameraAction;   // Camera action view model
        private CameraIndicatorViewModel m_CameraIndication;    // Camera indication view model
        private readonly IClockService m_ClockService;      // A clock service instance
        private readonly ICameraWrapperService m_CameraService;     // A camera service instance

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CameraViewModel"/> class.
        /// </summary>
        /// <param name="profileWrapperService">A profile wrapper service instance.</param>
        /// <param name="deviceWrapperService">A device wrapper service instance.</param>
        /// <param name="sizeService">A size service instance.</param>
        /// <param name="cachedResourceService">A cached resource service instance.</param>
        /// <param name="clockService">A clock service instance.</param>
        /// <param name="cameraInfos">Informations of the current device.</param>
        public CameraViewModel(IProfileWrapperService profileWrapperService, 
            IDeviceWrapperService deviceWrapperService, ISizeService sizeService, ICachedResourceService cachedResourceService,
            IClockService clockService, CameraItem cameraInfos)
            : base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, cameraInfos, Models.ContainerType.Camera)
        {
            // Check input
            deviceWrapperService.TryIfNullThrowArgumentNullException("deviceWrapperService");
            // profileWrapperService, sizeService and cachedResourceService are not checked here
            // and are passed straight to the base constructor.
            clockService.TryIfNullThrowArgumentNullException("clockService");
            // Checked because Name, Id and the notification filter all read from it; a null here
            // would otherwise fail later, away from the cause.
            cameraInfos.TryIfNullThrowArgumentNullException("cameraInfos");

            // Get the cameraService
            m_CameraService = ServiceLocator.Current.GetInstance<ICameraWrapperService>();

            // Store some data
            this.Name = cameraInfos.Name;
            // The camera service is taken from the service locator rather than the constructor, so
            // a registration for ICameraWrapperService must exist before this view model is built.
            m_CameraInfos = cameraInfos;
            m_ClockService = clockService;
            // Id is the camera Urn, the same value an archive request's CameraID must equal for
            // this instance to answer it.
            this.Id = cameraInfos.Urn;

            // Subscribe to archive event
            this.EventAggregator.GetEvent<BasicNotificationArchiveRequestedEvent>().Subscribe(OnBasicNotificationArchiveRequested);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the informations of the current camera.
        /// </summary>
        /// <value>The informations of the current camera.</value>
        public CameraItem Infos
        {
            get
            {
                return m_CameraInfos;
            }
        }

        /// <summary>
        /// Gets a boolean value indicating if the camera is displayed in full screen.
        /// </summary>
        /// <value>
        ///     <c>true</c> if the camera is displayed in full screen; otherwise, <c>false</c>.</value>
        public bool IsDisplayedInFullScreen
        {
            get
            {
                // The action view model only exists after Initialize, so before that the camera is
                // reported as not full screen.
                if (m_CameraAction == null)
                    return false;

                // Full screen is derived from whether a fullscreen window id is set, not stored
                // here; the value passed to the setter is ignored.
                return m_CameraAction.FullscreenWindowId != null;
            }
            set
            {
                // The setter only raises the change notification so bindings re-read the getter
                // after the action view model opens or closes its window.
                this.RaisePropertyChanged(() => this.IsDisplayedInFullScreen);
            }
        }

        /// <summary>
        /// Gets a value indicating if this equipment possess a description.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this equipment possess a description; otherwise, <c>false</c>.
        /// </value>
        public bool HasDescription
        {
            get
            {
                // Infos is readonly and checked non-null in the constructor, so this guard only
                // matters for derived or unusual construction paths.
                if (this.Infos == null)
                    return false;

                // Both null and empty descriptions count as no description.
                return !string.IsNullOrEmpty(this.Infos.Description);
            }
        }

        /// <summary>
        /// Gets the camera indication view model.
        /// </summary>
        /// <value>The camera indication view model.</value>
        public CameraIndicatorViewModel CameraIndication
        {
            get
            {
                return m_CameraIndication;
            }
        }

        /// <summary>
        /// Gets the camera action view model.
        /// </summary>
        /// <value>The camera action view model.</value>
        public CameraActionViewModel CameraAction
        {
            get
            {
                return m_CameraAction;
            }
        }

        /// <summary>
        /// Gets the clock.
        /// </summary>
        /// <value>The clock.</value>
        public IClockService ClockService
        {
            get
            {
                return m_ClockService;
            }
        }

        /// <summary>
        /// Gets the camera service.
        /// </summary>
        /// <value>The camera service.</value>
        public ICameraWrapperService CameraService 
        {
            get
            {
                return m_CameraService;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Cleans this instance.
        /// </summary>
        public override void Cleanup()
        {
            // UnSubscribe to archive event
            this.EventAggregator.GetEvent<BasicNotificationArchiveRequestedEvent>().Unsubscribe(OnBasicNotificationArchiveRequested);

            // Stop indications
            if (this.CameraIndication != null)
                this.CameraIndication.Stop();

            // And the other device stuffs
            base.Cleanup();
        }

        /// <summary>
        /// Initializes action and indication view models for this device.
        /// </summary>
        public override void Initialize()
        {
            // Action view model
            m_CameraAction = new CameraActionViewModel(m_CameraInfos, this, m_CameraService);
            // Action and indicator are created here, not in the constructor, so CameraAction and
            // CameraIndication stay null until Initialize runs.
            this.Actions.Add(m_CameraAction);

            // Indicator view model
            m_CameraIndication = new CameraIndicatorViewModel(m_CameraInfos, m_CameraService);
            // Both are added before base.Initialize so the base sees the complete Actions and
            // Indicators collections.
            this.Indicators.Add(m_CameraIndication);

            // The rest of the initializations
            base.Initialize();
        }

        /// <summary>
        /// Called when a basic notification archive has been requested.
        /// </summary>
        /// <param name="notification">The concerned notification.</param>
        private void OnBasicNotificationArchiveRequested(NotificationData notification)
        {
            // Check parameters
            if (notification.Infos.CameraID != m_CameraInfos.Urn)
                return;

            // An archive request can arrive before Initialize, when there is no indicator to
            // supply the still image URL and credentials; it is then dropped without publishing
            // anything.
            if (this.CameraIndication == null)
                return;

            // Get the archive
            this.CameraService.GetArchiveAsync(CameraIndication.StillImageUrl, this.CameraIndication.Login, this.CameraIndication.Password,
                result =>
                { 
                    // Check result
                    if (result.IsFaulted)
                        return;

                    // Put the content in notification                    
                    notification.BasicAchive = result.Result.GetAsFrozen() as ImageSource;

                    // Raise event
                    this.EventAggregator.GetEvent<NotificationArchiveLoadedEvent>().Publish(notification.NotificationId);
                }, false);
        }

        /// <summary>
        /// Called when the activity state is changed.
        /// </summary>
        /// <param name="isActiveState">a boolean value indicating the new state.
        ///     <c>true</c> if this instance is active; otherwise, <c>false</c>.</param>
        protected override void OnIsActiveChanged(bool isActiveState)
        {
            // CameraIndication and CameraAction are used without a null check, so activity must
            // only change after Initialize.
            this.CameraIndication.IsActive = isActiveState;
            // The action and indicator take the same activity state as the device before the base
            // handles the change.
            this.CameraAction.IsActive = isActiveState;

            // Play/Stop indication refreshing
            if (isActiveState)
                this.CameraIndication.Play();
            else
                this.CameraIndication.Stop(); 

            // Do the rest of job
            base.OnIsActiveChanged(isActiveState);
        }
        #endregion
    }
}
