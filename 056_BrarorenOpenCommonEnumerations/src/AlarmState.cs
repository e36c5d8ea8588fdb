/*
 * Alarm states 0 to 2; Disarmed is another name for Disabled (0).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum AlarmState
    {
        Disabled = 0,
        Enabled = 1,
        Partial = 2,
        Disarmed = Disabled
    }
}
