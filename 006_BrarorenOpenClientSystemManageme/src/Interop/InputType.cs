/*
 * Values 0 to 2 select which InputUnion member an Input carries.
 */
namespace Braroren.Open.Client.SystemManagement.Common.Interop
{
    internal enum InputType
    {
        INPUT_MOUSE,
        INPUT_KEYBOARD,
        INPUT_HARDWARE
    }
}
