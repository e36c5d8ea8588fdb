/*
 * Two values, Basic 0 and Ptz 1; the rest are aliases.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum CameraModelType
    {
        Basic,
        Ptz,
        PTZ = Ptz,
        Static = Basic,
        IPCamera = Basic
    }
}
