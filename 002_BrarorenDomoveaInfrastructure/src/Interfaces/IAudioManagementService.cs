/*
 * Declares access to three audio endpoints (line, loudspeakers and microphone), each paired with a
 * flag that reports whether it is enabled.
 */
namespace Braroren.Domovea.Infrastructure.Interfaces
{
    public delegate void HasMicAndSpkEvent(bool status);

    public interface IAudioManagementService
    {
        bool IsLineEnabled { get; }
        bool IsLoudSpeakersEnabled { get; }
        bool IsMicrophoneEnabled { get; }

        IAudioDeviceWrapper LineDevice { get; }
        IAudioDeviceWrapper LoudSpeakers { get; }
        IAudioDeviceWrapper Microphone { get; }
    }
}
