/*
 * Six actions, Up (0) through DIAGONALDOWNLEFT (5).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum PanTiltZoomAction
    {
        Up,
        Down,
        Left,
        Right,
        Default,
        DIAGONALDOWNLEFT
    }
}
