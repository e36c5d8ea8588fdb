/*
 * After SUSPENDED (2), Forced, Forbidden and Anticipated take 3 to 5; Default and NORMAL equal
 * None.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ProgramState
    {
        None = 0,
        Enabled = 1,
        Disabled = 2,
        SUSPENDED = Disabled,
        Forced,
        Forbidden,
        Anticipated,
        Default = None,
        NORMAL = None,
        Active = Enabled
    }
}
