/*
 * Encodings are numbered 0 to 10 in declaration order, with no aliases; None is 0.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum EncodingHVACMode
    {
        None = 0,
        OneByte,
        FourBits,
        BOOLEAN,
        Cool0HvacHeat1Hvac,
        ENUM_255,
        HeatingWinter,
        KNX_DPT_20_102,
        KNX_EIS_14,
        NotDefined,
        Off
    }
}
