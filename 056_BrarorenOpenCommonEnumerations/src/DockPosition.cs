/*
 * Four sides: Top 0, Bottom 1, Left 2, Right 3.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum DockPosition
    {
        Top,
        Bottom,
        Left,
        Right
    }
}
