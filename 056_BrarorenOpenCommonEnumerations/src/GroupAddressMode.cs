namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Numbered from 0 in declaration order.
    /// </summary>
    public enum GroupAddressMode
    {
        HexaDecimal,
        TwoLevel,
        ThreeLevel,
        Address3_5,
        Address1_11,
        Address8_8
    }
}
