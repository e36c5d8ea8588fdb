namespace Braroren.Open.Common.Enumerations
{
    /// <summary>
    /// Values are positions, not the numbers in the names. DatapointType1 is 0, and DatapointType16
    /// is 14 because 15 is skipped.
    /// </summary>
    public enum DatapointType
    {
        DatapointType1 = 0,
        DatapointType2,
        DatapointType3,
        DatapointType4,
        DatapointType5,
        DatapointType6,
        DatapointType7,
        DatapointType8,
        DatapointType9,
        DatapointType10,
        DatapointType11,
        DatapointType12,
        DatapointType13,
        DatapointType14,
        /// <summary>
        /// From here on, a member's value no longer follows its name, since names jump to 16 and
        /// 19.
        /// </summary>
        DatapointType16,
        DatapointType19,
        /// <summary>
        /// The two variants sit at 16 and 17, after every numbered type.
        /// </summary>
        DatapointType5_Angle,
        DatapointType5_Percent,
        Type01 = DatapointType1,
        Type02 = DatapointType2,
        Type03 = DatapointType3,
        Type04 = DatapointType4,
        Type05 = DatapointType5,
        Type06 = DatapointType6,
        Type07 = DatapointType7,
        Type08 = DatapointType8,
        Type09 = DatapointType9,
        Type10 = DatapointType10,
        Type11 = DatapointType11,
        Type12 = DatapointType12,
        Type13 = DatapointType13,
        Type14 = DatapointType14,
        Type16 = DatapointType16,
        Type19 = DatapointType19,
        DPT_TimeOfDay = DatapointType10,
        DPT_Date = DatapointType11,
        DPT_Combined_Information = DatapointType19,
        Atm = DatapointType5_Percent + 1,
        Counter,
        Datetime,
        EnergyRate,
        Frequency,
        Heating,
        Int16,
        Int8,
        Kelvin,
        Percentage,
        StateControl,
        String
    }
}
