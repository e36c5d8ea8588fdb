/*
 * Modes 0 to 5; Daylight equals Sunrise (3) and Nightlight equals Sunset (2).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum StepMode
    {
        None,
        Hour,
        Sunset,
        Sunrise,
        OnEntry,
        OnExit,
        Daylight = Sunrise,
        Nightlight = Sunset,
        Static = Hour,
        DoNothing = None
    }
}
