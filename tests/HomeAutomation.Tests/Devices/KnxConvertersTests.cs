using System;
using Braroren.Open.Common.Converters.KnxConverters;
using Braroren.Open.Common.Enumerations;
using Xunit;

namespace HomeAutomation.Tests.Devices
{
    /// <summary>
    /// The KNX datapoint encodings (values from the KNX standard's examples).
    /// </summary>
    public class KnxConvertersTests
    {
        [Fact]
        public void TwoByteFloatEncodesAndDecodes()
        {
            // -3000 = -750 * 2^2: sign, exponent and mantissa.
            Assert.Equal(new byte[] { 0x8A, 0x24 }, KnxConverters.ValueToEIS5(-30.0));
            Assert.Equal(-30.0, KnxConverters.EIS5ToValue(new byte[] { 0x8A, 0x24 }), 2);
        }

        [Fact]
        public void TwoByteFloatRejectsBadPayloadAndRange()
        {
            Assert.Throws<ArgumentException>(() => KnxConverters.EIS5ToValue(new byte[] { 0x0C }));
            Assert.Throws<ArgumentOutOfRangeException>(() => KnxConverters.ValueToEIS5(700000));
        }

        [Fact]
        public void ScalingTablesRoundTripEveryPercent()
        {
            Assert.Equal(255, KnxConverters.CONVERTDIMVALPRODTODATAPOINT[100]);
            Assert.Equal(128, KnxConverters.CONVERTDIMVALPRODTODATAPOINT[50]);
            for (int percent = 0; percent <= 100; percent++)
            {
                Assert.Equal(percent, KnxConverters.CONVERTDIMVALDATAPOINTTOPROD[KnxConverters.CONVERTDIMVALPRODTODATAPOINT[percent]]);
            }
            Assert.Equal(0xFF, KnxConverters.AngleToEIS6(360));
            Assert.Throws<ArgumentOutOfRangeException>(() => KnxConverters.PercentToEIS6(101));
        }

        [Fact]
        public void SignedAndStepValues()
        {
            Assert.Equal(-2, KnxConverters.ConvertByteValueToSignedInteger(KnxConverters.ConvertSignedValueToByte(-2, 1), 1));
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFE }, KnxConverters.ValueToDatapoint13(-2));
            Assert.Throws<ArgumentOutOfRangeException>(() => KnxConverters.ConvertSignedValueToByte(128, 1));
            Assert.Equal(0x0B, KnxConverters.ValueToEIS2(true, KnxConverters.StepCode.Step25));
            Assert.Equal(-3, KnxConverters.EIS2ToValue(0x03));
            Assert.Throws<ArgumentOutOfRangeException>(() => KnxConverters.ValueToEIS2(true, (KnxConverters.StepCode)9));
            Assert.Equal(PriorityState.BeginPriorityOffOrUp, KnxConverters.EIS8ToPriorityState(0x02));
            Assert.Equal(PriorityState.EndPriority, KnxConverters.EIS8ToPriorityState(0x01));
        }

        [Fact]
        public void TimeDateAndText()
        {
            // Wednesday 2024-05-15 13:45:30
            DateTime when = new DateTime(2024, 5, 15, 13, 45, 30);
            Assert.Equal(new byte[] { (3 << 5) | 13, 45, 30 }, KnxConverters.DateTimeToEIS3(when));
            Assert.Equal("13:45:30", KnxConverters.EIS3ToString(KnxConverters.DateTimeToEIS3(when)));
            Assert.Equal(new byte[] { 15, 5, 24 }, KnxConverters.DateTimeToEIS4(when));
            Assert.Equal(new DateTime(1995, 1, 2), KnxConverters.EIS4ToDateTime(new byte[] { 2, 1, 95 }));
            Assert.Equal(when, KnxConverters.Datapoint19ToValue(KnxConverters.ValueToDatapoint19(when)));
            byte[] text = KnxConverters.StringToEIS15("Hallo é");
            Assert.Equal(14, text.Length);
            Assert.Equal("Hallo é", KnxConverters.EIS15ToString(text));
            Assert.Equal(21.5f, KnxConverters.Datapoint14ToValue(KnxConverters.ValueToDatapoint14(21.5f)));
        }
    }
}
