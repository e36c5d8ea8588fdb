/*
 * Two values: Remote is 0 and LocalAndRemote is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ClientSourceType
    {
        Remote,
        LocalAndRemote
    }
}
