/*
 * Members are numbered from 0 in declaration order, so a suffix is not the value: DatapointType1
 * is 0 and DatapointType16 is 14.
 */
namespace Braroren.Open.Common.Enumerations
{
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
        DatapointType16,
        DatapointType19,
        DatapointType5_Angle,
        DatapointType5_Percent,
        /// <summary>
        /// Atm is 18, one past DatapointType5_Percent; the members after it run on to String at 29.
        /// </summary>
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
