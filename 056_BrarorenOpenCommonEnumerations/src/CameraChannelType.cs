/*
 * Two values: Lens is 0 and Camera is 1.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum CameraChannelType
    {
        Lens,
        Camera
    }
}
