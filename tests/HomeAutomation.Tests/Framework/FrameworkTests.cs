/*
 * Unit tests for the shared framework helpers, each class independent of the others. They cover
 * sun times for a place and date, zip packing and how it fails, the e-mail and NetBIOS validators,
 * unit conversions, the serializers the factory returns for each mode, delivery through the
 * message gateway, and the registry values an IP adapter writes when it switches to DHCP. The
 * gateway test starts threads and stops them in a finally block. The adapter test writes real
 * registry keys under a name made unique for each run.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using Braroren.Framework.IO.Compression;
using Braroren.Framework.Messaging;
using Braroren.Framework.NetUtils.Ephemeride;
using Braroren.Framework.Serialization.GenericSerialization;
using Braroren.Framework.Validators.UnitsConverter;
using Braroren.Framework.Validators.Validator;
using HomeAutomation.Tests.Scheduling;
using Microsoft.Win32;
using Xunit;

namespace HomeAutomation.Tests.Framework
{
    public class EphemerideTests
    {
        [Fact]
        public void SunriseAndSunsetForParisInJune()
        {
            // Paris, 48.85 N 2.35 E, summer solstice: sunrise about 05:47, sunset about 21:58 local (UTC+2).
            TimeZoneInfo paris = TimeZoneInfo.CreateCustomTimeZone("CEST", TimeSpan.FromHours(2), "CEST", "CEST");
            // Longitude comes before latitude. The window of 05:35 to 06:00 around the expected
            // 05:47 leaves room for the calculation's rounding.
            TimeInfoContainer info = TimeExtendedInfo.GetTimeInfo(new DateTime(2020, 6, 21), 2.35, 48.85, paris);
            Assert.InRange(info.SunriseTime.TimeOfDay, new TimeSpan(5, 35, 0), new TimeSpan(6, 0, 0));
            Assert.InRange(info.SunsetTime.TimeOfDay, new TimeSpan(21, 45, 0), new TimeSpan(22, 10, 0));
            // The indexer by SunEnum must agree with the named property.
            Assert.Equal(info.SunriseTime, info[SunEnum.SUNRISE]);
        }
    }

    public class CompressionTests
    {
        [Fact]
        public void ZipThenUnzipGivesTheSameBytes()
        {
            byte[] data = Encoding.UTF8.GetBytes(new string('x', 5000) + "end");
            byte[] zipped = DataZipper.ZipData(data);
            // 5000 repeated characters must get smaller, which shows the data is actually
            // compressed and not just stored.
            Assert.True(zipped.Length < data.Length);
            Assert.Equal(data, DataZipper.UnzipData(zipped));
        }

        [Fact]
        public void UnzipOfACorruptArchiveGivesNull()
        {
            // Four bytes are not a valid archive, and UnzipData must report that as null rather
            // than throw.
            Assert.Null(DataZipper.UnzipData(new byte[] { 1, 2, 3, 4 }));
        }

        [Fact]
        public void ExtractingACorruptEntryIntoAStreamFails()
        {
            byte[] zipped = DataZipper.ZipData(Encoding.ASCII.GetBytes(new string('a', 2000) + "end"));
            // Flip a byte in the middle of the entry's compressed data, after its local header.
            int dataStart = 30 + BitConverter.ToUInt16(zipped, 26) + BitConverter.ToUInt16(zipped, 28);
            // In a ZIP local header, offset 26 holds the name length and offset 28 the extra-field
            // length after a 30-byte fixed part, and offset 18 holds the compressed size. This
            // assumes the entry's header starts at 0 and that BitConverter runs on a little-endian
            // host. XOR 0xFF inverts the byte halfway into the compressed data.
            zipped[dataStart + BitConverter.ToInt32(zipped, 18) / 2] ^= 0xFF;
            DataZipper archive = DataZipper.Read(new System.IO.MemoryStream(zipped));
            // Read must still open the damaged archive; the failure must appear only when entry
            // "0" is extracted.
            Assert.ThrowsAny<Exception>(() => archive["0"].Extract(new System.IO.MemoryStream()));
        }
    }

    public class ValidatorTests
    {
        [Fact]
        public void EmailValidatorChecksTheWholeAddress()
        {
            Assert.True(EmailValidator.IsValid("someone@example.com"));
            Assert.False(EmailValidator.IsValid("someone at example.com"));
            Assert.False(EmailValidator.IsValid(null));
        }

        [Fact]
        public void EmailValidatorAcceptsCapitalLetters()
        {
            Assert.True(EmailValidator.IsValid("John.Doe@Example.com"));
        }

        [Fact]
        public void NetBIOSNamesAndBSPVersions()
        {
            Assert.True(NetBIOSValidator.IsValid("HOMESERVER-1"));
            // This name has 22 characters, more than the 15 a NetBIOS name allows.
            Assert.False(NetBIOSValidator.IsValid("NAME_WITH_MORE_THAN_15"));
            Assert.False(NetBIOSValidator.IsValid(""));
            // Only BSPv1.19 is accepted here; 1.17 and text without a version are refused.
            Assert.True(NetBIOSValidator.IsBSPCompatibleWithNetBIOS("BSPv1.19"));
            Assert.False(NetBIOSValidator.IsBSPCompatibleWithNetBIOS("BSPv1.17"));
            Assert.False(NetBIOSValidator.IsBSPCompatibleWithNetBIOS("garbage"));
        }
    }

    public class UnitsConverterTests
    {
        [Fact]
        public void SpeedAndTemperatureConversions()
        {
            // With a precision argument, Equal rounds both sides to that many decimals; 10 miles
            // must come out as 16.09 km.
            Assert.Equal(16.09, SpeedConverter.MilesToKilometers(10), 2);
            Assert.Equal(62.15, SpeedConverter.KilometersToMiles(100), 2);
            Assert.Throws<ArgumentOutOfRangeException>(() => SpeedConverter.KilometersToMiles(-1));
            Assert.Equal(212, TemperatureConverter.CelsiusToFahrenheit(100), 6);
            Assert.Equal(273.15, TemperatureConverter.CelsiusToKelvin(0), 6);
            // ThrowsAny also accepts subclasses of ArgumentException for −300 °C, which is below
            // absolute zero.
            Assert.ThrowsAny<ArgumentException>(() => TemperatureConverter.CelsiusToKelvin(-300));
        }
    }

    public class SerializerTests
    {
        public class Sample
        {
            public string Name { get; set; }
            public int Value { get; set; }
        }

        [Theory]
        [InlineData(SerializationMode.XML)]
        [InlineData(SerializationMode.JSON)]
        [InlineData(SerializationMode.XMLWithoutHeader)]
        public void RoundTripThroughEachSerializer(SerializationMode mode)
        {
            // Each mode must read its own text back into an equal object; only the text format
            // differs between modes.
            ISerializer serializer = SerializerFactory.GetSerializer(mode);
            string text = serializer.Serialize(new Sample { Name = "lamp", Value = 42 });
            Sample back = serializer.Deserialize<Sample>(text);
            Assert.Equal("lamp", back.Name);
            Assert.Equal(42, back.Value);
        }

        [Fact]
        public void InvariantStringSerializerIgnoresTheCulture()
        {
            ISerializer serializer = SerializerFactory.GetSerializer(SerializationMode.String);
            // The value is expected with a dot, in both directions, whatever the thread culture
            // is.
            Assert.Equal("1.5", serializer.Serialize(1.5d));
            Assert.Equal(1.5d, serializer.Deserialize<double>("1.5"));
        }
    }

    public class MessageGatewayTests
    {
        /// <summary>A message sent at high priority.</summary>
        private class UrgentMessage : AGatewayMessageBase, IGatewayMessage
        {
            /// <summary>
            /// The new keyword hides the base property. Because IGatewayMessage is listed again on
            /// this class, C# maps the interface's matching property to this one, so a caller going
            /// through the interface sees High.
            /// </summary>
            public new MessagePriority MessagePriority
            {
                get { return MessagePriority.High; }
            }
        }

        [Fact]
        public void AHighPriorityMessageReachesItsSubscriber()
        {
            var gateway = new MessageGateway();
            var probe = new Probe(typeof(UrgentMessage));
            gateway.Attach(probe);
            gateway.Start();
            try
            {
                probe.FireMessage(new UrgentMessage());
                // Polls for up to 50 × 100 ms, or 5 s, because delivery runs on the gateway's own
                // thread.
                for (int i = 0; i < 50 && probe.Received.Count == 0; i++)
                    Thread.Sleep(100);
                // Single also fails if the message was delivered twice.
                lock (probe.Received)
                    Assert.IsType<UrgentMessage>(Assert.Single(probe.Received));
            }
            finally
            {
                // Stopping in finally ensures the probe and gateway threads do not outlive a
                // failed assertion.
                probe.Stop();
                gateway.Stop();
            }
        }
    }

    public class IPAdapterTests
    {
        [Fact]
        public void ApplyingDhcpDropsTheOldFixedAddressFromTheActiveKey()
        {
            // the constructors open the box's NDIS driver, which is not here: only the adapter name is set
            var adapter = (Braroren.Framework.System.IPAdapter)FormatterServices.GetUninitializedObject(typeof(Braroren.Framework.System.IPAdapter));
            // A new name for each run keeps registry keys from earlier runs out of the check.
            string name = "TESTNIC" + Guid.NewGuid().ToString("N");
            // The private field is set by reflection because no constructor ran.
            typeof(Braroren.Framework.System.IPAdapter).GetField("m_adapterName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(adapter, name);
            Assert.True(adapter.SetFixedIPConfiguration("192.0.2.10", "255.255.255.0", "192.0.2.1"));
            // the copy to the active key is done before the rebind, which needs that driver too
            Assert.Throws<EntryPointNotFoundException>(() => adapter.ApplyChanges(false));
            // Switches to DHCP with no values given; the next ApplyChanges must copy that to the
            // active key.
            Assert.True(adapter.SetDynamicIPConfiguration(null, null));
            Assert.Throws<EntryPointNotFoundException>(() => adapter.ApplyChanges(false));

            using (RegistryKey active = Registry.LocalMachine.OpenSubKey(@"Comm\" + name + @"\Parms\TcpIp"))
            {
                // The active key must show DHCP on, with no leftover fixed address or gateway.
                Assert.Equal(1, active.GetValue("EnableDHCP"));
                Assert.Null(active.GetValue("IPAddress"));
                Assert.Null(active.GetValue("DefaultGateway"));
            }
        }
    }
}
