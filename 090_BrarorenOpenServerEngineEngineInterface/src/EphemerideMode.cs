namespace Braroren.Open.Server.Engine.EngineInterface
{
    /// <summary>
    /// How a scheduled trigger's time is taken: Hour (-1) is the fixed time of the trigger, the
    /// others the sun time of the day plus the trigger's offsets. Sunrise to Noon number as
    /// EphemerideName does.
    /// </summary>
    public enum EphemerideMode
    {
        Hour = -1,
        Sunrise,
        Sunset,
        Midnight,
        Noon
    }
}
