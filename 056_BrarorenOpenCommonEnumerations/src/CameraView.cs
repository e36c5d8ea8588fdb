/*
 * Views are numbered 0 to 6; picture is another name for Snapshot (5).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum CameraView
    {
        Mosaic,
        Ribbon,
        List,
        Thumbnails,
        LiveView,
        Snapshot,
        FullScreen,
        picture = Snapshot
    }
}
