/*
 * Keeps an installation id and two integer-to-integer maps keyed by MapX id, one for groups and
 * one for devices. It stores them in Data\MapXMapping.xml beside the assembly. ToXml turns an
 * instance into a Mapping element with Groups and Devices children, and the static Save writes
 * that XML. Load parses it back into an instance, GetFile returns the raw bytes and Delete removes
 * the file. Load deletes a file it cannot parse and returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations;
using log4net;
using System.Reflection;
using System.Linq;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX
{
    internal class MappingFile
    {
        #region Constants

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine.MapX");

        private const string ROOT_NODE = "Mapping";
        private const string INSTALLATION_ID = "installationId";
        private const string GROUPS_NODE = "Groups";
        private const string GROUP_NODE = "Group";
        private const string DEVICES_NODE = "Devices";
        private const string DEVICE_NODE = "Device";
        private const string MAPX_ID = "mapx";
        /// <summary>
        /// Computed once from the folder of the assembly's first module and shared by every static
        /// method here.
        /// </summary>
        private static string m_MappingFilePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), @"Data\MapXMapping.xml");
        private static XDeclaration XML_DECLARATION = new XDeclaration("1.0", "utf-8", "yes");
        #endregion

        #region Fields
        private string m_InstallationId;
        /// <summary>
        /// Keys are MapX ids, written as the mapx attribute; values are written as the element
        /// text.
        /// </summary>
        private Dictionary<int, int> m_GroupsMapping;
        private Dictionary<int, int> m_DevicesMapping;
        #endregion

        #region Properties
        public string InstallationId
        {
            get { return m_InstallationId; }
        }

        public Dictionary<int, int> GroupsMapping
        {
            get { return m_GroupsMapping; }
        }

        public Dictionary<int, int> DevicesMapping
        {
            get { return m_DevicesMapping; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The empty installation id makes ToXml return null, so saving such an instance writes no
        /// file.
        /// </summary>
        public MappingFile()
            : this(String.Empty)
        { }

        public MappingFile(string installationId)
            : this(installationId, new Dictionary<int, int>(), new Dictionary<int, int>())
        { }

        /// <summary>
        /// The dictionaries are stored by reference, so the properties expose the caller's own
        /// instances.
        /// </summary>
        public MappingFile(string installationId, Dictionary<int, int> groupIds,
            Dictionary<int, int> deviceIds)
        {
            m_InstallationId = installationId;
            m_GroupsMapping = groupIds;
            m_DevicesMapping = deviceIds;
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Throws NoMappingFile when the file is absent. Throws UnknownError, carrying only the
        /// message, when opening or reading fails.
        /// </summary>
        public static byte[] GetFile()
        {
            byte[] file = null;
            if (File.Exists(m_MappingFilePath))
            {
                try
                {
                    using (Stream stream = File.OpenRead(m_MappingFilePath))
                    {
                        file = new byte[stream.Length];
                        stream.Read(file, 0, (int)stream.Length);
                    }
                }
                catch (Exception e)
                {
                    throw new MapXException(MapXErrorCode.UnknownError, e.Message);
                }
            }
            else
            {
                throw new MapXException(MapXErrorCode.NoMappingFile, "There is no mapping file on the file system");
            }
            return file;
        }
        #endregion

        #region Instance Methods
        public XDocument ToXml()
        {
            XDocument mappingXml = null;
            // Without an installation id there is no document at all, and Save relies on that null
            // to skip writing.
            if (!String.IsNullOrEmpty(m_InstallationId))
            {
                mappingXml = new XDocument(XML_DECLARATION);
                XElement rootNode = new XElement(ROOT_NODE, new XAttribute(INSTALLATION_ID, m_InstallationId));
                // For id "A", groups {3: 10} and no devices, the result is a Mapping root with
                // installationId="A", a Groups element holding one Group with mapx="3" and text
                // 10, and an empty Devices element.
                rootNode.Add(GetMappingNode(GROUPS_NODE, GROUP_NODE, m_GroupsMapping));
                rootNode.Add(GetMappingNode(DEVICES_NODE, DEVICE_NODE, m_DevicesMapping));
                mappingXml.Add(rootNode);
            }
            return mappingXml;
        }

        private XElement GetMappingNode(string rootNode, string node, Dictionary<int, int> mapping)
        {
            XElement mappingNode = new XElement(rootNode);
            XElement mappingElement;
            foreach (KeyValuePair<int, int> element in mapping)
            {
                // The key becomes the mapx attribute and the value becomes the element text, which
                // GetMappingIds reverses.
                mappingElement = new XElement(node, new XAttribute(MAPX_ID, element.Key));
                mappingElement.Value = element.Value.ToString();
                mappingNode.Add(mappingElement);
            }
            return mappingNode;
        }
        #endregion

        #region Static Methods
        public static MappingFile Load()
        {
            MappingFile mapping = null;
            if (File.Exists(m_MappingFilePath))
            {
                try
                {
                    XElement mappingXml = XElement.Load(m_MappingFilePath);
                    XAttribute installationAttribute = mappingXml.Attribute(INSTALLATION_ID);
                    // A file whose root lacks a non-empty installationId yields null but is left
                    // on disk.
                    if (installationAttribute != null && !String.IsNullOrEmpty(installationAttribute.Value))
                    {
                        string installationId = installationAttribute.Value;
                        mapping = new MappingFile(installationId, GetMappingIds(mappingXml, GROUP_NODE),
                            GetMappingIds(mappingXml, DEVICE_NODE));
                    }
                }
                catch (Exception e)
                {
                    // Reached on malformed XML, on a non-integer id, or on a mapx value repeated
                    // under the same node name, since Dictionary.Add rejects duplicate keys. The
                    // file is removed and null is returned.
                    logger.Error("An error occured while trying to read mapping file, the file will be deleted", e);
                    //If there was an error reading the file, delete it so it does not break   
                    Delete();
                }
            }
            return mapping;
        }

        private static Dictionary<int, int> GetMappingIds(XElement mappingXml, string nodeName)
        {
            Dictionary<int, int> mapping = new Dictionary<int, int>();
            if (mappingXml != null && !String.IsNullOrEmpty(nodeName))
            {
                // Descendants matches the element name at any depth. Group and Device are distinct
                // names, so the two lists written by ToXml are read back separately.
                List<XElement> devices = mappingXml.Descendants(nodeName).ToList<XElement>();
                if (devices != null)
                {
                    devices.ForEach(delegate(XElement device)
                    {
                        XAttribute mapxIdAttribute = device.Attribute(MAPX_ID);
                        // Elements without a mapx attribute are skipped. A mapx value or element
                        // text that is not an integer throws up to Load.
                        if (mapxIdAttribute != null && !String.IsNullOrEmpty(mapxIdAttribute.Value))
                        {
                            mapping.Add(int.Parse(mapxIdAttribute.Value), int.Parse(device.Value));
                        }
                    });
                }
            }
            return mapping;
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// The old file is deleted before writing, so an instance with an empty installation id
        /// leaves no mapping file at all. A null argument changes nothing.
        /// </summary>
        public static void Save(MappingFile mapping)
        {
            if (mapping != null)
            {
                if (File.Exists(m_MappingFilePath))
                {
                    File.Delete(m_MappingFilePath);
                }
                XDocument mappingXml = mapping.ToXml();
                if (mappingXml != null)
                {
                    mappingXml.Save(m_MappingFilePath);
                }
            }
        }

        /// <summary>
        /// Errors while deleting are logged and swallowed, so Load can call this from its own catch
        /// without throwing again.
        /// </summary>
        public static void Delete()
        {
            if (File.Exists(m_MappingFilePath))
            {
                try
                {
                    File.Delete(m_MappingFilePath);
                }
                catch (Exception e)
                {
                    logger.Error("Failed to delete Map-X mapping file", e);
                }
            }
        }
        #endregion
    }
}
