/*
 * None is 0, Enabled 1, Disabled 2; Enable and Active equal Enabled.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum CalendarState
    {
        None = 0,
        Enabled = 1,
        Disabled = 2,
        Enable = Enabled,
        Active = Enabled
    }
}
