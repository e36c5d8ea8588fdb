/*
 * Object kinds 0 to 12 with None last, then aliases of them; SERVER alone gets a new value, 13,
 * set explicitly.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ObjectType
    {
        Group,
        Profile,
        Resource,
        Device,
        Sequence,
        HouseStatus,
        Other,
        Camera,
        CameraPreset,
        CameraArchive,
        HouseStatusInstance,
        ProfileExtension,
        None,
        CAMERA = Camera,
        SEQUENCE = Sequence,
        SERVER = 13,
        HOUSESTATUSINSTANCE = HouseStatusInstance,
        PROFILEEXTENSION = ProfileExtension,
        otDevice = Device,
        otGroup = Group,
        otSequence = Sequence
    }
}
