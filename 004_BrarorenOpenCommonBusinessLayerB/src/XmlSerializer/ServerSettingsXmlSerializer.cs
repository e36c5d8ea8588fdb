using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.XmlSerializer
{
    /// <summary>
    /// Serializer for server settings.
    /// </summary>
    public class ServerSettingsXmlSerializer:ISerializer<ServerSettingsBO>
    {
        #region Constants for xml tag names

        /// <summary>
        /// Defines the root node of the document.
        /// </summary>
        private const string XML_ROOT_NODE = "ServerSettings";
        /// <summary>
        /// Defines node for currency symbol attribute.
        /// </summary>
        private const string XML_SERVERSETTINGS_CURRENCY_ATTRIBUTE = "CurrencySymbol";
        #endregion


        /// <summary>
        /// Server settings serializer constructor.
        /// </summary>
        public ServerSettingsXmlSerializer()
        {
        }


        /// <summary>
        /// Serialize server settings.
        /// </summary>
        /// <param name="objectsToSerialize">ServerSettings.</param>
        /// <returns>Serialized ServerSetting.</returns>
        public XElement Serialize(List<ServerSettingsBO> objectsToSerialize)
        {
            XElement root = new XElement(XML_ROOT_NODE);
            // The currency attribute is written only when there is exactly one settings object. A
            // null list, an empty list or two or more objects give a bare root element.
            if ((objectsToSerialize != null) && (objectsToSerialize.Count == 1))
            {
                XAttribute xmlIdAttribute = new XAttribute(XML_SERVERSETTINGS_CURRENCY_ATTRIBUTE, objectsToSerialize[0].CurrencySymbol);
                root.Add(xmlIdAttribute);
            }

            return root;
        }


        /// <summary>
        /// Update xml by new object.
        /// </summary>
        /// <param name="originalXml">Original xml.</param>
        /// <param name="updatedSettings">ServerSettings to serialize.</param>
        /// <param name="action">Change action.</param>
        /// <returns>Updated xml.</returns>
        public XElement UpdateXml(XElement originalXml, ServerSettingsBO updatedSettings, ChangeActionEvent action)
        {
               // The original fragment and the action are both ignored, and a new root is built
               // from the single object. A null object still counts as one entry and makes the
               // lookup of CurrencySymbol throw.
               return Serialize(new List<ServerSettingsBO>() { updatedSettings });
        }
    }
}
