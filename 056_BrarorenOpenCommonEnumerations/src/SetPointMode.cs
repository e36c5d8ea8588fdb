/*
 * Eight modes 0 to 7, None first, with no aliases.
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum SetPointMode
    {
        None,
        Normal,
        Shifting,
        ABSOLUTE,
        Comfort,
        Eco,
        RELATIVE,
        Unique
    }
}
