/*
 * CameraArchive 0, CustomResource 1, CameraPreset 3; 2 has no member.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ServerResourceType
    {
        CameraArchive,
        CustomResource,
        CameraPreset = 3,
        CameraArchives = CameraArchive
    }
}
