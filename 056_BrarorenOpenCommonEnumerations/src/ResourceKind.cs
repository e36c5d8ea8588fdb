/*
 * Kinds 0 to 6; User equals Custom (0).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ResourceKind
    {
        Custom,
        Group,
        Device,
        Sequence,
        All,
        UnKnown,
        None,
        User = Custom
    }
}
