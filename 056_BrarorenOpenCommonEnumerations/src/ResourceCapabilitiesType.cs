/*
 * Values 0 to 3 plus All at 255; the last three members alias CameraArchives, CustomResources and
 * CameraPresets.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ResourceCapabilitiesType
    {
        CameraArchives = 0,
        CustomResources = 1,
        Full = 0x2,
        CameraPresets = 0x3,
        All = 255,
        Normal = CameraArchives,
        SupportReadingAndDeliveringFromStorageLocation = CameraPresets,
        Custom = CustomResources
    }
}
