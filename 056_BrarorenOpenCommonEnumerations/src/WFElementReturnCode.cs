namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Done is 0.
    /// </summary>
    public enum WFElementReturnCode
    {
        Done,
        Timeout,
        Error,
        Other
    }
}
