using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.DataBaseArchive;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALActivationParametersAccessor;
using Braroren.Open.Server.DAL.DALHistory;
using Xunit;

namespace HomeAutomation.Tests.Data
{
    public class ArchiveContentTests
    {
        [Fact]
        public void ContentWithContactsSurvivesTheXmlRoundTrip()
        {
            var installer = new InstallerContact("Elec SA", "i@example.org", "0102", "1 rue A", "FR12", "Paul", "0103");
            var content = new Content("Home", "before works", new DateTime(2020, 5, 1, 10, 30, 0), new DateTime(2020, 4, 30, 8, 0, 0),
                new Version(3, 2), null, installer, new ClientContact { Name = "Marie", Email = "m@example.org" },
                ArchiveContent.ConfigurationData, true, false, "home.bak");

            var read = new Content(content.SaveToXml().ToString());

            Assert.Equal("Home", read.Label);
            Assert.Equal(new DateTime(2020, 5, 1, 10, 30, 0), read.CreationDate);
            Assert.Equal(new Version(3, 2), read.DbVersion);
            Assert.Null(read.ExportServerVersion); // written as an empty element, skipped on read
            Assert.Equal(ArchiveContent.ConfigurationData, read.ArchiveMode);
            Assert.True(read.IsReference);
            Assert.False(read.IsAutomatic);
            Assert.Equal("home.bak", read.FileName);
            Assert.Equal(new[] { "Elec SA", "i@example.org", "0102", "1 rue A", "FR12", "Paul", "0103" },
                new[] { read.Installer.Name, read.Installer.Email, read.Installer.Phone, read.Installer.Address, read.Installer.TVA, read.Installer.Contact, read.Installer.Fax });
            Assert.Equal("Marie", read.Client.Name);
            Assert.Equal("m@example.org", read.Client.Email);
        }
    }

    public class DeviceConfigurationTests
    {
        [Fact]
        public void ShippedDeviceConfigurationGivesKnxTypesAndCameraUrls()
        {
            var doc = new XmlDocument();
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DeviceConfiguration.xml"));
            XmlDeviceSerializer.InitializeDictionaries(doc);

            Assert.Equal("Braroren.Open.Server.Devices.KnxDevices.KnxBinaryOutput", XmlDeviceSerializer.DeviceTypes["KnxBinaryLight"].QualifiedType);
            Assert.Equal(BasicType.Shutter, XmlDeviceSerializer.DeviceTypes["KnxShutter"].BasicType);
            Assert.Equal(CameraModelType.Basic, XmlDeviceSerializer.CameraTemplates["1"].CameraType);
            Assert.Equal(CameraModelType.Ptz, XmlDeviceSerializer.CameraTemplates["2"].CameraType);

            CameraBO camera = XmlCameraReader.GetCameraStreamUrl(new CameraBO(), true, true, "2", "127.0.0.1", 8080, false, null, null, null, null, null, null, null, "video.mjpg");
            Assert.Equal("http://127.0.0.1:8080/image.jpg", camera.StillImageURL);
            Assert.Equal("http://127.0.0.1:8080/video.mjpg", camera.VideoURL);
            Assert.Equal("http://127.0.0.1:8080/ptz?move=left", camera.PanLeftUrl);
            Assert.Equal("http://127.0.0.1:8080/ptz?zoom=in", camera.ZoomInUrl);
        }
    }

    public class DALHistoryTests
    {
        [Fact]
        public void ChangesWithoutTypeShareOneRecordAndIdsFilterTypedChanges()
        {
            var history = new DALHistory();
            TimeSpan mark = history.GetCurrentTimeSpan();
            history.AddObjectModification(ObjectType.None, "a");
            history.AddObjectModification(ObjectType.None, "b");
            history.AddObjectModification(ObjectType.Device, "7");
            history.AddObjectModification(ObjectType.Device, "8");

            List<ObjectModification> all = history.GetLastObjectModifications(mark);
            Assert.Equal(3, all.Count);
            Assert.Equal("b", all.Find(m => m.ObjType == ObjectType.None).Id);

            var byIds = history.GetLastObjectModificationsByIds(mark, new Dictionary<ObjectType, List<string>> { { ObjectType.Device, new List<string> { "8" } } });
            Assert.Equal("8", Assert.Single(byIds).Id);
        }
    }

    public class ActivationParametersTests
    {
        [Fact]
        public void MalformedSerialAndCodeAreRefused()
        {
            var accessor = new DALActivationParametersAccessor();
            Assert.Equal(ActivationParametersState.ActivationFailed, accessor.CheckActivationParameters("P123", "ABC"));
            Assert.False(accessor.IsSerialNumberValid("X1234"));
        }
    }

    public class SerializedSectionTests
    {
        [Fact]
        public void UpdateRewritesAPublishedSequenceAndRemovesAnUnpublishedOne()
        {
            var serializer = new BOSerializer();
            var section = new XElement("Sequences", new XElement("Sequence", new XAttribute("Id", 5), new XAttribute("Name", "old")));
            var sequence = new SequenceBO { Name = "new", Description = "", Icon = "i" };
            sequence.SetID(5);

            XElement edited = serializer.UpdateSerializedSection(ElementTypeFlags.Sequences, new XElement(section), sequence, ChangeActionEvent.Update);
            Assert.Equal("new", (string)Assert.Single(edited.Elements("Sequence")).Attribute("Name"));

            sequence.PublicationScope = -1;
            XElement removed = serializer.UpdateSerializedSection(ElementTypeFlags.Sequences, section, sequence, ChangeActionEvent.Update);
            Assert.Empty(removed.Elements("Sequence"));
        }
    }
}
