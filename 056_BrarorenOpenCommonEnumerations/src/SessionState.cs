/*
 * Connected is 0 and Disconnected 1; OpenOnEventError equals Disconnected.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SessionState
    {
        Connected,
        Disconnected,
        OpenOnEventError = Disconnected
    }
}
