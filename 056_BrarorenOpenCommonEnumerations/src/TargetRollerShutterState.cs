namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// The one-bit up/down order sent to a roller shutter (KNX DPT 1.008): Open (up) is 0, Close
    /// (down) is 1.
    /// </summary>
    public enum TargetRollerShutterState
    {
        Open = 0,
        Close = 1
    }
}
