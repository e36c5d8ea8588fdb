using Braroren.Open.Common.CommunicationLayer.Contracts;

namespace Braroren.Evtarix.Infrastructure.Interfaces
{
    /// <summary>
    /// Call and registration changes arrive as one bool. Collection events carry the action and the
    /// affected item.
    /// </summary>
    public delegate void IsComingCallEvent(bool status);
    public delegate void IsRegisterChangedEvent(bool status);
    public delegate void RaiseUpdateRingToneCollectionEvent(Braroren.Evtarix.Business.Sip.ObservableCollectionAction state, Braroren.Evtarix.Business.Sip.RingTone ringTone);
    public delegate void RaiseUpdateSipUserCollectionEvent(Braroren.Evtarix.Business.Sip.ObservableCollectionAction state, Braroren.Evtarix.Business.Sip.SipUser sipUser);
}
