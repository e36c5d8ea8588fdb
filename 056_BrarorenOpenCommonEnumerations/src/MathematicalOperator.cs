/*
 * Operators 0 to 10 with None first; every member after Absolute is a short or upper-case alias.
 */
namespace Braroren.Open.Common.Enumerations
{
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
        Absolute,
        /// <summary>
        /// So Add, ADD and Addition are all 1 and compare equal.
        /// </summary>
        Add = Addition,
        ADD = Addition,
        Sub = Subtraction,
        SUBTRACT = Subtraction,
        Mul = Multiplication,
        Div = Division,
        Sin = Sinus,
        Cos = Cosinus,
        Tan = Tangent,
        Max = Maximum,
        Min = Minimum,
        Abs = Absolute
    }
}
