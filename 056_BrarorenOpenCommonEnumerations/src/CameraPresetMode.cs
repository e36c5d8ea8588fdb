namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// CameraPreset is 0 and AbsolutePTZ is 1.
    /// </summary>
    public enum CameraPresetMode
    {
        CameraPreset,
        AbsolutePTZ
    }
}
