namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// None is 0, followed by OneByte (1) and FourBits (2).
    /// </summary>
    public enum EncodingHVACMode
    {
        None = 0,
        OneByte,
        FourBits
    }
}
