/*
 * Contract for ringtone selection and playback. It holds a current tone and the full list, plays
 * the current tone or a given one, stops playback, and raises an event when the collection
 * updates.
 */
using System.Collections.Generic;
using Braroren.Domovea.Business.Sip;
using Braroren.Evtarix.Infrastructure.Interfaces;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IRingToneService
    {
        RingTone CurrentRingTone { get; set; }

        List<RingTone> AllRingTones { get; }

        void StopSelectedRingtone();

        void StartRingtone();

        void StartRingtone(RingTone ringTone);

        void StopRingtone();

        void SaveSelectedAsCurrent(RingTone selectedRingTone);

        event RaiseUpdateRingToneCollectionEvent RaiseUpdateRingToneCollection;
    }
}
