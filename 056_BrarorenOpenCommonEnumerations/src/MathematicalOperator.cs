namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// None is 0. The operators follow in declaration order.
    /// </summary>
    public enum MathematicalOperator
    {
        None,
        Addition,
        Subtraction,
        Multiplication,
        Division,
        Sinus,
        Cosinus,
        Tangent,
        Maximum,
        Minimum,
        Absolute
    }
}
