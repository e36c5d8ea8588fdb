/*
 * Converts between .NET values and the raw data bytes of KNX telegrams, with an encoder and a
 * decoder per datapoint type. Several EIS-named methods only forward to their DPT counterparts.
 * Shared helpers do most of the work: BuildTable precomputes the percent/byte tables, ToBigEndian
 * and FromBigEndian pack and unpack integers, CheckLength rejects short payloads, and ToByte
 * scales a ranged value onto 0..255. Apart from the tables and the Latin1 encoding set up at type
 * initialization, the class keeps no state, so its methods can be called in any order.
 */
using System;
using System.Text;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.Converters.KnxConverters
{
    /// <summary>
    /// Encoders and decoders of the KNX datapoint types (and their older EIS names) used by the
    /// devices and the KNX controller. Multi-byte values are big-endian, as on the bus; a payload
    /// of the wrong length throws ArgumentException.
    /// </summary>
    public static class KnxConverters
    {
        #region Enumerations

        /// <summary>
        /// Step code of a relative dimming telegram (EIS2 / DPT 3.007): 0 stops, 1 is a 100 % step,
        /// each next code halves the step down to 7 (about 1.5 %).
        /// </summary>
        public enum StepCode
        {
            Break = 0,
            Step100 = 1,
            Step50 = 2,
            Step25 = 3,
            Step12 = 4,
            Step6 = 5,
            Step3 = 6,
            Step1 = 7
        }

        /// <summary>
        /// Priority orders sent as EIS8 (DPT 2, control bit and value bit).
        /// </summary>
        public enum PrioState
        {
            /// <summary>
            /// PriorityStateToEIS8 turns Off and UNUSED into 0x00, ActivationON into 0x01, and both
            /// ImperativeBitOn and NORMAL into 0x03. Decoding returns the separate PriorityState
            /// enum, not this one.
            /// </summary>
            Off,
            ActivationON,
            ImperativeBitOn,
            NORMAL,
            UNUSED
        }

        #endregion Enumerations

        #region Tables

        /// <summary>
        /// Product level (0..100 %) to bus byte (DPT 5.001, 0..255).
        /// </summary>
        public static readonly int[] CONVERTDIMVALPRODTODATAPOINT = BuildTable(101, 255, 100);

        /// <summary>
        /// Bus byte (DPT 5.001, 0..255) to product level (0..100 %).
        /// </summary>
        public static readonly int[] CONVERTDIMVALDATAPOINTTOPROD = BuildTable(256, 100, 255);

        /// <summary>
        /// Entry i is i * numerator / denominator, computed in double and rounded half away from
        /// zero. The two tables call this with swapped scales, so product 50 % maps to byte 128
        /// (127.5 rounded up) and byte 128 maps back to 50 (50.196). Sizes 101 and 256 give every
        /// input level its own index.
        /// </summary>
        private static int[] BuildTable(int size, int numerator, int denominator)
        {
            int[] table = new int[size];
            for (int i = 0; i < size; i++)
            {
                table[i] = (int)Math.Round((double)(i * numerator) / denominator, MidpointRounding.AwayFromZero);
            }
            return table;
        }

        #endregion Tables

        #region Helpers

        /// <summary>
        /// Arrays longer than needed are accepted, and only their first bytes are read. EIS5ToValue
        /// and Datapoint213ToValue do their own check and demand an exact length.
        /// </summary>
        private static void CheckLength(byte[] data, int length, string name)
        {
            if (data == null || data.Length < length)
            {
                throw new ArgumentException(name + " needs " + length + " data bytes");
            }
        }

        /// <summary>
        /// Fills the array from the last index backwards, taking the low 8 bits each time: 0x1234
        /// with length 2 gives {0x12, 0x34}. Bits beyond length bytes are dropped. Negative values
        /// come out in two's complement because &gt;&gt;= on a long is arithmetic, so -2 gives
        /// {0xFF, 0xFE}.
        /// </summary>
        private static byte[] ToBigEndian(long value, int length)
        {
            byte[] bytes = new byte[length];
            for (int i = length - 1; i >= 0; i--)
            {
                bytes[i] = (byte)(value & 0xFF);
                value >>= 8;
            }
            return bytes;
        }

        private static long FromBigEndian(byte[] data, int length)
        {
            long value = 0;
            for (int i = 0; i < length; i++)
            {
                value = (value << 8) | data[i];
            }
            return value;
        }

        /// <summary>
        /// Values outside 0..max throw. Otherwise the value is scaled linearly onto 0..255 with
        /// half away from zero rounding: 50 % gives 127.5, stored as 128, and 360 degrees gives
        /// 255.
        /// </summary>
        private static byte ToByte(double value, double max, string name)
        {
            if (value < 0 || value > max)
            {
                throw new ArgumentOutOfRangeException(name, value, "must be between 0 and " + max);
            }
            return (byte)Math.Round(value * 255.0 / max, MidpointRounding.AwayFromZero);
        }

        #endregion Helpers

        #region EIS1 / DPT 1 (switch), EIS2 / DPT 3 (relative dimming), EIS8 / DPT 2 (priority)

        public static byte BooleanToEIS1(bool value)
        {
            return value ? (byte)1 : (byte)0;
        }

        public static bool EIS1ToBoolean(byte value)
        {
            // Only bit 0 counts: 0x02 reads as false and 0x03 as true.
            return (value & 0x01) != 0;
        }

        /// <summary>
        /// Bit 3 is the direction (1 = up/brighter), bits 0..2 the step code.
        /// </summary>
        public static byte ValueToEIS2(bool direction, StepCode stepCode)
        {
            // C# lets any int be cast to StepCode, and this check keeps such codes from spilling
            // into the direction bit.
            if (stepCode < StepCode.Break || stepCode > StepCode.Step1)
            {
                throw new ArgumentOutOfRangeException("stepCode", stepCode, "step code must be 0..7");
            }
            // Up with Step25 gives 0x08 | 3 = 0x0B; down with the same code gives 0x03.
            return (byte)((direction ? 0x08 : 0x00) | (int)stepCode);
        }

        /// <summary>
        /// Signed step: the step code, negative when the direction bit is clear.
        /// </summary>
        public static int EIS2ToValue(byte value)
        {
            // 0x0B gives +3 and 0x03 gives -3. A Break code gives 0 in either direction, and bits
            // above bit 3 are ignored.
            int step = value & 0x07;
            return (value & 0x08) != 0 ? step : -step;
        }

        /// <summary>
        /// Bit 1 is the control (priority) bit, bit 0 the value.
        /// </summary>
        public static byte PriorityStateToEIS8(PrioState state)
        {
            switch (state)
            {
                case PrioState.ActivationON:
                    return 0x01;
                case PrioState.ImperativeBitOn:
                case PrioState.NORMAL:
                    return 0x03;
                default:
                    return 0x00;
            }
        }

        public static PriorityState EIS8ToPriorityState(byte value)
        {
            // With the control bit clear the priority ends, whatever the value bit says, so 0x00
            // and 0x01 both give EndPriority. With it set, 0x03 gives BeginPriorityOnOrDown and
            // 0x02 gives BeginPriorityOffOrUp.
            if ((value & 0x02) == 0)
            {
                return PriorityState.EndPriority;
            }
            return (value & 0x01) != 0 ? PriorityState.BeginPriorityOnOrDown : PriorityState.BeginPriorityOffOrUp;
        }

        #endregion

        #region EIS6 / DPT 5 (scaling, angle), DPT 6 and other signed integers

        public static byte PercentToEIS6(double percent)
        {
            return ToByte(percent, 100.0, "percent");
        }

        public static double EIS6ToPercent(byte value)
        {
            // The inverse of PercentToEIS6 without rounding: byte 128 gives about 50.196, so a 50
            // % round trip returns 50.196.
            return value * 100.0 / 255.0;
        }

        public static byte AngleToEIS6(double angle)
        {
            return ToByte(angle, 360.0, "angle");
        }

        public static double EIS6ToAngle(byte value)
        {
            return value * 360.0 / 255.0;
        }

        /// <summary>
        /// Two's complement value of the first <paramref name="length"/> bytes (1 for DPT 6, 4 for
        /// DPT 13 and the energy counters).
        /// </summary>
        public static int ConvertByteValueToSignedInteger(byte[] data, int length)
        {
            CheckLength(data, length, "signed integer");
            // Shifting left until the top data byte reaches bit 63, then arithmetically back
            // right, copies the sign bit over the upper bits. With length 1, 0xFF becomes -1 and
            // 0x7F stays 127; with length 4, FF FF FF FE becomes -2. The int cast keeps the full
            // value for lengths 1 to 4.
            int shift = 64 - 8 * length;
            return (int)((FromBigEndian(data, length) << shift) >> shift);
        }

        public static byte[] ConvertSignedValueToByte(int value, int length)
        {
            // limit is 2^(8 * length - 1), so one byte holds -128..127 and two bytes hold
            // -32768..32767. For example, 200 with length 1 throws.
            long limit = 1L << (8 * length - 1);
            if (value < -limit || value >= limit)
            {
                throw new ArgumentOutOfRangeException("value", value, "does not fit in " + length + " signed bytes");
            }
            return ToBigEndian(value, length);
        }

        #endregion

        #region EIS10 / DPT 7, 8 (2-byte counters), EIS11 / DPT 12, 13 (4-byte counters)

        public static byte[] ValueToDatapoint7(ushort value)
        {
            return ToBigEndian(value, 2);
        }

        public static ushort Datapoint7ToValue(byte[] data)
        {
            CheckLength(data, 2, "DPT 7");
            return (ushort)FromBigEndian(data, 2);
        }

        public static byte[] ValueToDatapoint8(short value)
        {
            return ToBigEndian(value, 2);
        }

        public static short Datapoint8ToValue(byte[] data)
        {
            // The call goes through the sign-extending reader, which also checks the length:
            // {0xFF, 0xFE} gives -2 here, but 65534 through Datapoint7ToValue.
            return (short)ConvertByteValueToSignedInteger(data, 2);
        }

        /// <summary>
        /// The EIS10 and EIS11 methods only forward to the DPT 7/8 and DPT 12/13 methods, so they
        /// share the same length checks and byte order.
        /// </summary>
        public static byte[] UnsignedValueToEIS10(ushort value)
        {
            return ValueToDatapoint7(value);
        }

        public static byte[] SignedValueToEIS10(short value)
        {
            return ValueToDatapoint8(value);
        }

        public static ushort EIS10ToValueUnsigned(byte[] data)
        {
            return Datapoint7ToValue(data);
        }

        public static short EIS10ToValueSigned(byte[] data)
        {
            return Datapoint8ToValue(data);
        }

        public static byte[] ValueToDatapoint12(uint value)
        {
            return ToBigEndian(value, 4);
        }

        public static uint Datapoint12ToValue(byte[] data)
        {
            CheckLength(data, 4, "DPT 12");
            return (uint)FromBigEndian(data, 4);
        }

        public static byte[] ValueToDatapoint13(int value)
        {
            return ToBigEndian(value, 4);
        }

        public static int Datapoint13ToValue(byte[] data)
        {
            return ConvertByteValueToSignedInteger(data, 4);
        }

        public static byte[] UnsignedValueToEIS11(uint value)
        {
            return ValueToDatapoint12(value);
        }

        public static byte[] SignedValueToEIS11(int value)
        {
            return ValueToDatapoint13(value);
        }

        public static uint EIS11ToValueUnsigned(byte[] data)
        {
            return Datapoint12ToValue(data);
        }

        #endregion

        #region EIS5 / DPT 9 (2-byte float), DPT 213 (4 setpoints), DPT 14 (4-byte float)

        /// <summary>
        /// MEEEEMMM MMMMMMMM: value = 0.01 * M * 2^E, M a 12-bit two's complement mantissa.
        /// </summary>
        public static byte[] ValueToEIS5(double value)
        {
            // The bounds are 2047 * 2^15 / 100 and -2048 * 2^15 / 100, the extreme encodable
            // values. NaN is tested on its own because every comparison with NaN is false.
            if (double.IsNaN(value) || value < -671088.64 || value > 670760.96)
            {
                throw new ArgumentOutOfRangeException("value", value, "out of the 2-byte float range");
            }
            // The mantissa starts in hundredths and is halved, rounding half away from zero each
            // time, until it fits 12 signed bits, with one exponent step per halving. For 21.5,
            // 2150 is too big, so it becomes 1075 with exponent 1.
            long mantissa = (long)Math.Round(value * 100.0, MidpointRounding.AwayFromZero);
            int exponent = 0;
            while (mantissa < -2048 || mantissa > 2047)
            {
                mantissa = (long)Math.Round(mantissa / 2.0, MidpointRounding.AwayFromZero);
                exponent++;
            }
            // The sign goes to bit 15, the exponent to bits 11..14, and the low 11 bits of the
            // two's complement mantissa below them. 21.5 gives 0x0800 | 0x433 = 0x0C33, sent as
            // {0x0C, 0x33}. -1.0 has mantissa -100 and gives 0x8000 | 0x79C = 0x879C.
            int raw = (mantissa < 0 ? 0x8000 : 0) | (exponent << 11) | ((int)mantissa & 0x07FF);
            return new byte[] { (byte)(raw >> 8), (byte)raw };
        }

        public static double EIS5ToValue(byte[] data)
        {
            if (data == null || data.Length != 2)
            {
                throw new ArgumentException("EIS5 needs 2 data bytes");
            }
            // When the sign bit is set, subtracting 2048 from the 11 stored bits restores the
            // negative mantissa: 0x879C gives 1948 - 2048 = -100, which is -1.0.
            int exponent = (data[0] >> 3) & 0x0F;
            int mantissa = ((data[0] & 0x07) << 8) | data[1];
            if ((data[0] & 0x80) != 0)
            {
                mantissa -= 2048;
            }
            // 1 << exponent is exact up to 2^15. Rounding to two decimals makes 0.01 * 1075 * 2
            // return 21.5.
            return Math.Round(0.01 * mantissa * (1 << exponent), 2);
        }

        /// <summary>
        /// Comfort, standby, economy and protection setpoints, each a 2-byte float.
        /// </summary>
        public static byte[] ValueToDatapoint213(double[] setpoints)
        {
            byte[] bytes = new byte[8];
            // setpoints must hold at least four entries; extra ones are ignored, and fewer throw
            // IndexOutOfRangeException. Each entry goes through ValueToEIS5, so an out-of-range
            // value throws, and the results land at offsets 0, 2, 4 and 6.
            for (int i = 0; i < 4; i++)
            {
                Array.Copy(ValueToEIS5(setpoints[i]), 0, bytes, i * 2, 2);
            }
            return bytes;
        }

        public static double[] Datapoint213ToValue(byte[] data)
        {
            // Each pair is copied into a new two-byte array because EIS5ToValue accepts only
            // length 2.
            if (data == null || data.Length != 8)
            {
                throw new ArgumentException("DPT 213 needs 8 data bytes");
            }
            double[] setpoints = new double[4];
            for (int i = 0; i < 4; i++)
            {
                setpoints[i] = EIS5ToValue(new byte[] { data[i * 2], data[i * 2 + 1] });
            }
            return setpoints;
        }

        public static byte[] ValueToDatapoint14(float value)
        {
            // BitConverter gives the IEEE 754 single in machine order, and reversing it on
            // little-endian machines puts the most significant byte first.
            byte[] bytes = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }

        public static float Datapoint14ToValue(byte[] data)
        {
            CheckLength(data, 4, "DPT 14");
            // Copying the first four bytes keeps the reversal off the caller's array and cuts
            // longer payloads to four.
            byte[] bytes = new byte[] { data[0], data[1], data[2], data[3] };
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return BitConverter.ToSingle(bytes, 0);
        }

        #endregion

        #region EIS3 / DPT 10 (time), EIS4 / DPT 11 (date), DPT 19 (date and time)

        /// <summary>
        /// Day of week (1 = Monday .. 7 = Sunday) in the top 3 bits, then hour, minutes, seconds.
        /// </summary>
        public static byte[] DateTimeToEIS3(DateTime time)
        {
            // Monday 14:05:09 gives {(1 << 5) | 14 = 0x2E, 5, 9}. On a Sunday, 7 puts 0xE0 in the
            // top bits.
            return new byte[] { (byte)((KnxDayOfWeek(time) << 5) | time.Hour), (byte)time.Minute, (byte)time.Second };
        }

        /// <summary>
        /// The time of day received, on today's date.
        /// </summary>
        public static DateTime EIS3ToDateTime(byte[] data)
        {
            CheckLength(data, 3, "EIS3");
            // The 0x1F mask drops the day of week in the top three bits, so it is lost. The time
            // is added to DateTime.Today, the local date at the moment of the call.
            return DateTime.Today.Add(new TimeSpan(data[0] & 0x1F, data[1] & 0x3F, data[2] & 0x3F));
        }

        public static string EIS3ToString(byte[] data)
        {
            return EIS3ToDateTime(data).ToString("HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Day, month, and year of the century: 90..99 are 1990..1999, 0..89 are 2000..2089.
        /// </summary>
        public static byte[] DateTimeToEIS4(DateTime date)
        {
            // A two-digit year covers only one century, so other years are refused. 2024 goes out
            // as 24 and 1995 as 95.
            if (date.Year < 1990 || date.Year > 2089)
            {
                throw new ArgumentOutOfRangeException("date", date, "year must be 1990..2089");
            }
            return new byte[] { (byte)date.Day, (byte)date.Month, (byte)(date.Year % 100) };
        }

        public static DateTime EIS4ToDateTime(byte[] data)
        {
            CheckLength(data, 3, "EIS4");
            // Year, month and day are masked to 7, 4 and 5 bits. Years 90 and above read as the
            // 1900s and the rest as the 2000s, matching the encoder. Masked values no calendar
            // has, such as month 0 or 13 or day 31 in April, make the DateTime constructor throw
            // ArgumentOutOfRangeException.
            int year = data[2] & 0x7F;
            return new DateTime(year >= 90 ? 1900 + year : 2000 + year, data[1] & 0x0F, data[0] & 0x1F);
        }

        /// <summary>
        /// Year - 1900, month, day, day of week and hour, minutes, seconds, then the flag byte (only
        /// "no working day information" set) and the quality byte.
        /// </summary>
        public static byte[] ValueToDatapoint19(DateTime dateTime)
        {
            if (dateTime.Year < 1900 || dateTime.Year > 2155)
            {
                throw new ArgumentOutOfRangeException("dateTime", dateTime, "year must be 1900..2155");
            }
            return new byte[]
            {
                (byte)(dateTime.Year - 1900), (byte)dateTime.Month, (byte)dateTime.Day,
                (byte)((KnxDayOfWeek(dateTime) << 5) | dateTime.Hour), (byte)dateTime.Minute, (byte)dateTime.Second,
                0x20, 0x00
            };
        }

        public static DateTime Datapoint19ToValue(byte[] data)
        {
            CheckLength(data, 8, "DPT 19");
            // Only the first six bytes are used. The day of week in byte 3 is masked off, the flag
            // and quality bytes are ignored, and the result's Kind is Unspecified.
            return new DateTime(1900 + data[0], data[1] & 0x0F, data[2] & 0x1F, data[3] & 0x1F, data[4] & 0x3F, data[5] & 0x3F);
        }

        private static int KnxDayOfWeek(DateTime date)
        {
            // .NET numbers Sunday 0 and Monday..Saturday 1..6, so only Sunday has to move to 7.
            return date.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)date.DayOfWeek;
        }

        #endregion

        #region EIS13 / DPT 4 (character), EIS15 / DPT 16 (14-character string)

        private static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");

        public static char EIS13ToChar(byte value)
        {
            // The byte becomes the character code directly, which for 0..255 matches ISO-8859-1:
            // 0x41 gives 'A'.
            return (char)value;
        }

        /// <summary>
        /// Up to 14 ISO-8859-1 characters, padded with zero bytes to 14 bytes.
        /// </summary>
        public static byte[] StringToEIS15(string text)
        {
            // A new array starts zero-filled, which supplies the padding, so "ABC" gives 41 42 43
            // followed by eleven zero bytes.
            if (text == null || text.Length > 14)
            {
                throw new ArgumentException("EIS15 holds at most 14 characters");
            }
            byte[] bytes = new byte[14];
            Latin1.GetBytes(text, 0, text.Length, bytes, 0);
            return bytes;
        }

        public static byte[] ValueToDatapoint16(string text)
        {
            return StringToEIS15(text);
        }

        /// <summary>
        /// The characters up to the first zero byte.
        /// </summary>
        public static string EIS15ToString(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentException("EIS15 needs data bytes");
            }
            // With no zero byte the whole array is decoded, so a full 14-character payload comes
            // back whole, and an empty array gives an empty string.
            int length = Array.IndexOf(data, (byte)0);
            return Latin1.GetString(data, 0, length < 0 ? data.Length : length);
        }

        #endregion
    }
}
