/*
 * Edits three delays of the current profile (screen saver, screen off, computer sleep) and keeps
 * them ordered saver, then screen off, then sleep, where Never releases a bound. Initialize loads
 * them from the current profile, which must be a DomotouchProfileExtended, by writing fields
 * directly, so no events or adjustments fire. Later changes go through the setters, which mark
 * pending changes, publish ScreenSettingsChangedEvent and nudge the neighbouring delays via
 * PreviousDelayValue and NextDelayValue. An apply request copies the selections back into the
 * profile object, and a cancel request or a profile change reloads them.
 */
#region using
using System;
using System.Collections.Generic;
using System.Linq;

using Braroren.Domovea.Business.Profiles.Enums;
using Braroren.Domovea.Business.Profiles.Model;
using Braroren.Domovea.Helpers.Enumerations;
using Braroren.Domovea.Infrastructure.Events.Profile;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Settings.Events;

using Microsoft.Practices.Prism.Regions;
#endregion

namespace Braroren.Domovea.Modules.Settings.ViewModels
{
    public class ScreenEnergySupplyViewModel : BrarorenViewModelBase
    {
        #region private fields
        private readonly IProfileWrapperService m_ProfileService;
        /// <summary>
        /// Enum member names in the order Enum.GetNames returns them, ascending by underlying
        /// value; the neighbour helpers step through this list by index.
        /// </summary>
        private readonly List<string> m_TimerDelayValues = new List<string>();

        private bool m_HasPendingChanges;

        private TimerDelay m_SelectedScreenSaverDelay;
        private TimerDelay m_SelectedScreenExtinctionDelay;
        private TimerDelay m_SelectedHibernateDelay;

        private IEnumerable<TimerDelay> m_HibernateDelays;
        private IEnumerable<TimerDelay> m_ScreenExtinctionDelays;
        private IEnumerable<TimerDelay> m_ScreenSaverDelays;

        /// <summary>
        /// Gates NotifySettingsChanges; Initialize sets it, and it is cleared just before a cancel
        /// reload.
        /// </summary>
        private bool m_IsInitialized;
        #endregion

        #region ctor
        public ScreenEnergySupplyViewModel(IProfileWrapperService profileService)
        {
            if (profileService == null)
                throw new ArgumentNullException("profileService");

            m_ProfileService = profileService;
            KeepAlive = true;

            foreach (var timerDelayValue in Enum.GetNames(typeof(TimerDelay)))
            {
                m_TimerDelayValues.Add(timerDelayValue);
            }

            // The screen cancel event reloads the selections from the profile.
            EventAggregator.GetEvent<CancelScreenSettingsRequestEvent>().Subscribe(OnCancelProfileSettingsRequestEvent);
            EventAggregator.GetEvent<ApplyProfileSettingsRequestEvent>().Subscribe(OnApplyProfileSettingsRequestEvent);
            EventAggregator.GetEvent<CurrentUserProfileChangedEvent>().Subscribe(OnCurrentUserProfileChangedEvent);
            Initialize();
        }
        #endregion

        #region public properties
        public TimerDelay SelectedScreenExtinctionDelay
        {
            get { return m_SelectedScreenExtinctionDelay; }
            set
            {
                if (m_SelectedScreenExtinctionDelay == value)
                    return;

                m_SelectedScreenExtinctionDelay = value;
                RaisePropertyChanged(() => SelectedScreenExtinctionDelay);
                m_HasPendingChanges = true;
                NotifySettingsChanges();
                // Keeps the saver no later than screen off unless screen off is Never. If screen
                // off is set to the member at index 4 while the saver sits at index 6, the saver
                // becomes the member at index 3.
                if (SelectedScreenSaverDelay > SelectedScreenExtinctionDelay
                    && SelectedScreenExtinctionDelay != TimerDelay.Never)
                    SelectedScreenSaverDelay = PreviousDelayValue(SelectedScreenExtinctionDelay);

                // Sleep must not come before screen off unless it is Never, so it is pushed to the
                // value just after screen off; these assignments go through the setters, which
                // check their own bounds again.
                if (SelectedHibernateDelay < SelectedScreenExtinctionDelay
                    && SelectedHibernateDelay != TimerDelay.Never)
                    SelectedHibernateDelay = NextDelayValue(SelectedScreenExtinctionDelay);
            }
        }

        public IEnumerable<TimerDelay> ScreenExtinctionDelays
        {
            get { return m_ScreenExtinctionDelays; }
        }

        public TimerDelay SelectedHibernateDelay
        {
            get { return m_SelectedHibernateDelay; }
            set
            {
                if (m_SelectedHibernateDelay == value)
                    return;

                m_SelectedHibernateDelay = value;
                RaisePropertyChanged(() => SelectedHibernateDelay);
                m_HasPendingChanges = true;
                NotifySettingsChanges();

                // Lowering sleep below screen off pulls screen off to the value just before it,
                // and that setter may then pull the saver down too.
                if (SelectedHibernateDelay != TimerDelay.Never
                    && SelectedHibernateDelay < SelectedScreenExtinctionDelay)
                    SelectedScreenExtinctionDelay = PreviousDelayValue(SelectedHibernateDelay);
            }
        }

        public IEnumerable<TimerDelay> HibernateDelays
        {
            get { return m_HibernateDelays; }
        }

        public TimerDelay SelectedScreenSaverDelay
        {
            get { return m_SelectedScreenSaverDelay; }
            set
            {
                if (m_SelectedScreenSaverDelay == value)
                    return;

                m_SelectedScreenSaverDelay = value;
                RaisePropertyChanged(() => SelectedScreenSaverDelay);
                m_HasPendingChanges = true;
                NotifySettingsChanges();
                // Raising the saver past screen off pushes screen off to the value just after it,
                // and that setter may then push sleep up.
                if (SelectedScreenExtinctionDelay != TimerDelay.Never
                    && SelectedScreenSaverDelay > SelectedScreenExtinctionDelay)
                    SelectedScreenExtinctionDelay = NextDelayValue(SelectedScreenSaverDelay);
            }
        }   

        public IEnumerable<TimerDelay> ScreenSaverDelays
        {
            get { return m_ScreenSaverDelays; }
        }
        #endregion

        #region private methods
        private void Initialize()
        {
            // The explicit cast throws InvalidCastException when the current profile is of another
            // profile type.
            var profile = (DomotouchProfileExtended)m_ProfileService.CurrentProfile;

            // Fields are written directly, so loading marks nothing pending, publishes nothing,
            // adjusts no other delay and raises no PropertyChanged; the callers raise it
            // afterwards.
            m_SelectedScreenSaverDelay = profile.ScreenSaverDelay;
            m_SelectedScreenExtinctionDelay = profile.TurnOffScreenDelay;
            m_SelectedHibernateDelay = profile.ComputerSleepDelay;

            m_ScreenSaverDelays = EnumerationsHelper.GetValues<TimerDelay>();
            m_ScreenExtinctionDelays = EnumerationsHelper.GetValues<TimerDelay>();
            m_HibernateDelays = EnumerationsHelper.GetValues<TimerDelay>();

            m_HasPendingChanges = false;
            m_IsInitialized = true;
        }

        /// <summary>
        /// Writes only into the in-memory current profile and does not call the profile service to
        /// save it.
        /// </summary>
        public void Save()
        {
            var domotouchProfile = (DomotouchProfileExtended)m_ProfileService.CurrentProfile;

            domotouchProfile.ScreenSaverDelay = m_SelectedScreenSaverDelay;
            domotouchProfile.TurnOffScreenDelay = m_SelectedScreenExtinctionDelay;
            domotouchProfile.ComputerSleepDelay = m_SelectedHibernateDelay;

            m_HasPendingChanges = false;

            IsBusy = false;
        }

        private void NotifySettingsChanges()
        {
            if (m_IsInitialized)
                EventAggregator.GetEvent<Infrastructure.Events.ScreenSettingsChangedEvent>().Publish(this);
        }

        private TimerDelay PreviousDelayValue(TimerDelay delay)
        {
            // FindIndex gives -1 for a missing name; that and indices 0 to 2 fall back to Always.
            // A delay at index 5 yields the name at index 4.
            var activeDelay = m_TimerDelayValues.FindIndex(s => s == delay.ToString());
            var result = string.Empty;
            //  Excluder Always et Hibernate
            if (activeDelay > 2
                && activeDelay < m_TimerDelayValues.Count)
                result = m_TimerDelayValues[activeDelay - 1];

            return Enum.IsDefined(typeof(TimerDelay), result) ? (TimerDelay)Enum.Parse(typeof(TimerDelay), result, true) : TimerDelay.Always;
        }

        private TimerDelay NextDelayValue(TimerDelay delay)
        {
            // Indices 1 to Count-2 return the following name; index 0, the last index or a missing
            // name give Never. A delay at index 2 yields the name at index 3.
            var activeDelay = m_TimerDelayValues.FindIndex(s => s == delay.ToString());

            //  Excluder Never et Hibernate
            if (activeDelay > 0
                && activeDelay < m_TimerDelayValues.Count - 1
                && Enum.IsDefined(typeof(TimerDelay), m_TimerDelayValues[activeDelay + 1]))
                return (TimerDelay)Enum.Parse(typeof(TimerDelay), m_TimerDelayValues[activeDelay + 1], true);

            return TimerDelay.Never;
        }
        #endregion

        #region overriden methods
        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), true);
        }
        #endregion

        #region events
        private void OnCancelProfileSettingsRequestEvent(object obj)
        {
            // Initialize sets the flag back at its end; the PropertyChanged calls below refresh
            // bindings without going through the setters, so nothing is published or marked
            // pending.
            m_IsInitialized = false;
            Initialize();
            RaisePropertyChanged(() => SelectedHibernateDelay);
            RaisePropertyChanged(() => SelectedScreenExtinctionDelay);
            RaisePropertyChanged(() => SelectedScreenSaverDelay);
        }

        private void OnApplyProfileSettingsRequestEvent(object obj)
        {
            // Without edits the profile keeps its values and IsBusy is left untouched.
            if (m_HasPendingChanges)
                Save();
        }

        private void OnCurrentUserProfileChangedEvent(ProfileExtended profile)
        {
            // The event's profile argument is not used; values are read again from the service's
            // current profile.
            Initialize();
            RaisePropertyChanged(() => SelectedHibernateDelay);
            RaisePropertyChanged(() => SelectedScreenExtinctionDelay);
            RaisePropertyChanged(() => SelectedScreenSaverDelay);
            m_HasPendingChanges = false;
        }

        public override void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // A false result passed to the callback cancels the region navigation.
            var navigateDecision = SettingsViewModel.CheckRightToNavigate(navigationContext.Uri.ToString(), false);
            continuationCallback.Invoke(navigateDecision);
        }

        #endregion
    }
}
