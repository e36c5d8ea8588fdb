/*
 * Enumerates the two camera stream modes, Mjepg and Jpeg.
 */
namespace Braroren.Domovea.Controls.Video
{
    public enum CameraStreamMode
    {
        Mjepg,
        Jpeg
    }
}
