/*
 * Each value is its suffix minus one: EIS1 is 0 and EIS15 is 14.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum EIS
    {
        EIS1,
        EIS2,
        EIS3,
        EIS4,
        EIS5,
        EIS6,
        EIS7,
        EIS8,
        EIS9,
        EIS10,
        EIS11,
        EIS12,
        EIS13,
        EIS14,
        EIS15
    }
}
