namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// CameraPreset is 0, AbsolutePTZ is 1 and NONE is 2.
    /// </summary>
    public enum CameraPresetMode
    {
        CameraPreset,
        AbsolutePTZ,
        NONE
    }
}
