/*
 * Declares delegate types for SIP notifications. Two carry a bool status, and two carry an
 * ObservableCollectionAction with the ring tone or SIP user it applies to. ISipUserService exposes
 * three of them as events.
 */
using Braroren.Open.Common.CommunicationLayer.Contracts;

namespace Braroren.Evtarix.Infrastructure.Interfaces
{
    public delegate void IsComingCallEvent(bool status);
    public delegate void IsRegisterChangedEvent(bool status);
    public delegate void RaiseUpdateRingToneCollectionEvent(Braroren.Domovea.Business.Sip.ObservableCollectionAction state, Braroren.Domovea.Business.Sip.RingTone ringTone);
    public delegate void RaiseUpdateSipUserCollectionEvent(Braroren.Domovea.Business.Sip.ObservableCollectionAction state, Braroren.Domovea.Business.Sip.SipUser sipUser);
}
