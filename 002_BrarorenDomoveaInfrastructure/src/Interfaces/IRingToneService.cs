using System.Collections.Generic;
using Braroren.Domovea.Business.Sip;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    /// <summary>
    /// Passed the ringtone involved when the ringtone collection changes.
    /// </summary>
    public delegate void RaiseUpdateRingToneCollectionEvent(Business.Sip.RingTone ringTone);

    /// <summary>
    /// Selects and plays ringtones.
    /// </summary>
    public interface IRingToneService
    {
        RingTone CurrentRingTone { get; set; }

        List<RingTone> AllRingTones { get; }

        /// <summary>
        /// Stops the ringtone being previewed, as opposed to StopRingtone.
        /// </summary>
        void StopSelectedRingtone();

        void StartRingtone();

        void StartRingtone(RingTone ringTone);

        void StopRingtone();

        /// <summary>
        /// Makes the selected ringtone the current one.
        /// </summary>
        void SaveSelectedAsCurrent(RingTone selectedRingTone);

        event RaiseUpdateRingToneCollectionEvent RaiseUpdateRingToneCollection;
    }
}
