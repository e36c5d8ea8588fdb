namespace Braroren.Domovea.Business.Profiles.Enums
{
    /// <summary>
    /// The enumeration containing the screen levels.
    /// </summary>
    public enum DetectionThreshold
    {
        /// <summary>
        /// The detection threshold of the screen at 50 cm.
        /// </summary>
        Level50Cm = 1,

        /// <summary>
        /// The detection threshold of the screen at 100 cm.
        /// </summary>
        Level100Cm = 2,

        /// <summary>
        /// The detection threshold of the screen at 150 cm.
        /// </summary>
        Level150Cm = 3,

        /// <summary>
        /// The detection threshold of the screen at 200 cm.
        /// </summary>
        Level200Cm = 4
    }
}
