/*
 * IndividualCommand is 0 and GroupCommand is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum EasyCommandType
    {
        IndividualCommand,
        GroupCommand
    }
}
