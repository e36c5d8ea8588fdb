using Braroren.Domovea.Communication.Audio.Devices;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Open.Client.SystemManagement.Domotouch.Audio;

namespace Braroren.Domovea.Communication.Audio
{
    /// <summary>
    /// Represents the audio management service which wrapps the system audio manager
    /// </summary>
    public class AudioManagementService : BrarorenServiceBase, IAudioManagementService
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AudioManagementService"/> class.
        /// </summary>
        public AudioManagementService()
        {
            // The audio manager is created and initialized once per service; the device wrappers
            // below all share it.
            m_AudioManager = new AudioManager();
            m_AudioManager.Init();
        }

        #endregion

        #region IAudioManagementService Members

        /// <summary>
        /// Gets a boolean value indicating whether the line is enabled.
        /// </summary>
        public bool IsLineEnabled
        {
            get { return m_AudioManager.IsLineEnabled; }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the loud speaker is enabled.
        /// </summary>
        public bool IsLoudSpeakersEnabled
        {
            get { return m_AudioManager.IsLoudspeakersEnabled; }
        }

        /// <summary>
        /// Gets a boolean value indicating whether the microphone is enabled.
        /// </summary>
        public bool IsMicrophoneEnabled
        {
            get { return m_AudioManager.IsMicrophoneEnabled; }
        }

        /// <summary>
        /// Gets the line device.
        /// </summary>
        /// <value>The line device.</value>
        public IAudioDeviceWrapper LineDevice
        {
            // Each wrapper is created on first access and then reused, so listeners stay attached
            // to one wrapper per device. The lazy creation is not guarded against concurrent first
            // access.
            get { return m_LineDevice ?? (m_LineDevice = new AudioDeviceWrapper(m_AudioManager.Line)); }
        }

        /// <summary>
        /// Gets the loud speakers.
        /// </summary>
        /// <value>The loud speakers.</value>
        public IAudioDeviceWrapper LoudSpeakers
        {
            get { return m_LoudSpeakersDevice ?? (m_LoudSpeakersDevice = new AudioDeviceWrapper(m_AudioManager.Loudspeakers)); }
        }

        /// <summary>
        /// Gets the microphone.
        /// </summary>
        /// <value>The microphone.</value>
        public IAudioDeviceWrapper Microphone
        {
            get { return m_MicrophoneDevice ?? (m_MicrophoneDevice = new AudioDeviceWrapper(m_AudioManager.Microphone)); }
        }

        #endregion

        #region Members

        readonly AudioManager m_AudioManager;
        /// <summary>
        /// These stay null until their property is first read.
        /// </summary>
        IAudioDeviceWrapper m_LineDevice;
        IAudioDeviceWrapper m_LoudSpeakersDevice;
        IAudioDeviceWrapper m_MicrophoneDevice;

        #endregion
    }
}
