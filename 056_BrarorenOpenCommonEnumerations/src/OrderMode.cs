/*
 * Modes 0 to 3; Name is another name for Alpha (2).
 */
namespace Braroren.Open.Common.Enumerations
{
    public enum OrderMode
    {
        CategoryAlpha = 0,
        Priority,
        Alpha,
        Households,
        Name = Alpha
    }
}
