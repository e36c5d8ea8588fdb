/*
 * Three modes: Filter 0, GroupSelection 1, DefaultGroup 2.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum GroupSelectorMode
    {
        Filter = 0,
        GroupSelection,
        DefaultGroup
    }
}
