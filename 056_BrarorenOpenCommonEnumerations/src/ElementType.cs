/*
 * Element kinds are 0 to 6, then 50 to 56 from Other onward.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ElementType
    {
        Device,
        Camera,
        Sequence,
        HouseStatus,
        Group,
        CameraArchive,
        CustomResource,
        Other = 50,
        None,
        ET_HomeServer,
        Error,
        General,
        Journal,
        Scheduling,
        ElementType_None = None,
        NA = None,
        HOUSE_STATUS = HouseStatus,
        SEQUENCE = Sequence,
        /// <summary>
        /// Counting restarts after SEQUENCE (2), so TimeProgram is 3 like HouseStatus, and the run
        /// goes on to CameraPreset at 8.
        /// </summary>
        TimeProgram,
        Resource,
        Parameter,
        UrnError,
        Request,
        CameraPreset
    }
}
