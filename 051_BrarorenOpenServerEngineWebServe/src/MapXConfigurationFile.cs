/*
 * Loads a MapX configuration sent as XML text, checks it against an XSD embedded in the assembly,
 * and turns its Group and Device elements into GroupDO and DeviceDO lists. The string constructor
 * runs LoadAndValidate, which keeps the parsed XDocument and records whether schema validation
 * raised anything. ReadDocument must then be called before Devices, Groups or SearchGroupChildren
 * hold anything. InstallationId and VersionNumber are read lazily from the root element's
 * attributes. The static Load and the instance Save persist the document as Data\LastEzt.xml
 * beside the assembly, so the last configuration can be rebuilt later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations;
using log4net;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX
{
    /// <summary>
    /// Class that represent a MapX configuration file sent from Open Studio
    /// </summary>
    internal class MapXConfigurationFile
    {
        #region Constants
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");

        private const string INSTALLATION_ID_ATTRIBUTE = "ContractID";
        private const string VERSION_ATTRIBUTE = "Version";
        /// <summary>
        /// This is the manifest resource name of the schema. If no embedded resource matches it,
        /// the stream is null and LoadAndValidate fails with a MapXException.
        /// </summary>
        private const string XSD_FILE = "Braroren.Open.Server.Engine.WebServerEngine.MapX.MapXConfiguration.xsd";

        /// <summary>
        /// Built once when the type initialises, from the folder of the assembly's first module,
        /// and shared by Load and Save.
        /// </summary>
        private static string m_LastEztPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), @"Data\LastEzt.xml");
        #endregion

        #region Fields
        private string m_InstallationId;
        private Version m_VersionNumber;
        private List<DeviceDO> m_Devices = new List<DeviceDO>();
        private List<GroupDO> m_Groups = new List<GroupDO>();
        private XDocument m_MapXConfiguration;
        /// <summary>
        /// Stays false when the XDocument constructor is used, since that path performs no
        /// validation.
        /// </summary>
        private bool m_IsValid;
        #endregion

        #region Properties
        public string InstallationId
        {
            get
            {
                // The attributes are re-read on every access while the value is still null or
                // empty, so a document without ContractID is read again each time.
                if (String.IsNullOrEmpty(m_InstallationId))
                {
                    ReadAttributes();
                }
                return m_InstallationId;
            }
        }

        public Version VersionNumber
        {
            get
            {
                // Uses the same lazy read; a missing Version attribute leaves this null and
                // triggers another read on the next access.
                if (m_VersionNumber == null)
                {
                    ReadAttributes();
                }
                return m_VersionNumber;
            }
        }

        public List<DeviceDO> Devices
        {
            get { return m_Devices; }
        }

        public List<GroupDO> Groups
        {
            get { return m_Groups; }
        }

        public bool IsValid
        {
            get { return m_IsValid; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Parse and load the Map-X configuration
        /// </summary>
        /// <param name="configurationDefinition">MApX configuration</param>
        public MapXConfigurationFile(string configurationDefinition)
        {
            // LoadAndValidate throws MapXException for unreadable XML, so construction fails in
            // that case rather than returning an object with IsValid false.
            m_IsValid = LoadAndValidate(configurationDefinition);
        }

        /// <summary>
        /// Parse and load Map-X configuration
        /// </summary>
        /// <param name="configurationDefinition">MApX configuration as XDocument</param>
        public MapXConfigurationFile(XDocument configurationDefinition)
        {
            // Takes the document as it is: no schema check runs and IsValid stays false, yet
            // ReadDocument and Save still work on it.
            m_MapXConfiguration = configurationDefinition;
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Returns null when Data\LastEzt.xml is absent or cannot be read or parsed; the error is
        /// logged, not thrown. A file that parses but breaks the schema still yields an object,
        /// with IsValid false.
        /// </summary>
        public static MapXConfigurationFile Load()
        {
            MapXConfigurationFile configuration = null;
            if (File.Exists(m_LastEztPath))
            {
                try
                {
                    // read the last EZT file
                    StreamReader sr = new StreamReader(m_LastEztPath);
                    string ezt = sr.ReadToEnd();
                    sr.Close();

                    configuration = new MapXConfigurationFile(ezt);
                }
                catch (Exception e)
                {
                    logger.Error("Cannot load the former COnfiguration file whereas it exists", e);
                }
            }
            return configuration;
        }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Replaces Data\LastEzt.xml with the current document, even when IsValid is false. With no
        /// document, the existing file is left untouched.
        /// </summary>
        public void Save()
        {
            if (m_MapXConfiguration != null)
            {
                if (File.Exists(m_LastEztPath))
                {
                    File.Delete(m_LastEztPath);
                }
                XDocument mappingXml = m_MapXConfiguration;
                if (mappingXml != null)
                {
                    mappingXml.Save(m_LastEztPath);
                }
            }
        }

        /// <summary>
        /// Validate Map-X Configuration against XSD
        /// </summary>
        /// <param name="mapxConfiguration">definition of Map-X configuration</param>
        /// <returns>true if validation succeeds, false otherwise</returns>
        public bool LoadAndValidate(string mapxConfiguration)
        {
            bool isValid = true;
            try
            {
                //Format XSD object
                XmlSchemaSet xmlSchema = new XmlSchemaSet();
                using (Stream xsdStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(XSD_FILE))
                {
                    xmlSchema.Add(null, XmlReader.Create(xsdStream));
                }

                //Set Settings to define validation
                XmlReaderSettings xmlSettings = new XmlReaderSettings();
                xmlSettings.ValidationType = ValidationType.Schema;
                // Assigning replaces the reader's default flags, so only schema-location
                // processing and warning reporting are enabled here.
                xmlSettings.ValidationFlags = XmlSchemaValidationFlags.ProcessSchemaLocation; ;
                xmlSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                xmlSettings.Schemas = xmlSchema;
                // Because a handler is attached, schema errors and warnings do not throw. Each one
                // just clears isValid, so the method returns false instead.
                xmlSettings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e)
                {
                    isValid = false;
                };

                xmlSettings.CloseInput = true; // Close XmlReader when finished
                xmlSettings.IgnoreComments = true; // Remove comments from xml
                xmlSettings.IgnoreWhitespace = true; // remove unecessarywhitespace

                //get Document from file using validation
                StringReader sr = new StringReader(mapxConfiguration);
                XmlReader xmlReader = XmlReader.Create(sr, xmlSettings);
                // The document is kept even when validation reported problems; only the return
                // value and IsValid show it. Text that is not well-formed XML still throws and
                // goes to the catch.
                m_MapXConfiguration = XDocument.Load(xmlReader);
            }
            catch (Exception e)
            {
                isValid = false;
                logger.Error("An error occured while trying to load and validate the Map-X configuration", e);
                // The original exception is logged but not passed on, so callers only see
                // BadXMLFormat.
                throw new MapXException(MapXErrorCode.BadXMLFormat, "An error occured while trying to load and validate the Map-X configuration");
            }
            return isValid;
        }

        /// <summary>
        /// Read Installation Id and Version Number from the Map-X configuration
        /// </summary>
        private void ReadAttributes()
        {
            if (m_MapXConfiguration != null && m_MapXConfiguration.FirstNode != null)
            {
                try
                {
                    // The cast assumes the first node is the root element. If a comment or
                    // processing instruction comes first, as can happen with a document given to
                    // the XDocument constructor, the cast throws and becomes a MapXException.
                    XElement rootNode = (XElement)m_MapXConfiguration.FirstNode;
                    XAttribute installationIdAttribute = rootNode.Attribute(INSTALLATION_ID_ATTRIBUTE);
                    if (installationIdAttribute != null)
                    {
                        m_InstallationId = installationIdAttribute.Value;
                    }
                    XAttribute versionAttribute = rootNode.Attribute(VERSION_ATTRIBUTE);
                    if (versionAttribute != null)
                    {
                        m_VersionNumber = new Version(versionAttribute.Value);
                    }
                }
                catch (Exception e)
                {
                    logger.Error("An error occured while trying to read MapX installation code and version number", e);
                    throw new MapXException(MapXErrorCode.BadXMLFormat,
                        "An error occured while trying to read MapX installation code and version number");
                }
            }
        }

        /// <summary>
        /// Read the document and populate the device and group DOs
        /// </summary>
        public void ReadDocument()
        {
            try
            {
                if (m_MapXConfiguration != null)
                {
                    //Reset the list of groups and devices
                    m_Groups.Clear();

                    //Store the list of group nodes
                    List<XElement> xGroupElements = m_MapXConfiguration.Descendants(GroupDO.NODE_NAME).ToList<XElement>();
                    xGroupElements.ForEach(delegate(XElement group)
                    {
                        m_Groups.Add(new GroupDO(group));
                    });

                    m_Devices.Clear();
                    //Store the list of device nodes
                    List<XElement> xDevices = m_MapXConfiguration.Descendants(DeviceDO.NODE_NAME).ToList<XElement>();
                    xDevices.ForEach(delegate(XElement device)
                    {
                        //Only add the device if the deserialization is successful
                        DeviceDO deviceDO = new DeviceDO(device);
                        // Devices whose BasicType did not parse are dropped without raising any
                        // error.
                        if (!deviceDO.UnknownDevice)
                        {
                            m_Devices.Add(deviceDO);
                        }
                    });
                }
            }
            catch (Exception e)
            {
                logger.Error("An error occured while trying to read MapX devices and groups", e);
                // Everything is wrapped in a new generic BadXMLFormat error, including the
                // MapXException that GroupDO throws for a bad DeviceID.
                throw new MapXException(MapXErrorCode.BadXMLFormat, "An error occured while trying to read MapX devices and groups");
            }
        }

        /// <summary>
        /// Look for child of the parentId within the list
        /// </summary>
        /// <param name="parentId">ID for the parent</param>
        /// <returns>List of children for given parent</returns>
        public List<GroupDO> SearchGroupChildren(int parentId)
        {
            // Returns a new list of direct children only. For groups with ParentId 0, 5 and 5, a
            // search for 5 returns the last two, and an id with no children gives an empty list.
            // The list is empty until ReadDocument has run.
            return m_Groups.FindAll(delegate(GroupDO group)
            {
                return group.ParentId == parentId;
            });
        }
        #endregion
    }
}
