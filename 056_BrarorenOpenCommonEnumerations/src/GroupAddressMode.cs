/*
 * Three modes: HexaDecimal 0, TwoLevel 1, ThreeLevel 2.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum GroupAddressMode
    {
        HexaDecimal,
        TwoLevel,
        ThreeLevel
    }
}
