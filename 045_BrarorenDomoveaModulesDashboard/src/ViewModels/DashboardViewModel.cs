/*
 * Holds the dashboard's display state: the screen aspect ratio, whether the camera and energy
 * panel is shown, whether the ephemeris is shown, and a command that opens the calendar. The ratio
 * is read once from the size service in the constructor and then refreshed on each
 * SizeChangedEvent. The panel flag is computed from the current profile in the constructor and
 * recomputed on each CurrentUserProfileChangedEvent. ShowEphemeris depends on both, so both paths
 * raise its change notification. Cleanup drops the two event subscriptions made in the
 * constructor.
 */
using System;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Business.Sizing;
using Braroren.Domovea.Helpers;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Events.Profile;
using Braroren.Domovea.Infrastructure.Events.Sizing;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using CommonServiceLocator;

namespace Braroren.Domovea.Modules.Dashboard.ViewModels
{
    public class DashboardViewModel : BrarorenViewModelBase
    {
        private readonly IClockService m_ClockService;
        private readonly ISizeService m_SizeService;
        private readonly IProfileWrapperService m_ProfileService;
        private bool m_ShowVideoAndEnergy;
        private DashboardCamera m_DashboardCamera;
        private Ratio m_CurrentRatio;
        private DelegateCommand m_GotoCalendarCommand;

        public DashboardViewModel(IClockService clockService,                                  
                                  ISizeService sizeService,                                  
                                  IProfileWrapperService profileService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
            ThrowHelper.TryIfNullThrowArgumentNullException(profileService, "profileService");
            ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");

            m_ClockService = clockService;
            m_SizeService = sizeService;
            m_ProfileService = profileService;

            // Called before subscribing, so the ratio properties have a value from the start
            // rather than only after the first size change.
            OnSizeChangedEvent(m_SizeService.AppSizeInfo);

            EventAggregator.GetEvent<SizeChangedEvent>().Subscribe(OnSizeChangedEvent);
            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(OnCurrentUserProfileChangedEvent);

            // The panel is shown when the profile's dashboard camera is displayed and has at least
            // one camera URN; otherwise the profile's energy synthesis flag decides. For example,
            // a displayed camera with an empty URN list falls through to the energy flag.
            if(m_ProfileService!=null && m_ProfileService.CurrentProfile!=null)
            {
                m_DashboardCamera = m_ProfileService.CurrentProfile.DashboardCamera;
                if (m_DashboardCamera != null)
                {
                    ShowVideoAndEnergy = m_DashboardCamera.IsDisplayed &&
                                         m_DashboardCamera.CameraUrnList != null && 
                                         m_DashboardCamera.CameraUrnList.Count > 0;
                }
                if (!ShowVideoAndEnergy)
                {
                    ShowVideoAndEnergy = m_ProfileService.CurrentProfile.DisplayEnergySynthesisOnDashboard;
                }
            }
        }

        public double DashboardFirstColumnWidth
        {
            // This is a constant width, yet OnSizeChangedEvent still raises its change
            // notification.
            get{ return 360;}
        }

        /// <summary>
        /// Gets or sets the current ratio.
        /// </summary>
        /// <value>The current ratio.</value>
        public Ratio CurrentRatio
        {
            get { return m_CurrentRatio; }
            set
            {
                // Returning early on an equal value avoids raising a notification when nothing
                // changed.
                if (m_CurrentRatio == value)
                    return;

                m_CurrentRatio = value;
                // Only CurrentRatio itself is notified here; bindings to IsFourThird,
                // IsSixteenNineth and ShowEphemeris are refreshed by OnSizeChangedEvent.
                RaisePropertyChanged(() => CurrentRatio);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is sixteen nineth.
        /// </summary>
        /// <value><c>true</c> if this instance is sixteen nineth; otherwise, <c>false</c>.</value>
        public Boolean IsSixteenNineth
        {
            get { return CurrentRatio == Ratio.SixteenNine; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is four third.
        /// </summary>
        /// <value><c>true</c> if this instance is four third; otherwise, <c>false</c>.</value>
        public Boolean IsFourThird
        {
            get { return CurrentRatio == Ratio.FourThree; }
        }

        /// <summary>
        /// Gets the clock service.
        /// </summary>
        /// <value>The clock service.</value>
        public IClockService ClockService
        {
            get { return m_ClockService; }
        }

        /// <summary>
        /// Gets the size service.
        /// </summary>
        /// <value>The size service.</value>
        public ISizeService SizeService
        {
            get { return m_SizeService; }
        }

        /// <summary>
        /// Gets the goto calendar command.
        /// </summary>
        /// <value>The goto calendar command.</value>
        public DelegateCommand GotoCalendarCommand
        {
            // The command is created on first access and reused afterwards. It is built without a
            // can-execute delegate, so it is always enabled.
            get { return m_GotoCalendarCommand ?? (m_GotoCalendarCommand = new DelegateCommand(GotoCalendar)); }
        }

        public bool ShowVideoAndEnergy
        {
            get
            {
                return m_ShowVideoAndEnergy;
            }
            set
            {
                if(m_ShowVideoAndEnergy!=value)
                {
                    // ShowEphemeris is derived from this flag, so its notification is raised
                    // alongside.
                    m_ShowVideoAndEnergy = value;
                    RaisePropertyChanged(() => ShowVideoAndEnergy);
                    RaisePropertyChanged(() => ShowEphemeris);
                }
            }
        }

        public bool ShowEphemeris
        {
            get
            {
               // Example: at 4:3 with the panel hidden, this gives true; at 16:9 it gives false
               // whatever the panel state.
               return IsFourThird && !ShowVideoAndEnergy;
            }
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // These calls must match the two subscriptions in the constructor, so the event
            // aggregator stops calling into this instance.
            EventAggregator.GetEvent<SizeChangedEvent>().Unsubscribe(OnSizeChangedEvent);
            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Unsubscribe(OnCurrentUserProfileChangedEvent);
        }

        private void GotoCalendar()
        {
            // When the profile does not display sequences, the command does nothing.
            if (m_ProfileService.CurrentProfile.IsSequencesDisplayed)
            {
                var deviceService = ServiceLocator.Current.GetInstance<IDeviceWrapperService>();
                // If the house configuration has programs, the command opens the day timeline for
                // today. If it has none, it opens the equipment view filtered to sequences, with
                // period filter mode 0 and page index 0.
                if (deviceService.HouseConfiguration.Programs.Count!=0)
                {
                    // The date is passed as text in the current culture's long date pattern.
                    string navUrl = string.Format("DayTimelineView?date={0}", ClockService.CurrentTime.ToLongDateString());
                    NavigationService.SendNavigationRequest("MainRegion", new Uri(navUrl, UriKind.Relative), false);
                }
                else
                {
                    NavigationService.SendNavigationRequest("MainRegion", new Uri(string.Format("EquipmentsView?equipmentViewMode=Sequences&Categories=Sequence&sequencePeriodFilterMode={0}&pageIndex={1}",
                            0, 0), UriKind.Relative), false);
                }
               
            }
        }

        /// <summary>
        /// Called when [size changed event].
        /// </summary>
        /// <param name="appSizeInfo">The application size information.</param>
        public void OnSizeChangedEvent(AppSizeInfo appSizeInfo)
        {
            // Example: an AppSizeInfo with a 4:3 ratio sets CurrentRatio to FourThree, and the
            // notifications that follow make IsFourThird read true.
            CurrentRatio = appSizeInfo.AppSizeRatio;
            RaisePropertyChanged(() => IsFourThird);
            RaisePropertyChanged(() => IsSixteenNineth);
            RaisePropertyChanged(() => DashboardFirstColumnWidth);
            RaisePropertyChanged(()=>ShowEphemeris);
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Points the contextual navigation region at the dashboard's own navigation view
            // before the base class handles the navigation.
            NavigationService.SendNavigationRequest("ContextualNavigationRegion",
                                                    new Uri("DashboardNavigationContextView", UriKind.Relative), false);
            base.OnNavigatedTo(navigationContext);
        }

        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            m_DashboardCamera = profile.DashboardCamera;
            // This is the same rule as in the constructor, written as one expression; && binds
            // tighter than ||. Example: a null camera with the energy flag set gives true.
            // Assigning through the property raises ShowEphemeris only when the value changes.
            ShowVideoAndEnergy =   m_DashboardCamera != null && 
                                   m_DashboardCamera.IsDisplayed &&
                                   m_DashboardCamera.CameraUrnList != null &&
                                   m_DashboardCamera.CameraUrnList.Count > 0 
                                   || profile.DisplayEnergySynthesisOnDashboard;
                  
        }        

    }
}
