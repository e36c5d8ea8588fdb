namespace Braroren.Open.Common.Http.Tools
{
    /// <summary>
    /// Number of path segments after the processor name in a request URI.
    /// </summary>
    internal enum UriSize
    {
        Zero,
        One,
        Two
    }
}
