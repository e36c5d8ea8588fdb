/*
 * A base view model for Prism regions and navigation. Each instance gets a Guid fixed at
 * construction. Shared services are resolved lazily from the global ServiceLocator on first
 * property access and cached per instance. Active, loaded, busy and keep-alive state are tracked,
 * and each change raises a notification. Derived classes react through the protected virtual hooks
 * rather than by subscribing to their own events. The navigation members default to never being
 * reused as a target, always confirming navigation, and doing nothing on arrival or departure.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Microsoft.Practices.Prism;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Prism.ViewModel;
using CommonServiceLocator;
using Unity;

namespace Braroren.Domovea.Infrastructure.ViewModels
{
    public class BrarorenViewModelBase : NotificationObject, IActiveAware, IConfirmNavigationRequest, INavigationAware, IRegionMemberLifetime, IViewLoadedAware
    {
        #region fields
        /// <summary>
        /// Set once in the constructor and never changed. Derived view models use it as a key;
        /// PasswordChooserViewModel, for example, closes its dialog by this id.
        /// </summary>
        private readonly Guid m_UniqueId;
        private string m_BusyMessage;
        private Boolean m_IsViewLoaded = false;
        private Boolean m_IsActive = false;
        private Boolean m_IsBusy = false;
        /// <summary>
        /// Under IRegionMemberLifetime, false lets Prism remove the view from its region once it is
        /// deactivated.
        /// </summary>
        private Boolean m_KeepAlive = false;

        private IUnityContainer m_Container;
        private IDialogBoxService m_DialogService;
        private IEventAggregator m_EventAggregator;
        private ICachingService m_CacheService;
        private IApplicationContextService m_ApplicationContext;
        private ILocalizationService m_LocalizationService;
        private ILoggerService m_LoggerService;
        private INavigationService m_NavigationService;
        private IRegionManager m_RegionManager;
        #endregion
        public event EventHandler IsActiveChanged;
        public event EventHandler IsViewLoadedChanged;
        public BrarorenViewModelBase()
        {
            m_UniqueId = Guid.NewGuid();
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~BrarorenViewModelBase()
        {
        }
        #region IUnityContainer

        public IUnityContainer Container
        {
            get
            {
                // Every service getter follows this pattern: one ServiceLocator lookup per
                // instance, then the cached reference. ServiceLocator.Current must be configured
                // before the first access.
                return m_Container ?? (m_Container = ServiceLocator.Current.GetInstance<IUnityContainer>());
            }
        }

        #endregion

        #region ILoggerService

        public ILoggerService Logger
        {
            get
            {
                return m_LoggerService ?? (m_LoggerService = ServiceLocator.Current.GetInstance<ILoggerService>());
            }
        }
        #endregion

        #region ICachingService

        public ICachingService CacheManager
        {
            get
            {
                return m_CacheService ?? (m_CacheService = ServiceLocator.Current.GetInstance<ICachingService>());
            }
        }
        #endregion

        public IEventAggregator EventAggregator
        {
            get
            {
                return m_EventAggregator ?? (m_EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>());
            }
        }

        public IApplicationContextService ApplicationContext
        {
            get
            {
                return m_ApplicationContext ?? (m_ApplicationContext = ServiceLocator.Current.GetInstance<IApplicationContextService>());
            }
        }

        public IRegionManager RegionManager
        {
            get
            {
                return m_RegionManager ?? (m_RegionManager = ServiceLocator.Current.GetInstance<IRegionManager>());
            }
        }

        #region IDialogBoxService

        public IDialogBoxService DialogBoxService
        {
            get
            {
                return m_DialogService ?? (m_DialogService = ServiceLocator.Current.GetInstance<IDialogBoxService>());
            }
        }

        #endregion

        #region ILocalizationService

        public ILocalizationService LocalizationService
        {
            get
            {
                return m_LocalizationService ?? (m_LocalizationService = ServiceLocator.Current.GetInstance<ILocalizationService>());
            }
        }

        #endregion

        #region INavigationService
        public INavigationService NavigationService
        {
            get
            {
                return m_NavigationService ?? (m_NavigationService = ServiceLocator.Current.GetInstance<INavigationService>());
            }
        }
        #endregion

        #region busy indicator
        public String BusyMessage
        {
            get { return m_BusyMessage; }
            protected set
            {
                // Assigning the same message again is ignored and raises no notification.
                if (m_BusyMessage == value)
                    return;

                m_BusyMessage = value;
                RaisePropertyChanged(() => BusyMessage);
            }
        }

        public Boolean IsBusy
        {
            get { return m_IsBusy; }
            protected set
            {
                if (m_IsBusy == value)
                    return;

                m_IsBusy = value;

                RaisePropertyChanged(() => IsBusy);
                // PropertyChanged is raised first, then the hook, so overrides already see the new
                // IsBusy value.
                OnIsBusyChanged();
            }
        }

        #endregion

        #region IRegionMemberLifetime

        public Guid UniqueId
        {
            get
            {
                return m_UniqueId;
            }
        }
        #endregion

        #region IActiveAware

        public Boolean IsActive
        {
            get
            {
                return m_IsActive;
            }
            set
            {
                // Without this early return, setting the same value would fire the event and the
                // hook again.
                if (value == m_IsActive)
                {
                    return;
                }

                m_IsActive = value;

                // The order here is: event handlers first, then OnIsActiveChanged, then
                // PropertyChanged. IsViewLoaded uses a different order, raising PropertyChanged
                // before its event.
                if (IsActiveChanged != null)
                {
                    IsActiveChanged(this, EventArgs.Empty);
                }
                OnIsActiveChanged(value);

                RaisePropertyChanged(() => IsActive);
            }
        }

        public Boolean KeepAlive
        {
            get
            {
                return m_KeepAlive;
            }
            set
            {
                if (m_KeepAlive == value)
                    return;

                m_KeepAlive = value;

                RaisePropertyChanged(() => KeepAlive);
            }
        }

        #endregion

        #region IViewLoadedAware
        /// <summary>
        /// Its setter is public, so any caller can set it; changes raise PropertyChanged, then
        /// IsViewLoadedChanged, then OnIsViewLoadedChanged.
        /// </summary>
        public Boolean IsViewLoaded
        {
            get
            {
                return m_IsViewLoaded;
            }
            set
            {
                if (m_IsViewLoaded == value)
                    return;

                m_IsViewLoaded = value;
                RaisePropertyChanged(() => IsViewLoaded);

                if (IsViewLoadedChanged != null)
                {
                    IsViewLoadedChanged(this, EventArgs.Empty);
                }

                OnIsViewLoadedChanged();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returning false makes Prism create a new instance instead of reusing this one when
        /// navigating to the same view.
        /// </summary>
        public virtual Boolean IsNavigationTarget(NavigationContext navigationContext)
        {
            //For IConfirmNavigationRequest
            return false;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validatearugmentsofpubliclymethods", Justification = "RootView may not be null")]
        public virtual void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            if (continuationCallback == null)
                throw new ArgumentNullException("continuationCallback");

            // This confirms at once. Overrides can delay the callback or pass false to cancel the
            // navigation.
            continuationCallback(true);
        }

        public virtual void Cleanup()
        {
            // If the instance was active, this raises IsActiveChanged and calls
            // OnIsActiveChanged(false); if it was already inactive, nothing happens.
            IsActive = false;
        }

        public virtual void OnNavigatedTo(NavigationContext navigationContext)
        {
        }

        public virtual void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        protected virtual void OnIsActiveChanged(Boolean isActiveState)
        {
        }

        protected virtual void OnIsBusyChanged()
        {
        }

        protected virtual void OnIsViewLoadedChanged()
        {
        }
        #endregion
    }
}
