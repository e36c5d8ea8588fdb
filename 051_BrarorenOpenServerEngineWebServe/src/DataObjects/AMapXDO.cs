using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects
{
    /// <summary>
    /// Represents the XML scripting DataObject description.
    /// </summary>
    internal abstract class AMapXDO
    {
        #region Fields

        private const string KEY_ATTRIBUTE = "Name";

        private const string VALUE_ATTRIBUTE = "Value";
        #endregion
        #region Contructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AMapXDO"/> class.
        /// </summary>
        protected AMapXDO()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AMapXDO"/> class.
        /// </summary>
        /// <param name="doDefinition">The about element of the script description.</param>
        protected AMapXDO(XElement doDefinition)
        {
            // Calls the abstract initializer from the base constructor, which runs before the
            // derived class's field initializers and constructor body.
            IntializeDO(doDefinition);
        }

        #endregion

        #region DO Initialization
        protected abstract void IntializeDO(XElement doDefinition);
        #endregion

        /// <summary>
        /// Gets the description of a XMLScripting action element.
        /// It returns null if it is missing in the XMLScripting description element.
        /// This method should be called from inherited class as an helper.
        /// </summary>
        /// <param name="element">Element to get attribute from.</param>
        /// <param name="name">Name of the attribute to search.</param>
        /// <returns>The name description in the element.</returns>
        protected string GetAttribute(XElement element, string name)
        {
            string value = null;
            // Returns null when the element, the name or the attribute is missing, so callers can
            // tell a missing attribute from an empty one.
            if (element != null && !string.IsNullOrEmpty(name))
            {
                XAttribute attribute = element.Attribute(name);

                // If found, get it
                if (attribute != null)
                {
                    value = attribute.Value;
                }
            }
            return value;
        }

        protected int GetIntAttribute(XElement element, string name)
        {
            // A missing or empty attribute gives -1. Text that is not an integer throws
            // BadXMLFormat naming the attribute.
            int value = -1;
            string svalue = GetAttribute(element, name);
            if (!string.IsNullOrEmpty(svalue))
            {
                try
                {
                    value = int.Parse(svalue);
                }
                catch (Exception)
                {
                    throw new MapXException(MapXErrorCode.BadXMLFormat, "An error occured while trying to get attribute: " + name);
                }
            }
            return value;
        }

        /// <summary>
        /// Gets the key values.
        /// </summary>
        /// <param name="doDefinition">The action element.</param>
        /// <param name="nodeName">PlugIn parameters implementation.</param>
        /// <returns>Key value based on the nodeName in the doDefinition.</returns>
        protected Dictionary<string, string> GetKeyValues(XElement doDefinition, string nodeName)
        {
            // Allocates the parameterlist
            Dictionary<string, string> keyValues = new Dictionary<string, string>();

            // Builds parameter lists
            List<XElement> xmlParameterListsElements = doDefinition.Descendants(nodeName).ToList();

            // Try PlugIn properties by key
            xmlParameterListsElements.ForEach(element =>
                {
                    string key = GetAttribute(element, KEY_ATTRIBUTE);
                    string value = GetAttribute(element, VALUE_ATTRIBUTE);

                    // With the indexer, a repeated Name overwrites the earlier value. An element
                    // with no Name attribute gives a null key, which throws ArgumentNullException.
                    keyValues[key] = value;
                });

            return keyValues;
        }

    }
}
