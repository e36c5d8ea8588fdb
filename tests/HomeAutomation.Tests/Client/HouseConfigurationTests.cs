using System.Linq;
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Xunit;

namespace HomeAutomation.Tests.Client
{
    /// <summary>
    /// The house configuration XML read into 034's model (the types filed under both the Evtarix and
    /// the Domovea names).
    /// </summary>
    public class HouseConfigurationTests
    {
        [Fact]
        public void HouseConfigurationLoadsGroupsSequencesAndTariffs()
        {
            XElement xml = XElement.Parse(
                "<HouseConfiguration ConfigurationVersion=\"12\"><ContainedElements>3</ContainedElements>" +
                "<Tariffs><Tariff Id=\"7\" Name=\"Base\" /></Tariffs>" +
                "<Groups><Group Id=\"2\" Name=\"Living\" ParentId=\"x\"><Devices><DeviceURN>urn:light:1</DeviceURN><DeviceURN>urn:shutter:4</DeviceURN></Devices>" +
                "<Sequences><SequenceID>5</SequenceID></Sequences></Group></Groups>" +
                "<Sequences><Sequence Id=\"5\" Name=\"Night\" /></Sequences></HouseConfiguration>");

            var configuration = new HouseConfiguration();
            configuration.Load(xml);

            Assert.Equal("12", configuration.ConfigurationVersion);
            Assert.Equal(3, configuration.ContainedElements);
            GroupItem living = Assert.Single(configuration.Groups);
            Assert.Equal("Living", living.Name);
            Assert.Equal(0, living.ParentId);
            Assert.Equal(new[] { "urn:light:1", "urn:shutter:4" }, living.DeviceUrns.ToArray());
            Assert.Equal(new[] { 5 }, living.SequenceIds.ToArray());
            Assert.Equal(DeviceType.VirtualDevice, living.DeviceType);
            Assert.Equal("Night", Assert.Single(configuration.Sequences).Name);
            Assert.Equal(7, Assert.Single(configuration.Tariffs).Id);
            Assert.Empty(configuration.Programs);
        }
    }
}
