namespace Braroren.Domovea.Business.Inputs
{
    /// <summary>
    /// Input types.
    /// </summary>
    public enum InputTypeMode
    {
        /// <summary>
        /// Only positive integer.
        /// </summary>
        UnsignedInteger,

        /// <summary>
        /// Signed integer
        /// </summary>
        SignedInteger,

        /// <summary>
        /// Signed float number.
        /// </summary>
        Float,

        /// <summary>
        /// String.
        /// </summary>
        String
    }
}
