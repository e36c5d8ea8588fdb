namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Numbered from 0. The two edge members come last, as 8 and 9.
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
