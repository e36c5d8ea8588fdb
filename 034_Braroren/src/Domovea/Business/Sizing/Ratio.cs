namespace Braroren.Domovea.Business.Sizing
{
    /// <summary>
    /// The enumeration of the ratios supported by Domovea.
    /// </summary>
    public enum Ratio
    {
        /// <summary>
        /// The 4/3 ratio.
        /// </summary>
        FourThree,

        /// <summary>
        /// The 16/9 ratio.
        /// </summary>
        SixteenNine
    }
}
