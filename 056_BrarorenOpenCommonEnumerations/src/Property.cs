/*
 * Name 0, Icon 1, GroupID 2; IconID and ParentID alias them.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum Property
    {
        Name,
        Icon,
        GroupID,
        IconID = Icon,
        ParentID = GroupID
    }
}
