namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Simple is 0 and TouchScreen is 1.
    /// </summary>
    public enum ScreenTypes
    {
        Simple,
        TouchScreen,
        Normal,
        Small
    }
}
