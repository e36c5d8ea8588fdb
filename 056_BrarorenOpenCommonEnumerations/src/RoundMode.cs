/*
 * None follows FourthDigit as 5, Thousandth fills 3, and the last two take 7 and 8.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum RoundMode
    {
        Unit = 0,
        Tenth = 1,
        Hundredth = 2,
        FourthDigit = 4,
        None,
        Thousandth = 3,
        ZeroTenth = 6,
        Round2Significative,
        Integer
    }
}
