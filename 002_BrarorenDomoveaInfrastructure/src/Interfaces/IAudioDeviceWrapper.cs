/*
 * Declares an audio endpoint abstraction with settable volume and mute, volume steps of a default
 * or explicit size, a refresh call and volume-change notification.
 */
using System;

namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public interface IAudioDeviceWrapper
    {
        bool IsRenderDevice { get; }
        double Volume { get; set; }
        bool IsMuted { get; set; }

        event Action<double> VolumeChanged;

        void IncreaseVolume();
        void IncreaseVolume(double incrementingValue);
        void DecreaseVolume();
        void DecreaseVolume(double decrementingValue);
        void Refresh();
    }
}
