/*
 * Sizes 0 to 3; Medium and medium both equal Normal (1).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum ItemSize
    {
        Automatic,
        Normal,
        Large,
        Small,
        Medium = Normal,
        medium = Normal
    }
}
