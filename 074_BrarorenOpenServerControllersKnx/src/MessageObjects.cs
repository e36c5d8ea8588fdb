/*
 * Enumerates KNX datapoint types, mostly numbered by their DPT main number, and payload sizes from
 * one bit to fourteen bytes.
 */
namespace Braroren.Open.Server.Controllers.KnxTapkoDriver
{
    public enum DataPointTypes
    {
        DPT1_Boolean = 1,
        DPT2_1BitControlled = 2,
        DPT3_3BitControlled = 3,
        DPT5_Scaling = 5,
        /// <summary>
        /// Angle and Value take 200 and 201 so that each has a value distinct from Scaling; casting
        /// the number 5 yields DPT5_Scaling.
        /// </summary>
        DPT5_Angle = 200,
        DPT5_Value = 201,
        DPT6_8BitSigned = 6,
        DPT7_2OctetUnsigned = 7,
        DPT8_2OctetSigned = 8,
        DPT9_2OctetFloatValue = 9,
        DPT10_Time = 10,
        DPT11_Date = 11,
        DPT12_4OctetUnsigned = 12,
        DPT13_4OctetSigned = 13,
        DPT14_4OctetFloatValue = 14,
        DPT15_Access = 15,
        DPT16_String = 16,
        DPT17_Scene = 17,
        DPT18_SceneControl = 18,
        DPT19_DateTime = 19,
        DPT20 = 20,
        DPT21_GeneralStatus = 21,
        DPT22_16BitSet = 22,
        DPT23 = 23,
    }

    /// <summary>
    /// No values are set explicitly, so members count up from 0 for Bit1 to 14 for Byte14.
    /// </summary>
    public enum KnxTypes
    {
        Bit1,
        Bit2,
        Bit3,
        Bit4,
        Bit5,
        Bit6,
        Bit7,
        Byte1,
        Byte2,
        Byte3,
        Byte4,
        Byte6,
        Byte8,
        Byte10,
        Byte14
    }

}
