using System;
using System.ComponentModel;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Client.SystemManagement.Domotouch.Audio;

namespace Braroren.Domovea.Communication.Audio.Devices
{
    /// <summary>
    /// Represents an audio device
    /// </summary>
    public class AudioDeviceWrapper : BrarorenServiceBase, IAudioDeviceWrapper
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioDeviceWrapper"/> class.
        /// </summary>
        /// <param name="device">the audio device to wrap</param>
        public AudioDeviceWrapper(AudioDevice device)
        {
            // Fails on a null device before subscribing, so the wrapper always holds a device.
            AssertArgumentNotNull(device, "device", "AudioDeviceWrapper.ctor");
            m_Device = device;
            // The subscription is never removed, so the device keeps this wrapper alive as long as
            // the device itself lives.
            m_Device.PropertyChanged += OnDevicePropertyChanged;
        }

        #endregion

        #region IAudioDeviceWrapper Members

        /// <summary>
        /// Gets a value indicating whether the device can return audio.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is render device; otherwise, <c>false</c>.
        /// </value>
        public bool IsRenderDevice
        {
            get { return m_Device.IsRenderDevice; }
        }

        /// <summary>
        /// Gets or sets the volume.
        /// </summary>
        /// <value>The volume.</value>
        public double Volume
        {
            get { return m_Device.Volume; }
            set
            {
                // Same-value writes are skipped so that no change notification is raised when
                // nothing changed.
                if (m_Device.Volume == value)
                    return;

                m_Device.Volume = value;
                // The device may also raise its own PropertyChanged for this write, which in turn
                // raises Volume and IsMuted again through OnDevicePropertyChanged.
                RaisePropertyChanged(() => Volume);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is muted.
        /// </summary>
        /// <value><c>true</c> if this instance is muted; otherwise, <c>false</c>.</value>
        public bool IsMuted
        {
            get { return m_Device.VolumeMute; }
            set
            {
                if (m_Device.VolumeMute == value)
                    return;

                m_Device.VolumeMute = value;
                RaisePropertyChanged(() => IsMuted);
            }
        }

        /// <summary>
        /// Increases the volume of an increment value of 5%
        /// </summary>
        public void IncreaseVolume()
        {
            m_Device.IncreaseVolume();
        }

        /// <summary>
        /// Increases the volume according to given increment value.
        /// </summary>
        /// <param name="incrementingValue">The incrementing value.</param>
        public void IncreaseVolume(double incrementingValue)
        {
            m_Device.IncreaseVolume(incrementingValue);
        }

        /// <summary>
        /// Decreases the volume of an increment value of 5%.
        /// </summary>
        public void DecreaseVolume()
        {
            m_Device.DecreaseVolume();
        }

        /// <summary>
        /// Decreases the volume according to given increment value.
        /// </summary>
        /// <param name="decrementingValue">The decrementing value.</param>
        public void DecreaseVolume(double decrementingValue)
        {
            m_Device.DecreaseVolume(decrementingValue);
        }

        /// <summary>
        /// Refreshes volume, mute and other settings from device
        /// </summary>
        public void Refresh()
        {
            // An empty argument is passed to the device refresh.
            m_Device.Refresh("");
        }

        /// <summary>
        /// Occurs when [volume changed].
        /// </summary>
        public event Action<double> VolumeChanged;

        #endregion

        void OnDevicePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any device property change raises both Volume and IsMuted, since the changed name is
            // not checked here.
            RaisePropertyChanged(() => Volume);
            RaisePropertyChanged(() => IsMuted);

            // VolumeChanged only fires for a device change named Volume, not for a change made
            // through this wrapper that the device does not report.
            if (e != null && e.PropertyName == "Volume" && VolumeChanged != null)
            {
                // The handler receives the volume read back from the device after the change.
                VolumeChanged(Volume);
            }
        }

        #region Members

        readonly AudioDevice m_Device;

        #endregion
    }
}
