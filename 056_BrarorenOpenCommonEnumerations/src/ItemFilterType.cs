/*
 * All is 0, and Type, ID, Name, Group and Urn are 3 to 7; 1 and 2 have no member.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ItemFilterType
    {
        All,
        Group = 6,
        Type = 3,
        ID = 4,
        Name = 5,
        Urn = 7,
        DeviceType = Type,
        GROUP = Group,
        Room = Group,
        WithoutFilter = All
    }
}
