/*
 * Checks business-layer pieces that need no running server. These include the shipped device
 * configuration XML read into the serializer's static lookups, and a camera's stream URLs built
 * from its template. They also cover a configuration with empty sections, category sorting,
 * activation parameter checks, and the serializer's editing of the sequence and time program
 * sections of serialized XML. Each test builds its own inputs, and the serializer tests start from
 * small XElement sections and read the results through LINQ to XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BOSerialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.DAL.DALActivationParametersAccessor;
using Xunit;

namespace HomeAutomation.Tests.Data
{
    public class DeviceConfigurationTests
    {
        [Fact]
        public void ShippedDeviceConfigurationGivesKnxTypesAndCameraUrls()
        {
            var doc = new XmlDocument();
            // Loaded from the Data folder copied next to the test assembly.
            doc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "DeviceConfiguration.xml"));
            // Fills the serializer's static DeviceTypes and CameraTemplates lookups read by the
            // asserts, and the URL call below names template "2", the Ptz one.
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

        [Fact]
        public void AConfigurationWithoutDeviceParametersSkipsThemWhenInitialized()
        {
            var doc = new XmlDocument();
            // Both sections are present but empty.
            doc.LoadXml("<Configuration><FieldBusAddresses /><DeviceParameters /></Configuration>");

            // There is no assert: the test passes as long as initialization throws nothing on the
            // empty DeviceParameters section with a null second constructor argument.
            new Configuration(new FieldBusAddresses(), null).InitializeXmlConfiguration(doc);
        }

        [Fact]
        public void CategoriesWithoutADisplayOrderSortAsZero()
        {
            // The first category has display order "2", the second passes none.
            var categories = new List<DeviceCategory> { new DeviceCategory("2", "Shutters", "", "Shutter", "2"), new DeviceCategory("1", "Lightings", "", "Lighting") };

            // Sort uses the categories' own comparison; with the missing order taken as zero,
            // Lightings (0) comes before Shutters (2), giving IDs 1 then 2.
            categories.Sort();

            Assert.Equal(new[] { "1", "2" }, categories.Select(c => c.ID));
        }
    }

    public class ActivationParametersTests
    {
        [Fact]
        public void MalformedSerialAndCodeAreRefused()
        {
            var accessor = new DALActivationParametersAccessor();
            // The serial "P123" and code "ABC" checked together give ActivationFailed rather than
            // an exception.
            Assert.Equal(ActivationParametersState.ActivationFailed, accessor.CheckActivationParameters("P123", "ABC"));
            // "X1234" is rejected by the serial check alone.
            Assert.False(accessor.IsSerialNumberValid("X1234"));
        }
    }

    public class SerializedSectionTests
    {
        [Fact]
        public void UpdateRewritesAPublishedSequenceAndRemovesAnUnpublishedOne()
        {
            var serializer = new BOSerializer();
            // A section holding one sequence with Id 5 named "old".
            var section = new XElement("Sequences", new XElement("Sequence", new XAttribute("Id", 5), new XAttribute("Name", "old")));
            var sequence = new SequenceBO { Name = "new", Description = "", Icon = "i" };
            // SetID makes the business object match the serialized element's Id 5.
            sequence.SetID(5);

            // A copy of the section is passed, so any edit leaves section itself holding "old" for
            // the second call.
            XElement edited = serializer.UpdateSerializedSection(ElementTypeFlags.Sequences, new XElement(section), sequence, ChangeActionEvent.Update);
            // The Update replaces the element rather than adding one: exactly one Sequence
            // remains, now named "new".
            Assert.Equal("new", (string)Assert.Single(edited.Elements("Sequence")).Attribute("Name"));

            // A publication scope of -1 makes the same Update remove the sequence instead of
            // rewriting it.
            sequence.PublicationScope = -1;
            XElement removed = serializer.UpdateSerializedSection(ElementTypeFlags.Sequences, section, sequence, ChangeActionEvent.Update);
            Assert.Empty(removed.Elements("Sequence"));
        }

        [Fact]
        public void EditingTheTimeProgramsReplacesTheSerializedOnes()
        {
            var serializer = new BOSerializer();
            // Programs and WeekModels child sections, with one program of Id 1 named "old".
            var section = new XElement("TimePrograms",
                new XElement("Programs", new XElement("Program", new XAttribute("Id", 1), new XAttribute("Name", "old"), new XAttribute("Description", ""), new XAttribute("Icon", "i"))),
                new XElement("WeekModels"));
            var timePrograms = new PortalTimeProgramBO
            {
                Programs = new System.Collections.Generic.List<PortalProgramBO> { new PortalProgramBO { Id = 1, Name = "new", Description = "", Icon = "i" } },
                WeekModels = new System.Collections.Generic.List<PortalWeekModelBO>()
            };

            // The whole PortalTimeProgramBO is the edited object; its programs replace the
            // serialized ones, leaving a single Program named "new".
            XElement edited = serializer.UpdateSerializedSection(ElementTypeFlags.TimePrograms, section, timePrograms, ChangeActionEvent.Update);
            Assert.Equal("new", (string)Assert.Single(edited.Descendants("Program")).Attribute("Name"));
        }

        [Fact]
        public void DeletingOneOfSeveralAddedTimeProgramsRemovesThatOne()
        {
            var serializer = new BOSerializer();
            // Builds a time program holding one program of the given id and name and no week
            // models.
            Func<int, string, PortalTimeProgramBO> timeProgram = (id, name) => new PortalTimeProgramBO
            {
                Programs = new System.Collections.Generic.List<PortalProgramBO> { new PortalProgramBO { Id = id, Name = name, Description = "", Icon = "i" } },
                WeekModels = new System.Collections.Generic.List<PortalWeekModelBO>()
            };
            // Starts empty; each Create returns the section passed to the next call.
            XElement section = new XElement("TimePrograms");
            section = serializer.UpdateSerializedSection(ElementTypeFlags.TimePrograms, section, timeProgram(1, "Heating"), ChangeActionEvent.Create);
            section = serializer.UpdateSerializedSection(ElementTypeFlags.TimePrograms, section, timeProgram(2, "Shutters"), ChangeActionEvent.Create);

            // A Delete naming program 2 must remove only that one, leaving Heating.
            XElement removed = serializer.UpdateSerializedSection(ElementTypeFlags.TimePrograms, section, timeProgram(2, "Shutters"), ChangeActionEvent.Delete);
            Assert.Equal("Heating", (string)Assert.Single(removed.Descendants("Program")).Attribute("Name"));
        }
    }
}
