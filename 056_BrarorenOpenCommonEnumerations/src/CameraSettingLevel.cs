namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Auto is 0. The remaining members are numbered 1 to 5 in declaration order.
    /// </summary>
    public enum CameraSettingLevel
    {
        Auto = 0,
        High,
        Medium,
        Low,
        Custom,
        NOT_DEFINED
    }
}
