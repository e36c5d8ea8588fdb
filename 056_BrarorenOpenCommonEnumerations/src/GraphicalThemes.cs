/*
 * Nine themes numbered 0 to 8 in declaration order; none of them is an alias.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum GraphicalThemes
    {
        Black,
        White,
        Standard,
        RedFeeling,
        HGR,
        Default,
        Classic,
        Blue,
        BrarorenLight
    }
}
