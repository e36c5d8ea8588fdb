namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Numbered from 0 to 6. Other is pinned at 50 so that members added before it keep clear of
    /// it.
    /// </summary>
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
        Resource,
        Parameter,
        UrnError,
        Request,
        CameraPreset
    }
}
