/*
 * Keeps a list of SIP user accounts and doorphone numbers built from a SipInfo, and wraps a
 * VaxManager that registers one account and handles calls, lights and doors on doorphones.
 * CreateUsers must run first to store the SipInfo and load the call list. A later
 * SipPropertiesChangedEvent then builds the manager once, adds the custom account from settings,
 * restores the stored current account and registers it. Manager events are relayed through this
 * service's own events or published on the event aggregator. Session loss, disconnection, server
 * closing or doorphone deletion tear everything down so that a new CreateUsers and properties
 * event can rebuild it. Changes to the current account are written to settings as ';'-separated
 * attributes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Braroren.Domovea.Infrastructure.Common;
using Braroren.Domovea.Infrastructure.Events.Camera;
using Braroren.Domovea.Infrastructure.Events.Session;
using Braroren.Domovea.Business.Sip;
using Braroren.Domovea.Infrastructure.Events.SIP;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;

namespace Braroren.Domovea.Communication.Sip
{
    public class SipUserService : ISipUserService
    {
        /// <summary>
        /// Null until OnSipPropertiesChanged builds it and null again after CleanupService;
        /// ServiceIsOnDial and IsOnDial check for null, while the other call and door methods use
        /// it directly.
        /// </summary>
        private VaxManager m_Manager;

        public event IsRegisterChangedEvent IsRegisterChanged;
        public event IsComingCallEvent IsComingCall;
        public event HasMicAndSpkEvent HasMicAndSpk;
        public event RaiseUpdateSipUserCollectionEvent RaiseUpdateSipUserCollection;

        private SipInfo m_SipInfo;
        /// <summary>
        /// Set once the manager is built so that repeated properties events do nothing; only
        /// CleanupService clears it.
        /// </summary>
        private bool m_Init = false;

        /// <summary>
        /// Serializes initialization and cleanup, which can arrive on a background thread and on
        /// the publisher's thread.
        /// </summary>
        private object m_Lock = new object();
        /// <summary>
        /// The same list instance lives as long as the service: cleanup clears it rather than
        /// replacing it, so the reference returned by AllUsers stays current.
        /// </summary>
        private List<SipUser> m_AllUsers = new List<SipUser>();
        private List<Doorphone> m_DoorphoneNumbers = new List<Doorphone>();
        /// <summary>
        /// ';' separates the attributes of one stored account, and '|' separates users in
        /// SipInfo.CallList.
        /// </summary>
        private readonly Char m_SplitAttributs = ';';
        private readonly Char m_SplitUser = '|';

        private ISettingsService m_SettingsService;
        private ILoggerService m_LoggerService;
        private IEventAggregator m_EventAggregator;

        public SipUserService()
        {
            // Properties and doorphone-deletion events are handled on a background thread; the
            // session and server events use Prism's default publisher thread.
            EventAggregator.GetEvent<SipPropertiesChangedEvent>().Subscribe(OnSipPropertiesChanged, ThreadOption.BackgroundThread);
            EventAggregator.GetEvent<SIPDoorphoneDeletedEvent>().Subscribe(OnSIPDoorphoneDeleted, ThreadOption.BackgroundThread);
            EventAggregator.GetEvent<SessionCommunicationDisconnectedEvent>().Subscribe(OnCommunicationDisconnected);
            EventAggregator.GetEvent<SessionCommunicationLostEvent>().Subscribe(OnCommunicationLost);
            EventAggregator.GetEvent<ServerClosingEvent>().Subscribe(OnServerClosing);
        }

        private ILoggerService LoggerService
        {
            // Each service is resolved from the service locator on first use and cached.
            get { return m_LoggerService ?? (m_LoggerService = ServiceLocator.Current.GetInstance<ILoggerService>()); }
        }

        private ISettingsService SettingsService
        {
            get { return m_SettingsService ?? (m_SettingsService = ServiceLocator.Current.GetInstance<ISettingsService>()); }
        }

        public IEventAggregator EventAggregator
        {
            get { return m_EventAggregator ?? (m_EventAggregator = ServiceLocator.Current.GetInstance<IEventAggregator>()); }
        }

        public bool HasSIPDoorphone { get; private set; }

        public List<SipUser> AllUsers
        {
            get { return m_AllUsers; }
        }

        private SipUser m_CurrentSipUser;

        public SipUser CurrentSipUser
        {
            get { 
                // The getter never returns null: when the field is empty, a new blank SipUser is
                // created and kept.
                return m_CurrentSipUser ?? (m_CurrentSipUser = new SipUser()); 
            }
            private set { 
                m_CurrentSipUser = value;
                // Every assignment saves the account under "SipUserAccount". The write reads
                // through the getter, so assigning null stores the attributes of a new blank
                // SipUser.
                WriteSipInfoInConfFile("SipUserAccount", CurrentSipUser); 
            }
        }

        private List<Doorphone> DoorphoneNumbers
        {
            get { return m_DoorphoneNumbers; }
        }

        public bool IsConnected { get; private set; }

        public bool ServiceIsOnDial
        {
	        get
	        {
                return m_Manager!=null && m_Manager.HasOneOnDial();
	        }
        }


        #region Handlers

        private void ManagerIsRegisterChanged(bool status)
        {
            // IsConnected is updated before subscribers are notified, so handlers read the new
            // state.
            IsConnected = status;
            if (IsRegisterChanged != null) { IsRegisterChanged(IsConnected); }
        }

        private void ManagerIsComingCallChanged(bool isComing)
        {
            if (IsComingCall != null) { IsComingCall(isComing); }
        }

        private void ManagerHasMicAndSpkChanged(bool hasMicAndSpk)
        {
            if (HasMicAndSpk != null) { HasMicAndSpk(hasMicAndSpk); }
        }

        void ManagerIncomingCallRingingStoped(string callId)
        {
            // Unlike the other manager notifications, this one goes out on the event aggregator
            // rather than through a C# event.
            this.EventAggregator.GetEvent<SipDoorphoneStopedRingingEvent>().Publish(callId);
        }

        private void OnSIPDoorphoneDeleted(bool wasDeleted)
        {
            // Cleanup runs only when the event reports that a deletion actually happened.
            if (wasDeleted)
            {
                CleanupService();
            }
        }

        private void OnSipPropertiesChanged(bool b)
        {
            lock (m_Lock)
            {
            // Without a SipInfo from CreateUsers the event is ignored, and initialization waits
            // for a later event; m_Init makes events after a successful initialization do nothing.
            if (!m_Init && m_SipInfo != null)
            {
                m_Manager = new VaxManager(DoorphoneNumbers, m_SipInfo.DtmfLight, m_SipInfo.DtmfDoor);
                m_Manager.IsRegisterChanged += ManagerIsRegisterChanged;
                m_Manager.IsComingCallChanged += ManagerIsComingCallChanged;
                m_Manager.HasMicAndSpkChanged += ManagerHasMicAndSpkChanged;
                m_Manager.IncomingCallRingingStoped += ManagerIncomingCallRingingStoped;
                // The custom user is added before the stored current account is restored, so that
                // account can also match the custom user by login and password.
                CreateCustomUser();

                InitializeCurrentAndSelectedSipUser();
                // Always true, because the getter never returns null; when no stored account
                // matched, a blank user is registered.
                if (CurrentSipUser != null) 
                { 
                    IsConnected = ConnectSipUser(CurrentSipUser); 
                }
                m_Init = true;
            }
            }
        }

        protected void OnServerClosing(object sender)
        {
            CleanupService();
        }

        protected void OnCommunicationLost(object sender)
        {
            CleanupService();
        }

        protected void OnCommunicationDisconnected(object sender)
        {
            CleanupService();
        }
        #endregion

        #region Methods

        private void CleanupService()
        {
            lock (m_Lock)
            {
                if (m_Manager != null)
                {
                    // The current account is unregistered while the manager is still attached,
                    // before its handlers are detached and it is dropped.
                    if (IsConnected) { Disconnect(); }
                    m_Manager.IsRegisterChanged -= ManagerIsRegisterChanged;
                    m_Manager.IsComingCallChanged -= ManagerIsComingCallChanged;
                    m_Manager.HasMicAndSpkChanged -= ManagerHasMicAndSpkChanged;
                    m_Manager.IncomingCallRingingStoped -= ManagerIncomingCallRingingStoped;
                    m_Manager = null;
                }

                if (m_AllUsers != null)
                { 
                    m_AllUsers.Clear(); 
                }

                if (m_DoorphoneNumbers != null)
                { 
                    m_DoorphoneNumbers.Clear(); 
                }

                // With SipInfo cleared, the next properties event cannot initialize until
                // CreateUsers has supplied a new SipInfo.
                m_SipInfo = null;
                m_CurrentSipUser = null;
                HasSIPDoorphone = false;
                m_Init = false;
            }
            
        }

        /// <summary>
        /// Copies the fields onto the first custom user in the list and persists it under
        /// "SipCustomUserAccount"; nothing happens if there is no custom user. When CurrentSipUser
        /// equals it by SipUser.Equals, a clone becomes current, which also rewrites
        /// "SipUserAccount".
        /// </summary>
        public void UpdateCustomUser(SipUser customUser)
        {
            // Uses the list's SyncRoot, as UpdateSipUserInfo does, not m_Lock, which guards
            // initialization and cleanup.
            lock (((ICollection)AllUsers).SyncRoot)
            {
                var userToUpdate = AllUsers.FirstOrDefault(x => x.IsCustom);
                if (userToUpdate != null)
                {
                    userToUpdate.DisplayName = customUser.DisplayName;
                    userToUpdate.Domain = customUser.Domain;
                    userToUpdate.IsConnected = customUser.IsConnected;
                    userToUpdate.Login = customUser.Login;
                    userToUpdate.Password = customUser.Password;
                    userToUpdate.Port = customUser.Port;
                    WriteSipInfoInConfFile("SipCustomUserAccount", userToUpdate);

                    if(CurrentSipUser.Equals(userToUpdate))
                        this.CurrentSipUser = userToUpdate.Clone() as SipUser;
                }
            }
        }

        private void AddUser(SipUser sipUser, bool isCustom = false)
        {
            // A login already in the list is skipped, so two call-list entries with the same login
            // add one user; the custom user is added regardless.
            if (m_AllUsers.FirstOrDefault(x => x.Login == sipUser.Login)==null || isCustom)
            {
                m_AllUsers.Add(sipUser);
                // Only this path raises the collection event; the merge in UpdateSipUserInfo adds
                // and removes without notifying.
                if (RaiseUpdateSipUserCollection != null) { RaiseUpdateSipUserCollection(ObservableCollectionAction.Add, sipUser); }
            }
        }

        public void CreateUsers(SipInfo sipInfo)
        {
            m_SipInfo = sipInfo;
            HasSIPDoorphone = true;
            ManageDoorphoneNumber(m_SipInfo.DoorphoneNumber);
            
            // Empty segments are skipped, so "a|b|" yields two users; each user gets SipInfo's IP
            // address and default port.
            string [] tmpStringSplit = m_SipInfo.CallList.Split(m_SplitUser);
            foreach (string user in tmpStringSplit)
            {
                if (string.IsNullOrEmpty(user)) continue;
                AddUser(new SipUser(user, m_SipInfo.IpAddress, m_SipInfo.DefaultPort, false), false);
            }
        }

        private void CreateCustomUser()
        {
            string attributsToImport = ReadSipInfoInConfFile("SipCustomUserAccount");
            if (string.IsNullOrEmpty(attributsToImport))
            {
                // With no stored custom account, ";;" is used: two separators that split into
                // three empty attributes.
                attributsToImport = m_SplitAttributs + m_SplitAttributs.ToString();
            }
            AddUser(new SipUser(attributsToImport, m_SipInfo.IpAddress, m_SipInfo.DefaultPort, true), true);
        }

        /// <summary>
        /// All three steps write into the stored m_SipInfo, so CreateUsers must have run. Users are
        /// merged, and connected ones re-registered, before the DTMF values change.
        /// </summary>
        public void UpdateSipsData(SipInfo sipInfo)
        {
            UpdateMainInfo(sipInfo);
            UpdateSipUserInfo(sipInfo);
            UpdateDTMF(sipInfo);
        }

        private void UpdateDTMF(SipInfo sipInfo)
        {
            m_SipInfo.DtmfDoor = sipInfo.DtmfDoor;
            m_SipInfo.DtmfLight = sipInfo.DtmfLight;
        }

        private void DeleteItemsToSuppr(List<SipUser> itemsToSuppr)
        {
            foreach (SipUser item in itemsToSuppr)
            {
                m_AllUsers.Remove(item);
            }
        }
        
        /// <summary>
        /// Users are matched by login and only changed fields are copied. If the resulting user is
        /// connected, the current account is unregistered and this user registered, which also
        /// makes it current.
        /// </summary>
        private void UpdateItemsToUpdate(List<SipUser> itemsToUpdate)
        {
            SipUser tmpUser;
            foreach (SipUser item in itemsToUpdate)
            {
                tmpUser = m_AllUsers.FirstOrDefault(x => x.Login == item.Login);
                if (tmpUser != null)
                {
                    if (tmpUser.DisplayName != item.DisplayName) { tmpUser.DisplayName = item.DisplayName; }
                    if (tmpUser.Domain != item.Domain) { tmpUser.Domain = item.Domain; }
                    if (tmpUser.IsConnected != item.IsConnected) { tmpUser.IsConnected = item.IsConnected; }
                    if (tmpUser.IsCustom != item.IsCustom) { tmpUser.IsCustom = item.IsCustom; }
                    if (tmpUser.Login != item.Login) { tmpUser.Login = item.Login; }
                    if (tmpUser.Password != item.Password) { tmpUser.Password = item.Password; }
                    if (tmpUser.Port != item.Port) { tmpUser.Port = item.Port; }
                    if (tmpUser.IsConnected)
                    {
                        Disconnect();
                        ConnectSipUser(tmpUser);
                    }
                }
            }
        }

        private void AddItemsToAdd(List<SipUser> itemsToAdd)
        {
            foreach (SipUser item in itemsToAdd)
            {
                m_AllUsers.Add(item);
            }
        }

        private void UpdateSipUserInfo(SipInfo sipInfo)
        {
            m_SipInfo.CallList = sipInfo.CallList;
            
            // The incoming and current users are sorted into delete, update and add lists by
            // login, and each list holds a login only once.
            List<SipUser> newList = sipInfo.ToUserList();
            List<SipUser> tmpItemsToSuppr = new List<SipUser>();
            List<SipUser> tmpItemsToUpdate = new List<SipUser>();
            List<SipUser> tmpItemsToAdd = new List<SipUser>();

            foreach (SipUser item in newList)
            {
                // An incoming user whose login is already loaded goes to the update list; a new
                // login goes to the add list.
                if (m_AllUsers.Exists(x => x.Login == item.Login))
                {
                    if(!tmpItemsToUpdate.Exists(x=>x.Login==item.Login))
                        tmpItemsToUpdate.Add(item);
                }
                else
                {
                    if(!tmpItemsToAdd.Exists(x=>x.Login==item.Login))
                        tmpItemsToAdd.Add(item);
                }
            }

            // The custom user is always kept, because it never appears in an incoming call list.
            foreach (SipUser item in m_AllUsers)
            {
                // Existing users still in the new list, and the custom user, are kept for update;
                // other users are deleted.
                if (newList.Exists(x => x.Login == item.Login) || item.IsCustom)
                {
                    if(!tmpItemsToUpdate.Exists(x=>x.Login==item.Login))
                        tmpItemsToUpdate.Add(item);
                }
                else
                {
                    if(!tmpItemsToSuppr.Exists(x=>x.Login==item.Login))
                        tmpItemsToSuppr.Add(item);
                }
            }
            
            // Deletions are applied first, then updates, then additions.
            lock (((ICollection)AllUsers).SyncRoot)
            {
                DeleteItemsToSuppr(tmpItemsToSuppr);
                UpdateItemsToUpdate(tmpItemsToUpdate);
                AddItemsToAdd(tmpItemsToAdd);
            }
        }

        private void UpdateMainInfo(SipInfo sipInfo)
        {
            m_SipInfo.DefaultPort = sipInfo.DefaultPort;
            m_SipInfo.IpAddress = sipInfo.IpAddress;
        }

        public void UpdateDoorphone(string doorphoneNumber, string newDoorphoneNumber)
        {
            m_Manager.UpdateDoorphone(doorphoneNumber, newDoorphoneNumber);
        }

        private void WriteSipInfoInConfFile(string key, SipUser sipUser)
        {
            // A custom account is stored without a display name, as ";login;password". Others are
            // stored as "DisplayName;Login;Password", for example "Hall;101;x".
            if (sipUser.IsCustom)
            {
                SettingsService.SetValue(
                    key,
                    m_SplitAttributs +
                    sipUser.Login +
                    m_SplitAttributs +
                    sipUser.Password
                    , true);
            }
            else
            {
                SettingsService.SetValue(
                    key, 
                    sipUser.DisplayName +
                    m_SplitAttributs +
                    sipUser.Login +
                    m_SplitAttributs +
                    sipUser.Password
                    , true);
            }
            // Settings are saved right away, so each account change is written immediately.
            SettingsService.Save();
        }

        private string ReadSipInfoInConfFile(string key)
        {
            string value = String.Empty;
            // Both a missing key and an empty stored value give null to the caller.
            value = SettingsService.GetValue(key, value, true);
            if (String.IsNullOrEmpty(value))
            {
                return null;
            }
            return value;
        }

        #endregion

        #region IDoorPhoneSipUserService

        private void UnmanageDoorphoneNumber(string doorphoneNumber)
        {
            // Doorphones are matched by Id; an unknown number is only logged.
            var tmpPhoneNo = m_DoorphoneNumbers.FirstOrDefault(x => x.Id == doorphoneNumber);
            if (tmpPhoneNo != null)
            {
                m_DoorphoneNumbers.Remove(tmpPhoneNo);
            }
            else
            {
                LoggerService.Warn("The doorphone number " + doorphoneNumber +" does not exist.");
            }
        }

        private void ManageDoorphoneNumber(string doorphoneNumber)
        {
            // A duplicate Id is not added, only logged.
            if (!m_DoorphoneNumbers.Exists(x => x.Id == doorphoneNumber))
            {
                m_DoorphoneNumbers.Add(new Doorphone(doorphoneNumber));
            }
            else
            {
                LoggerService.Warn("The doorphone number " + doorphoneNumber + " already exists");
            }
        }

        public bool ConnectSipUser(SipUser sipUser)
        {
            // The registration result sets both the service's and the user's IsConnected. On
            // success a clone becomes current, which persists it.
            IsConnected = m_Manager.RegisterSipUser(sipUser);
            sipUser.IsConnected = IsConnected;
            if (IsConnected)
            {
                CurrentSipUser = sipUser.Clone() as SipUser;
            }
            else
            {
                LoggerService.Error("Impossible to connect the default account to SIP service");
            }
            return IsConnected;
        }

        private void InitializeCurrentAndSelectedSipUser()
        {
            string attributsToImport = ReadSipInfoInConfFile("SipUserAccount");

            if (!string.IsNullOrEmpty(attributsToImport))
            {
                // Field 1 is read as the login and field 2 as the password, matching the format
                // that WriteSipInfoInConfFile writes. For "Hall;101;x" it looks for login "101"
                // with password "x".
                string[] tmpSplit = attributsToImport.Split(m_SplitAttributs);
                var user = AllUsers.FirstOrDefault(x => x.Login == tmpSplit[1].ToString() && x.Password.ToString() == tmpSplit[2].ToString());
                // With no match, null is assigned, and the setter then stores a new blank user as
                // the current account.
                CurrentSipUser = (user != null) ? user.Clone() as SipUser : null;   
            }
        }

        public bool IsOnDial(string doorphone)
        {
            return m_Manager != null && m_Manager.IsOnDial(doorphone);
        }

        public bool Disconnect()
        {
            // UnRegisterCurrentUser reports success, so IsConnected is its negation and the method
            // returns true when unregistering succeeded.
            IsConnected = !m_Manager.UnRegisterCurrentUser();
            CurrentSipUser.IsConnected = IsConnected;
            if (IsConnected) { LoggerService.Error("Impossible to disconnect the current account to SIP service"); }
            return !IsConnected;
        }

        public void Dial(string doorphone)
        {
            // Dial and the methods below pass the doorphone straight to the manager, so
            // initialization must have completed.
            m_Manager.TakeCallOn(doorphone);
        }

        public void IgnoreComingCall(string doorphone)
        {
            m_Manager.IgnoreCall(doorphone);
        }

        public void RejectComingCall(string doorphone)
        {
            m_Manager.RejectComingCall(doorphone);
        }

        public void PowerOnHallLights(string doorphone)
        {
            m_Manager.PowerOnHallLights(doorphone);
        }

        public void OpenHallDoor(string doorphone)
        {
            m_Manager.OpenHallDoor(doorphone);
        }

        #endregion


    }
}
