/*
 * Types 0 to 4; Desktop and default_ equal Normal (2).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ScreenTypes
    {
        Simple,
        TouchScreen,
        Normal,
        Small,
        Size_1600x1200,
        Desktop = Normal,
        default_ = Normal
    }
}
