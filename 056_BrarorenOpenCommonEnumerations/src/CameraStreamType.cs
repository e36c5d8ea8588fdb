/*
 * stilljpeg is 0 and motionjpeg 1; StillImage is another name for stilljpeg.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum CameraStreamType
    {
        stilljpeg,
        motionjpeg,
        StillImage = stilljpeg
    }
}
