/*
 * Backs the SIP and ring-tone settings page: it mirrors the SIP users and ring tones of two
 * injected services into observable collections, lets the user edit a cloned SIP user and preview
 * ring tones, and shows an apply panel while either part differs from what the services hold. Ring
 * tones are copied in the constructor, while SIP users are reloaded on each navigation to the
 * page, which also resets both change flags. Service events add or remove collection items on the
 * UI thread and track registration status. ApplyCommand pushes the edits back to the services,
 * CancelCommand reverts them, and Cleanup detaches from both services.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Braroren.Domovea.Business.Sip;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Helpers.Threading;

namespace Braroren.Domovea.Modules.Settings.ViewModels.Sip
{
    public class SipSettingsViewModel : BrarorenViewModelBase
    {
        #region Fields

        private ISipUserService m_SipUserService;
        private IRingToneService m_RingToneService;
        private DelegateCommand m_CancelCommand;
        private DelegateCommand m_ApplyCommand;
        private RingTone m_SelectedRingTone;
        private ObservableCollection<RingTone> m_AllRingTones = new ObservableCollection<RingTone>();
        private ObservableCollection<SipUser> m_AllSipUsers = new ObservableCollection<SipUser>();
        /// <summary>
        /// Starts as an empty user so the Login, Password, IsCustom and IsReadOnly getters have an
        /// object to read before the first navigation loads a real one.
        /// </summary>
        private SipUser m_SelectedSipUser = new SipUser();
        /// <summary>
        /// Two separate dirty flags, one for the SIP user and one for the ring tone; the apply
        /// panel stays visible while either is set.
        /// </summary>
        private bool m_SipUserViewModelChanged;
        private bool m_RingToneViewModelChanged;

        #endregion

        #region Contructors

        public SipSettingsViewModel(ISipUserService sipUserService, IRingToneService ringToneService)
        {
            m_SipUserService = sipUserService;
            m_RingToneService = ringToneService;

            // Ring tones are copied here, once; SIP users are copied later by InitializeSipUsers
            // on each navigation to the page.
            InstantiateAllRingTones();

            // Ringtone service events.
            if (m_RingToneService != null)
            {
                // Subscriptions made here are removed in Cleanup; until then the services hold
                // references to this view model through their events.
                m_RingToneService.RaiseUpdateRingToneCollection += OnRaiseUpdateRingToneCollection;
            }
            
            // SipUser service events.
            if (m_SipUserService != null)
            {
                m_SipUserService.RaiseUpdateSipUserCollection += OnRaiseUpdateSipUserCollection;
                m_SipUserService.IsRegisterChanged += OnSipUserServiceStatusChanged;
            }
        }

        #endregion
        
        #region Properties

        /// <summary>
        /// Set from the registration event without raising PropertyChanged, so bindings do not see
        /// updates to it.
        /// </summary>
        public bool IsConnected
        {
            get;
            set;
        }

        public bool IsCustom
        {
            get { return SelectedSipUser.IsCustom; }
        }

        public bool IsReadOnly
        {
            get { return SelectedSipUser.IsReadOnly; }
        }

        /// <summary>
        /// Gets a value indicating whether the apply pannel is visible.
        /// </summary>
        public bool IsApplyPanelVisible
        {
            get;
            private set;
        }
        
        /// <summary>
        /// Edits go straight into SelectedSipUser, which after InitializeSipUsers or Cancel is a
        /// clone, so the service's current user is untouched until Validate passes it on. Any real
        /// change marks the SIP part dirty.
        /// </summary>
        public string SelectedLogin
        {
            get { return SelectedSipUser.Login; }
            set
            {
                if (SelectedSipUser.Login != value)
                {
                    SelectedSipUser.Login = value;
                    SetSipUserViewModelChanged(true);
                    RaisePropertyChanged(() => SelectedLogin);
                }
            }
        }

        public string SelectedPassword
        {
            get { return SelectedSipUser.Password; }
            set
            {
                if (SelectedSipUser.Password != value)
                {
                    SelectedSipUser.Password = value;
                    SetSipUserViewModelChanged(true);
                    RaisePropertyChanged(() => SelectedPassword);
                }
            }
        }

        /// <summary>
        /// The getter never returns null: a null field is replaced with a new empty SipUser on
        /// read. Setting null stores null and raises nothing, so the next read yields that empty
        /// user.
        /// </summary>
        public SipUser SelectedSipUser
        {
            get { return m_SelectedSipUser ?? (m_SelectedSipUser = new SipUser()); }
            set
            {
                m_SelectedSipUser = value;

                if (m_SelectedSipUser != null)
                {
                    // Login and Password already belong to the newly stored object, so these
                    // setters see equal values and do nothing; the explicit notifications below
                    // refresh the bindings instead.
                    SelectedLogin = m_SelectedSipUser.Login;
                    SelectedPassword = m_SelectedSipUser.Password;

                    RaisePropertyChanged(() => SelectedLogin);
                    RaisePropertyChanged(() => SelectedPassword);
                    RaisePropertyChanged(() => IsCustom);
                    RaisePropertyChanged(() => IsReadOnly);

                    // Dirty when the selected user differs from the service's current one, and
                    // also whenever the service is not connected, so e.g. reselecting the current
                    // user while offline still shows the apply panel.
                    if(m_SelectedSipUser.IsSame(m_SipUserService.CurrentSipUser))
                    {
                        SetSipUserViewModelChanged(false);
                    }
                    else
                    {
                        SetSipUserViewModelChanged(true);
                    }

                    if (!m_SipUserService.IsConnected)
                    {
                        SetSipUserViewModelChanged(true);
                    }

                    // Raises IsApplyPanelVisible even when neither Set call changed its flag.
                    CheckChangedViewModel();
                    
                    RaisePropertyChanged(() => SelectedSipUser);
                }
            }
        }

        public RingTone SelectedRingTone
        {
            get { return m_SelectedRingTone; }
            set
            {
                m_SelectedRingTone = value;

                // Playback and the dirty flag are only touched when both the new value and the
                // service's current tone exist; otherwise only the field and the notification
                // change.
                if (value != null && m_RingToneService != null && m_RingToneService.CurrentRingTone != null)
                {
                    // Choosing the tone whose title matches the current one stops any preview but
                    // leaves the ring-tone flag as it was; any other title starts a preview and
                    // marks it dirty.
                    if (m_RingToneService.CurrentRingTone.RingToneTitle == m_SelectedRingTone.RingToneTitle)
                    {
                        m_RingToneService.StopRingtone();
                    }
                    else
                    {
                        // Play ringtone by Sounder.
                        m_RingToneService.StartRingtone(m_SelectedRingTone);

                        SetRingToneViewModelChanged(true);
                    }
                }

                RaisePropertyChanged(() => SelectedRingTone);
            }
        }

        public ObservableCollection<SipUser> AllSipUsers
        {
            get { return this.m_AllSipUsers; }
        }

        public ObservableCollection<RingTone> AllRingTones
        {
            get { return this.m_AllRingTones; }
        }

        public DelegateCommand CancelCommand
        {
            get { return m_CancelCommand ?? (m_CancelCommand = new DelegateCommand(Cancel)); }
        }

        public DelegateCommand ApplyCommand
        {
            get { return m_ApplyCommand ?? (m_ApplyCommand = new DelegateCommand(Validate)); }
        }

        #endregion

        #region Internals

        /// <summary>
        /// Only a real flag change recomputes the panel, so repeated calls with the same value
        /// raise nothing.
        /// </summary>
        private void SetSipUserViewModelChanged(bool changed)
        {
            if (m_SipUserViewModelChanged != changed)
            {
                m_SipUserViewModelChanged = changed;

                CheckChangedViewModel();
            }
        }

        private void SetRingToneViewModelChanged(bool changed)
        {
            if (m_RingToneViewModelChanged != changed)
            {
                m_RingToneViewModelChanged = changed;

                CheckChangedViewModel();
            }
        }

        private void CheckChangedViewModel()
        {
            // E.g. SIP flag false and ring-tone flag true gives a visible panel; both must be
            // false to hide it.
            IsApplyPanelVisible = m_SipUserViewModelChanged || m_RingToneViewModelChanged;
            
            RaisePropertyChanged(() => IsApplyPanelVisible);
        }

        private void InstantiateAllSipUsers()
        {
            // Locks the service collection's SyncRoot while enumerating; the cast throws
            // InvalidCastException if AllUsers does not implement ICollection. Items are appended,
            // so InitializeSipUsers clears the list first.
            lock (((ICollection)m_SipUserService.AllUsers).SyncRoot)
            {
                foreach (var sipUser in m_SipUserService.AllUsers)
                {
                    m_AllSipUsers.Add(sipUser);
                }
            }
        }

        private void InstantiateAllRingTones()
        {
            // Same locking copy for ring tones; it runs only from the constructor, into the
            // initially empty list.
            lock (((ICollection)m_RingToneService.AllRingTones).SyncRoot)
            {
                foreach (var ringTone in m_RingToneService.AllRingTones)
                {
                    m_AllRingTones.Add(ringTone);
                }
            }
        }

        /// <summary>
        /// Disposes all ViewModel listeners
        /// and all ViewModel events.
        /// Removes all communication and interaction beetween the ViewModel and another components.
        /// </summary>
        public override void Cleanup()
        {
            // After this AllSipUsers and AllRingTones return null; the event handlers that use
            // them are unsubscribed below.
            base.Cleanup();

            if (m_AllSipUsers != null)
            {
                m_AllSipUsers.Clear();
                m_AllSipUsers = null;
            }

            if (m_AllRingTones != null)
            {
                m_AllRingTones.Clear();
                m_AllRingTones = null;
            }

            m_SelectedSipUser = null;
            m_SelectedRingTone = null;

            if (m_RingToneService != null)
            {
                this.m_RingToneService.RaiseUpdateRingToneCollection -= OnRaiseUpdateRingToneCollection;
                m_RingToneService = null;
            }

            if (m_SipUserService != null)
            {
                this.m_SipUserService.RaiseUpdateSipUserCollection -= OnRaiseUpdateSipUserCollection;
                m_SipUserService.IsRegisterChanged -= OnSipUserServiceStatusChanged;
                m_SipUserService = null;
            }
        }

        private void InitializeSipUsers()
        {
            if (m_AllSipUsers != null)
            {
                m_AllSipUsers.Clear();
            }

            InstantiateAllSipUsers();
            // Selects a clone of the service's current user so editing Login or Password leaves
            // the service's object unchanged; the setter recomputes the SIP dirty flag.
            SelectedSipUser = m_SipUserService.CurrentSipUser.Clone() as SipUser;

            RaisePropertyChanged(() => AllSipUsers);
            RaisePropertyChanged(() => SelectedSipUser);
        }

        /// <summary>
        /// Removes the ringtone form ringtone collection.
        /// </summary>
        /// <param name="ringTone"></param>
        private void RemoveRingToneInObservableCollection(RingTone ringTone)
        {
            // Presence is tested by RingTonePath; if the removed tone is selected, selection falls
            // back to the service's current tone through the setter, which stops a preview of the
            // same title. Removal itself uses the collection's equality on the passed instance.
            if (AllRingTones.FirstOrDefault(x => x.RingTonePath == ringTone.RingTonePath) != null)
            {
                if (m_RingToneService != null && ringTone.Equals(SelectedRingTone))
                {
                    SelectedRingTone = m_RingToneService.CurrentRingTone;
                }

                AllRingTones.Remove(ringTone);
            }
        }

        /// <summary>
        /// Adds the ringtone form ringtone collection.
        /// </summary>
        /// <param name="ringTone"></param>
        private void AddRingToneInObservableCollection(RingTone ringTone)
        {
            // Adds only when no tone with the same RingTonePath is listed, so repeated Add events
            // create no duplicates.
            if (AllRingTones.FirstOrDefault(x => x.RingTonePath == ringTone.RingTonePath) == null)
            {
                AllRingTones.Add(ringTone);
            }
        }

        /// <summary>
        /// Removes the SipUser from SipUser collection.
        /// </summary>
        /// <param name="sipUser"></param>
        private void RemoveSipUserInObservableCollection(SipUser sipUser)
        {
            // Presence is tested by Login, while Remove uses the collection's equality on the
            // passed instance.
            if (AllSipUsers.FirstOrDefault(x => x.Login == sipUser.Login) != null)
            {
                AllSipUsers.Remove(sipUser);
            }
        }
        
        /// <summary>
        /// Adds the SipUser to SipUser collection.
        /// </summary>
        /// <param name="sipUser"></param>
        private void AddSipUserInObservableCollection(SipUser sipUser)
        {
            // Adds only when no user with the same Login is listed.
            if (AllSipUsers.FirstOrDefault(x => x.Login == sipUser.Login) == null)
            {
                AllSipUsers.Add(sipUser);
            }
        }

        #endregion

        #region Commands

        private void Cancel()
        {
            // Ends the preview, then puts the service's current tone back through the field,
            // bypassing the setter so nothing plays; the notification below refreshes the binding.
            m_RingToneService.StopSelectedRingtone();

            if (m_RingToneService.CurrentRingTone != null)
            {
                m_SelectedRingTone = m_RingToneService.CurrentRingTone;

                CheckChangedViewModel();
            }

            RaisePropertyChanged(() => SelectedRingTone);

            // Clears the ring-tone flag, then reselecting a clone of the current user recomputes
            // the SIP flag, which stays set if the service is disconnected.
            SetRingToneViewModelChanged(false);
            SelectedSipUser = m_SipUserService.CurrentSipUser.Clone() as SipUser;
        }

        private void Validate()
        {
            // Manage SipUser connexion.
            if (m_SipUserService.CurrentSipUser != null)
            {
                // Custom users are saved first, then any connection of the selected user is
                // dropped before ConnectSipUser is called with it. The SIP flag is not cleared
                // here; a registration event with true clears it.
                if (SelectedSipUser.IsCustom)
                {
                    // Save new sipUser in config.
                    m_SipUserService.UpdateCustomUser(SelectedSipUser);
                }

                // Verify if sipUser is connected.
                if (SelectedSipUser.IsConnected && m_SipUserService != null)
                {
                    // Disconnect actual sipUser.
                    m_SipUserService.Disconnect();
                }

                // Connect new sipUser.
                m_SipUserService.ConnectSipUser(SelectedSipUser);
            }

            // Manage ringtones changements.
            if (m_RingToneService.CurrentRingTone != null)
            {
                // Compares paths: only a different tone is saved as current and its preview
                // stopped. The ring-tone flag is cleared either way.
                if (m_RingToneService.CurrentRingTone.RingTonePath != SelectedRingTone.RingTonePath)
                {
                    // Save new ringtone selected as current user ringtone.
                    m_RingToneService.SaveSelectedAsCurrent(m_SelectedRingTone);

                    // Notify ringtone service to stop current ringtone.
                    m_RingToneService.StopRingtone();
                }

                SetRingToneViewModelChanged(false);
            }
        }

        #endregion

        #region Core Overrides

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);

            // Reloads users and reselects the current tone, then clears both flags, which
            // overrides anything set during loading, e.g. the forced SIP flag of a disconnected
            // service.
            InitializeSipUsers();
            SelectedRingTone = m_RingToneService.CurrentRingTone;

            SetSipUserViewModelChanged(false);
            SetRingToneViewModelChanged(false);
        }

        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);

            // Stop ringtone.
            if (m_RingToneService != null)
            {
                // Stops any preview left playing when the page is left.
                m_RingToneService.StopRingtone();
            }
        }

        #endregion

        #region Events

        private void OnSipUserServiceStatusChanged(bool status)
        {
            // false marks the SIP part dirty and true clears it, so a lost registration shows the
            // apply panel.
            IsConnected = status;

            if (!status)
            {
                SetSipUserViewModelChanged(true);
            }
            else
            {
                SetSipUserViewModelChanged(false);
            }
        }

        /// <summary>
        /// Updates the ringTone observable collection in returning an action that can be Add/Remove
        /// </summary>
        /// <param name="status"></param>
        /// <param name="ringTone"></param>
        private void OnRaiseUpdateRingToneCollection(ObservableCollectionAction status, RingTone ringTone)
        {
            // Runs the change through ThreadingHelper.ExecuteOnUiThread, since
            // ObservableCollection changes raise notifications to bound views; actions other than
            // Add and Remove are ignored.
            ThreadingHelper.ExecuteOnUiThread(() =>
                {
                    switch (status)
                    {
                        case ObservableCollectionAction.Add:
                            AddRingToneInObservableCollection(ringTone);
                            break;
                        case ObservableCollectionAction.Remove:
                            RemoveRingToneInObservableCollection(ringTone);
                            break;
                    }
                }, true);
        }

        /// <summary>
        /// Updates the SipUser observable collection in returning an action that can be Add/Remove
        /// </summary>
        /// <param name="status"></param>
        /// <param name="sipUser"></param>
        private void OnRaiseUpdateSipUserCollection(ObservableCollectionAction status, SipUser sipUser)
        {
            // Same UI-thread dispatch for SIP users; only Add and Remove are handled.
            ThreadingHelper.ExecuteOnUiThread(() =>
            {
                switch (status)
                {
                    case ObservableCollectionAction.Add:
                        AddSipUserInObservableCollection(sipUser);
                        break;
                    case ObservableCollectionAction.Remove:
                        RemoveSipUserInObservableCollection(sipUser);
                        break;
                }
            }, true);
        }

        #endregion
    }
}
