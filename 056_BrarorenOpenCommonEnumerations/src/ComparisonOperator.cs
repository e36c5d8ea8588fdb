namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Numbered from 0. The two edge members are 8 and 9; the members after them are the sequence engine's own operators and other names.
    /// </summary>
    public enum ComparisonOperator
    {
        Superior = 0,
        Inferior,
        Equal,
        SuperiorOrEqual,
        InferiorOrEqual,
        NotEqual,
        SuperiorAndInferior,
        InferiorAndSuperior,
        RisingEdge,
        FallingEdge,
        GreaterThan,
        LessThan,
        TimeSuperiorOrEqual,
        TimeInferiorOrEqual,
        Equality = Equal,
        NotEquality = NotEqual
    }
}
