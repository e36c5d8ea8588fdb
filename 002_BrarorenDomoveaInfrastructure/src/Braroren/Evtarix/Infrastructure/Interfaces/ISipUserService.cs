using Braroren.Domovea.Business.Sip;
using Braroren.Domovea.Infrastructure.Interfaces;
using System.Collections.Generic;

namespace Braroren.Evtarix.Infrastructure.Interfaces
{
    /// <summary>
    /// Intercom contract over SIP. There is one CurrentSipUser at a time, and doorphones are
    /// addressed by the number string that each call method takes.
    /// </summary>
    public interface ISipUserService
    {
        bool HasSIPDoorphone { get; }
        /// <summary>
        /// Represent the current sip user
        /// </summary>
        SipUser CurrentSipUser { get; }
        /// <summary>
        /// Represent all sip user that were create
        /// </summary>
        List<SipUser> AllUsers { get; }

        bool IsConnected { get; }

        bool ServiceIsOnDial { get; }

        /// <summary>
        /// Handlers receive a single bool status, as do IsRegisterChanged handlers.
        /// </summary>
        event IsComingCallEvent IsComingCall;

        event HasMicAndSpkEvent HasMicAndSpk;

        event IsRegisterChangedEvent IsRegisterChanged;
        /// <summary>
        /// Carries the collection action and the affected SipUser, so listeners can update AllUsers
        /// one item at a time instead of rebuilding it.
        /// </summary>
        event RaiseUpdateSipUserCollectionEvent RaiseUpdateSipUserCollection;

        bool ConnectSipUser(SipUser sipUser);

        bool Disconnect();

        void Dial(string doorphone);

        void IgnoreComingCall(string doorphone);

        void RejectComingCall(string doorphone);

        void PowerOnHallLights(string doorphone);

        void OpenHallDoor (string doorphone);

        /// <summary>
        /// When the sip user was set from the profile this method create the users
        /// </summary>
        /// <param name="sipInfo"></param>
        void CreateUsers(SipInfo sipInfo);

        void UpdateCustomUser(SipUser customUser);

        bool IsOnDial(string m_doorphoneNumber);

        void UpdateSipsData(SipInfo sipInfo);

        void UpdateDoorphone(string doorphoneNumber, string newDoorphoneNumber);
    }
}
