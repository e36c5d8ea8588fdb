namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Numbered from 0. NAnd, NOr and XNOr are the negations of the first three; the upper-case names after them are other names the callers use.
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
