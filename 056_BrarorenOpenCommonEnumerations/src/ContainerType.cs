/*
 * All is 0, None 1, Group 2; ContainerGroup and Room equal Group.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ContainerType
    {
        All,
        None,
        Group,
        ContainerGroup = Group,
        Room = Group
    }
}
