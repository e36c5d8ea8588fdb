/*
 * Serializes the data layer's portal content into one XML document string rooted at PortalData,
 * with optional Settings, Devices, Cameras, Sequences, HouseStatusValues and Groups sections.
 * Extract is the single entry point: it creates the XmlWriter kept in m_writer, decides from the
 * constructor's path string which sections to write, and calls one private method per section.
 * Each section method reads its objects from DALAccessor with PublicationScope.ExD and writes
 * elements straight into the open writer. Those methods rely on that shared writer and on the
 * enclosing element already being open, so they only work when called from Extract. Device
 * parameters pass through two lists that decide which ones become attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Braroren.Open.Server.DAL.DALAccessor;
using System.Xml;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALInterfaces;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;
using Braroren.Open.Common.BusinessLayer.XmlDeviceBuilder;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Braroren.Open.Server.Portal.Publisher
{
    /// <summary>
    /// Each instance holds one path string; every call to Extract creates a new writer and produces
    /// a complete document.
    /// </summary>
    public class XMLExtractor
    {   
        /// <summary>
        /// Created in Extract and shared by every section method; it is null until Extract runs and
        /// is closed at the end of each Extract call.
        /// </summary>
        private XmlWriter m_writer;
        /// <summary>
        /// Used in this class only to log devices that fall back to default parameters.
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Server.Portal.Publisher");
        /// <summary>
        /// Pipe-separated list of section paths such as //Devices|//Groups; a null or empty string,
        /// or one not starting with a known path, means every section is published.
        /// </summary>
        string m_xPathContent;
        
        /// <summary>
        /// Allowlist of device parameter ids that ExtractDevices copies onto the Device element as
        /// attributes named after the id; ids absent from this list are not published, and
        /// GroupAggregationExclusion has its own rule there.
        /// </summary>
        List<String> m_SpecialParameters = new List<string>()
        {
            "TemperatureUnit",
            "SpeedUnit",
            "CustomLabelON",
            "CustomLabelOFF",
            "CustomButtonLabelON",
            "CustomButtonLabelOFF",
            "CustomLabelBeginPriority", //priority bloc
            "CustomLabelEndPriority", 
            "GroupAggregationExclusion", 
            "NAMEZ1", 
            "NAMEZ2",
            "NAMEZ3",
            "NAMEZ4",
            "NAMEZ5",
            "NAMEZ6",
            "NAMEZ7",
            "NAMEZ8",
            "NAMEZ9",
            "NAMEG1",
            "NAMEG2",
            "NAMEG3",
            "NAMEG4",
            "PositionEnabled", //position dev
            "PositionInclinationMode",
            "AllowLearning",
            "ReadWriteMode",
            "DataFormat",
            "Unit", 
            "RoundMode",//position sensor done
            "RGBPreset1",
            "RGBPreset2",
            "RGBPreset3",
            "RGBPreset4",
            "RGBPreset5",
            "RGBPreset6",
            "ThermostatType",
            "SetPointMode",
            "EncodingHVACMode",
            "StateIndication",
            "ShutterStateMode",
            "MaximumSpeed",
            "ElectricMeterDisplay",
            "MaximumDevisePerDayValue",
            "MaximumPowerValue",
            "VolumeMeterDisplay",
            "MaximumFlowValue",
            "BoostTimerLabelStart",
            "TimerActivation",
            "CustomLabelStart",
            "AlertThresholdLeakage", 
            "NumberOfFronts",
            "FrontName1",
            "FrontName2",
            "FrontName3",
            "FrontName4",
            "UseSunTracking", //Meteo
            "UseWeatherComfort",
            "UseWindAlarm",
            "UseFrostAlarm",
            "SetPointTemperatureType" // Thermo
        };

        /// <summary>
        /// Parameter values that stop a listed parameter from being published: when a value equals
        /// one of these strings, ExtractDevices writes no attribute for it, so CustomLabelON with
        /// the value BOCustomLabelON is left out.
        /// </summary>
        List<String> m_SpecialParametersDefaultValues = new List<string>()
        {
            "BOCustomLabelON",
            "BOCustomLabelOFF",
            "BICustomLabelOn",
            "BICustomLabelOff",
            "ASCustomLabelOn",
            "ASCustomLabelOff",
            "PCustomLabelBeginPriority", 
            "PCustomLabelEndPriority",
            "PBCustomButtonLabelON",
            "PBCustomButtonLabelOFF",
            "DMCustomButtonLabelON",
            "DMCustomButtonLabelOFF",
            "PuBCustomButtonLabelON",
            "CLFrontName1",
            "CLFrontName2",
            "CLFrontName3",
            "CLFrontName4"
        };

        /// <summary>
        /// Only stores the path string; no data access or writing happens until Extract.
        /// </summary>
        public XMLExtractor(string xPathContent)
        {
            m_xPathContent = xPathContent;
        }

        /// <summary>
        /// Builds the whole document in memory and returns it as text.
        /// </summary>
        public string Extract()
        {
            StringBuilder outStringBuilder = new StringBuilder();
            // Tab-indented output for a full document; character checking makes the writer throw
            // on characters XML cannot hold instead of emitting them.
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                CheckCharacters = true,
                ConformanceLevel = ConformanceLevel.Document,
                Encoding = Encoding.Unicode,
                Indent = true,
                IndentChars = "\t"
            };
            m_writer = XmlWriter.Create(outStringBuilder, settings);

            // Stays null unless the path string passes the regex, and null is read below as
            // publish everything.
            List<string> thingsToPublish = null;

            //We search for paths
            if (!string.IsNullOrEmpty(m_xPathContent) && Regex.IsMatch(m_xPathContent,@"^[ \t]*(?://Settings|//Devices|//Cameras|//Sequences|//HouseStatusValues|//Groups)[ \t]*(?:\|[ \t]*(?://Settings|//Devices|//Cameras|//Sequences|//HouseStatusValues|//Groups)[ \t]*)*"))
            {
                // Reached only when the path string starts with one or more of the six known paths
                // joined by '|', with spaces or tabs allowed around each; the pattern is anchored
                // only at the start, so a matching prefix is enough and every piece of the split
                // is kept. For " //Devices | //Groups" the split gives " //Devices " and "
                // //Groups".
                thingsToPublish = new List<string>(m_xPathContent.Split('|'));
                for (int i = 0; i < thingsToPublish.Count; i++)
                {
                    // Trimming is needed because the section checks below use exact string
                    // equality through Contains, turning " //Devices " into "//Devices".
                    thingsToPublish[i] = thingsToPublish[i].Trim(new char[] { ' ', '\t', '|' });
                }
                // The predicate matches an entry whenever its first and last positions in the list
                // differ, that is whenever the same trimmed path appears more than once.
                thingsToPublish.RemoveAll(item => thingsToPublish.IndexOf(item) != thingsToPublish.LastIndexOf(item));
            } 

            // The root stays open through all section writes, so every section lands as a child of
            // PortalData.
            m_writer.WriteStartDocument();
            m_writer.WriteStartElement("PortalData");

            // Declares the xsi prefix so the next attribute can name a schema file built from
            // "publication", the executing assembly's version text and ".xsd".
            m_writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
            m_writer.WriteAttributeString("xsi", "noNamespaceSchemaLocation", null, "publication" + Assembly.GetExecutingAssembly().GetName().Version + ".xsd");

            // All section reads happen between BeginBRIEP and EndBRIEP on the data layer, in that
            // order.
            DALAccessor.Instance.DataLayer.BeginBRIEP();

            // Settings gets no wrapper here because ExtractSettings writes its own element, and
            // writes nothing when the data layer returns no server.
            if (thingsToPublish == null || thingsToPublish.Contains("//Settings"))
            {
                ExtractSettings();
            }
            if (thingsToPublish == null || thingsToPublish.Contains("//Devices"))
            {
                // Each remaining section is wrapped here, so its element is written even when the
                // data layer returns no items, giving an empty element such as <Devices />.
                m_writer.WriteStartElement("Devices");
                ExtractDevices();
                m_writer.WriteEndElement();
            }
            if (thingsToPublish == null || thingsToPublish.Contains("//Cameras"))
            {
                m_writer.WriteStartElement("Cameras");
                ExtractCameras();
                m_writer.WriteEndElement();
            }
            if (thingsToPublish == null || thingsToPublish.Contains("//Sequences"))
            {
                m_writer.WriteStartElement("Sequences");
                ExtractSequences();
                m_writer.WriteEndElement();
            }
            if (thingsToPublish == null || thingsToPublish.Contains("//HouseStatusValues"))
            {
                m_writer.WriteStartElement("HouseStatusValues");
                ExtractHouseStatusValues();
                m_writer.WriteEndElement();
            }
            if (thingsToPublish == null || thingsToPublish.Contains("//Groups"))
            {
                m_writer.WriteStartElement("Groups");
                ExtractGroups();
                m_writer.WriteEndElement();
            }

            DALAccessor.Instance.DataLayer.EndBRIEP();

            m_writer.WriteEndElement();
            m_writer.WriteEndDocument();
            // Closing flushes the writer into the StringBuilder; reading the builder earlier could
            // return incomplete text.
            m_writer.Close();
            return outStringBuilder.ToString();              
        }

        /// <summary>
        /// Writes one Device element per portal device; base attributes come first, then parameter
        /// attributes chosen from the device's metadata XML.
        /// </summary>
        private void ExtractDevices()
        {
            List<PortalDeviceBO> devices = DALAccessor.Instance.DataLayer.GetPortalDevices(PublicationScope.ExD);

            devices.ForEach(delegate(PortalDeviceBO device)
            {
                m_writer.WriteStartElement("Device");
                m_writer.WriteAttributeString("URN", device.Urn);
                m_writer.WriteAttributeString("Name", device.Name);
                m_writer.WriteAttributeString("Description", device.Description);
                m_writer.WriteAttributeString("Icon", device.IconId);
                m_writer.WriteAttributeString("Type", device.BasicType);

                // MetadataConfiguration must hold well-formed XML; XDocument.Parse throws
                // otherwise and the exception propagates out of Extract.
                XDocument metadatas = XDocument.Parse(device.MetadataConfiguration);
                // Parameters are taken from any depth under any DeviceParameters element; MoveNext
                // on a fresh enumerator only tests whether at least one exists.
                IEnumerable<XElement> deviceParameters = metadatas.Descendants("DeviceParameters").Descendants("Parameter");
                if (!deviceParameters.GetEnumerator().MoveNext())
                {
                    logger.Info("device " + device.Name + " (" + device.Urn + ") had no parameter. The default parameters has been published");

                    // Fallback builds Parameter elements shaped like stored metadata, an id
                    // attribute and a Value child, from the first registered device type whose
                    // BasicType name equals the device's Type string; if no type matches, the list
                    // stays empty and only the base attributes are published.
                    List<XElement> parameters = new List<XElement>();
                    foreach (var item in XmlDeviceSerializer.DeviceTypes.Values)
                    {
                        if (EnumTools.GetName(item.BasicType) == device.BasicType)
                        {
                            foreach (Parameter param in item.Config.DeviceParameters.Parameters)
                            {
                                string paramId = param.ID;
                                string defaulParameterValue = param.DefaultValue;
                                XElement xparam = new XElement("Parameter");
                                xparam.Add(new XAttribute("id", paramId));
                                xparam.Add(new XElement("Value", defaulParameterValue));
                                parameters.Add(xparam);
                            }
                            // Stops at the first matching type so parameters from a second
                            // matching type are not added.
                            break;
                        }
                    }

                    deviceParameters = parameters;
                }

                foreach (XElement parameter in deviceParameters)
                {
                    // Three gates: the parameter has an id, the id is in m_SpecialParameters, and
                    // its text is not empty; XElement.Value joins all descendant text, which for
                    // the defaults built above is the Value child's text.
                    if (parameter.Attribute("id") != null && m_SpecialParameters.Contains(parameter.Attribute("id").Value) && !string.IsNullOrEmpty(parameter.Value))
                    {
                        // Ordinary listed ids are published unless their value is one of the
                        // default-value strings; GroupAggregationExclusion is published only when
                        // its value equals true in any letter case, so "True" and "TRUE" pass and
                        // "false" does not.
                        if (!parameter.Attribute("id").Value.Equals("GroupAggregationExclusion"))
                        {
                            if (!m_SpecialParametersDefaultValues.Contains(parameter.Value))
                                m_writer.WriteAttributeString(parameter.Attribute("id").Value, parameter.Value);
                        }
                        else if (parameter.Value.ToLower().Equals(Boolean.TrueString.ToLower())) //GroupAggregationExclusion if true only
                            m_writer.WriteAttributeString(parameter.Attribute("id").Value, parameter.Value);
                    }
                }

                // Closes Device after its attributes; no child elements are written for a device.
                m_writer.WriteEndElement();
            });
        }

        /// <summary>
        /// Writes one Camera element per portal camera, each field as an attribute converted with
        /// ToString, including the Login and Password values.
        /// </summary>
        private void ExtractCameras()
        {
            List<PortalCameraBO> cameras = DALAccessor.Instance.DataLayer.GetPortalCameras(PublicationScope.ExD);

            cameras.ForEach(delegate(PortalCameraBO camera)
            {
                m_writer.WriteStartElement("Camera");
                m_writer.WriteAttributeString("URN", camera.Urn);
                m_writer.WriteAttributeString("Name", camera.Name);
                m_writer.WriteAttributeString("Description", camera.Description);
                m_writer.WriteAttributeString("Icon", camera.IconId);
                m_writer.WriteAttributeString("Type", camera.BasicType);
                m_writer.WriteAttributeString("isZoomEnabled", camera.IsZoomEnabled.ToString());
                m_writer.WriteAttributeString("isPanEnabled", camera.IsPanEnabled.ToString());
                m_writer.WriteAttributeString("isTiltEnabled", camera.IsTiltEnabled.ToString());
                m_writer.WriteAttributeString("Authenticate", camera.Authenticate.ToString());
                m_writer.WriteAttributeString("Login", camera.Login.ToString());
                m_writer.WriteAttributeString("Password", camera.Password.ToString());
                m_writer.WriteAttributeString("DistantAccessActivated", camera.DistantAccessActivated.ToString());
                m_writer.WriteAttributeString("DistantStillImageUrl", camera.DistantStillImageUrl.ToString());
                m_writer.WriteAttributeString("DistantStreamUrl", camera.DistantStreamUrl.ToString());
                m_writer.WriteEndElement();
            });
        }

        /// <summary>
        /// Writes one Sequence element per portal sequence; Id goes through WriteValue, so the
        /// writer formats it as typed XML text instead of it being preformatted as a string.
        /// </summary>
        private void ExtractSequences()
        {
            List<PortalSequenceBO> sequences = DALAccessor.Instance.DataLayer.GetPortalSequences(PublicationScope.ExD);

            sequences.ForEach(delegate(PortalSequenceBO sequence)
            {
                m_writer.WriteStartElement("Sequence");
                m_writer.WriteStartAttribute("Id");
                m_writer.WriteValue(sequence.Id);
                m_writer.WriteEndAttribute();
                m_writer.WriteAttributeString("Name", sequence.Name);
                m_writer.WriteAttributeString("Description", sequence.Description);
                m_writer.WriteAttributeString("Icon", sequence.IconId);
                m_writer.WriteEndElement();
            });
        }

        /// <summary>
        /// Same pattern as sequences, but every attribute of a HouseStatusValue, including the
        /// texts and Icon, is written through WriteStartAttribute, WriteValue and
        /// WriteEndAttribute.
        /// </summary>
        private void ExtractHouseStatusValues()
        {
            List<PortalHouseStatusInstanceBO> houseStatusInstances = DALAccessor.Instance.DataLayer.GetPortalHouseStatusInstances(PublicationScope.ExD);

            houseStatusInstances.ForEach(delegate(PortalHouseStatusInstanceBO houseStatusValue)
            {
                m_writer.WriteStartElement("HouseStatusValue");
                m_writer.WriteStartAttribute("Id");
                m_writer.WriteValue(houseStatusValue.Id);
                m_writer.WriteEndAttribute();
                m_writer.WriteStartAttribute("Name");
                m_writer.WriteValue(houseStatusValue.Name);
                m_writer.WriteEndAttribute();
                m_writer.WriteStartAttribute("Description");
                m_writer.WriteValue(houseStatusValue.Description);
                m_writer.WriteEndAttribute();
                m_writer.WriteStartAttribute("Icon");
                m_writer.WriteValue(houseStatusValue.Icon);
                m_writer.WriteEndAttribute();
                m_writer.WriteEndElement();
            });
        }

        /// <summary>
        /// Writes one Group element per portal group with its attributes, including ParentId,
        /// followed by three child lists of member keys.
        /// </summary>
        private void ExtractGroups()
        {
            List<PortalGroupBO> groups = DALAccessor.Instance.DataLayer.GetPortalGroups(PublicationScope.ExD);

            groups.ForEach(delegate(PortalGroupBO group)
            {
                m_writer.WriteStartElement("Group");
                m_writer.WriteStartAttribute("Id");
                m_writer.WriteValue(group.Id);
                m_writer.WriteEndAttribute();
                m_writer.WriteAttributeString("Name", group.Name);
                m_writer.WriteAttributeString("Description", group.Description);
                m_writer.WriteAttributeString("Icon", group.IconId);
                m_writer.WriteStartAttribute("ParentId");
                m_writer.WriteValue(group.ParentId);
                m_writer.WriteEndAttribute();
                // device keys
                m_writer.WriteStartElement("DeviceKeys");
                // The key lists follow the attributes because an XmlWriter accepts attributes only
                // before an element's content; DeviceKeys, CameraKeys and SequenceKeys are each
                // written even when their list is empty.
                group.DeviceKeys.ForEach(delegate(String urn)
                {
                    m_writer.WriteElementString("URN", urn);
                });
                m_writer.WriteEndElement();
                // camera keys
                m_writer.WriteStartElement("CameraKeys");
                group.CameraKeys.ForEach(delegate(String urn)
                {
                    m_writer.WriteElementString("URN", urn);
                });
                m_writer.WriteEndElement();
                // sequence keys
                m_writer.WriteStartElement("SequenceKeys");
                // Sequence keys are integers, written as Id elements through WriteValue, matching
                // the Id attribute of Sequence elements.
                group.SequenceKeys.ForEach(delegate(int id)
                {
                    m_writer.WriteStartElement("Id");
                    m_writer.WriteValue(id);
                    m_writer.WriteEndElement();
                });
                // The first call closes SequenceKeys and the second closes Group; swapping or
                // dropping one breaks the nesting.
                m_writer.WriteEndElement();
                m_writer.WriteEndElement();
            });
        }

        /// <summary>
        /// Writes a single Settings element with CurrencySymbol and ServerUrn from the server
        /// record, or nothing when the data layer returns null, so Settings can be absent even when
        /// requested.
        /// </summary>
        private void ExtractSettings()
        {
            ServerBOV2 ExDServer = DALAccessor.Instance.DataLayer.GetExDServer();
            if (ExDServer != null)
            {
                m_writer.WriteStartElement("Settings");
                m_writer.WriteStartAttribute("CurrencySymbol");
                m_writer.WriteValue(ExDServer.CurrencySymbol);
                m_writer.WriteEndAttribute();
                m_writer.WriteAttributeString("ServerUrn", ExDServer.Urn);
                m_writer.WriteEndElement();
            }
        }
    }
}
