/*
 * ALL follows Disabled as 3; Enable, Disable and Active alias 1 and 2.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum StepActionState
    {
        None = 0,
        Enabled = 1,
        Disabled = 2,
        ALL,
        Enable = Enabled,
        Disable = Disabled,
        Active = Enabled
    }
}
