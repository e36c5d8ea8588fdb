namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Numbered from 0. The last three members are the negations of the first three.
    /// </summary>
    public enum BooleanOperator
    {
        And,
        Or,
        XOr,
        NAnd,
        NOr,
        XNOr,
        AND = And,
        OR = Or,
        XOR = XOr,
        NAND = NAnd,
        NOR = NOr,
        XNOR = XNOr
    }
}
