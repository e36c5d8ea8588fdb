/*
 * Modes 0 to 4; the rest alias them, e.g. Automatic and UnRecording equal None, and ToRecord
 * equals Waiting.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum RecordingMode
    {
        None,
        Waiting,
        Recording,
        PORTAL,
        TerminateProgram,
        Automatic = None,
        UnRecording = None,
        NowRecording = Recording,
        NowDelayed = Waiting,
        ToRecord = Waiting
    }
}
