/*
 * Assembles one HouseConfiguration XML string from a configuration version, a per-type version map
 * and per-type XML fragments. The result holds a ContainedElements summary, a Versions list, and
 * the fragments as direct children.
 */
#region using
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer;
using Braroren.Open.Common.Enumerations;

#endregion

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.XmlSerializer
{
    public class HouseConfigurationXmlSerializer : IHouseConfigurationSerializer
    {
        #region attributes
        private const string XML_ROOT_NODE = "HouseConfiguration";
        private const string XML_HOUSECONFIGURATION_VERSION_ATTRIBUTES = "ConfigurationVersion";
        private const string XML_HOUSECONFIGURATION_ELEMENTS_NODE = "ContainedElements";
        private const string XML_HOUSECONFIGURATION_VERSIONS_NODE = "Versions";
        private const string XML_HOUSECONFIGURATION_VERSION_NODE = "Version";
        private const string XML_HOUSECONFIGURATION_VERSION_ATTRIBUTE = "ElementType";
        #endregion

        public string Serialize(string houseConfigurationVersion, Dictionary<ElementTypeFlags, string> versions, Dictionary<ElementTypeFlags, XElement> elementToSerialize)
        {
            var houseConfiguration = new XElement(XML_ROOT_NODE);
            // If either dictionary is null, only an empty HouseConfiguration root is returned.
            if(versions != null && elementToSerialize != null)
            {
                var houseConfigurationVersionAttr = new XAttribute(XML_HOUSECONFIGURATION_VERSION_ATTRIBUTES, houseConfigurationVersion);
                // Adds the integer values of the version keys. When each key is a distinct
                // single-bit flag, the sum equals their bitwise combination; for example, keys
                // valued 1 and 4 give 5.
                var containedElements = new List<ElementTypeFlags>(versions.Keys).ConvertAll<int>(elmt => (int)elmt).Sum();
                var containedElementsAttr = new XElement(XML_HOUSECONFIGURATION_ELEMENTS_NODE, containedElements);
                var versionElements = new XElement(XML_HOUSECONFIGURATION_VERSIONS_NODE);

                foreach(ElementTypeFlags elm in versions.Keys)
                {
                    var version = new XElement(XML_HOUSECONFIGURATION_VERSION_NODE, versions[elm]);
                    // The ElementType attribute holds the enum value's text form, and the element
                    // text holds that type's version string.
                    var versionElmtAttr = new XAttribute(XML_HOUSECONFIGURATION_VERSION_ATTRIBUTE, elm);
                    version.Add(versionElmtAttr);
                    versionElements.Add(version);
                }
                
                // The fragments are appended in the dictionary's enumeration order, after
                // ContainedElements and Versions.
                houseConfiguration.Add(
                    houseConfigurationVersionAttr,
                    containedElementsAttr,
                    versionElements,
                    elementToSerialize.Values);
            }

            return houseConfiguration.ToString();
        }
    }
}
