namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// None is 0.
    /// </summary>
    public enum StepMode
    {
        None,
        Hour,
        Sunset,
        Sunrise,
        OnEntry,
        OnExit
    }
}
