using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer;
using System.Xml.Linq;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.XmlSerializer
{
    /// <summary>
    /// Serializer for house status.
    /// </summary>
    public class HouseStatusesXmlSerializer:ISerializer<PortalHouseStatusInstanceBO>
    {
        #region Constants for xml tag names

        /// <summary>
        /// Defines the root node of the document.
        /// </summary>
        private const string XML_ROOT_NODE = "HouseStatuses";
        /// <summary>
        /// Defines node for house status element.
        /// </summary>
        private const string XML_HOUSESTATUS_NODE = "HouseStatus";
        /// <summary>
        /// Defines node for id attribute.
        /// </summary>
        private const string XML_HOUSESTATUS_ID_ATTRIBUTE = "Id";
        /// <summary>
        /// Defines node for name attribute.
        /// </summary>
        private const string XML_HOUSESTATUS_NAME_ATTRIBUTE = "Name";
        /// <summary>
        /// Defines node for description attribute.
        /// </summary>
        private const string XML_HOUSESTATUS_DESCRIPTION_ATTRIBUTE = "Description";
        /// <summary>
        /// Defines node for icon id atribute.
        /// </summary>
        private const string XML_HOUSESTATUS_ICON_ID_ATTRIBUTE = "IconId";
        #endregion

        /// <summary>
        /// HouseStatus serializer constructor.
        /// </summary>
        public HouseStatusesXmlSerializer()
        {
        }

        /// <summary>
        /// Serialize list of house statuses.
        /// </summary>
        /// <param name="objectsToSerialize">List of house statuses.</param>
        /// <returns>Serialized list of house statuses.</returns>
        public XElement Serialize(List<PortalHouseStatusInstanceBO> objectsToSerialize)
        {
            // Each item becomes one child element, in list order. An empty list yields a bare root
            // element; a null list throws when ForEach is called on it.
            XElement houseStatuses = new XElement(XML_ROOT_NODE);

            objectsToSerialize.ForEach((houseStatus) =>
            {
                houseStatuses.Add(Serialize(houseStatus));
            }
            );
            return houseStatuses;
        }

        /// <summary>
        /// Serialize house status.
        /// </summary>
        /// <param name="houseStatus">House status.</param>
        /// <returns>Serialized house status.</returns>
        private XElement Serialize(PortalHouseStatusInstanceBO houseStatus)
        {
            XElement xmlElement = new XElement(XML_HOUSESTATUS_NODE);
            // XAttribute throws on a null value, so Id, Name and Description must be set for every
            // status.
            XAttribute xmlIdAttribute = new XAttribute(XML_HOUSESTATUS_ID_ATTRIBUTE, houseStatus.Id);
            XAttribute xmlNameAttribute = new XAttribute(XML_HOUSESTATUS_NAME_ATTRIBUTE, houseStatus.Name);
            XAttribute xmlDescription = new XAttribute(XML_HOUSESTATUS_DESCRIPTION_ATTRIBUTE, houseStatus.Description);

            // IconId is written only when the icon is non-empty, so readers must allow the
            // attribute to be missing.
            if (!string.IsNullOrEmpty(houseStatus.Icon))
            {
                XAttribute xmlIcon = new XAttribute(XML_HOUSESTATUS_ICON_ID_ATTRIBUTE, houseStatus.Icon);
                xmlElement.Add(xmlIdAttribute, xmlNameAttribute, xmlDescription, xmlIcon);
            }
            else
            {
                xmlElement.Add(xmlIdAttribute, xmlNameAttribute, xmlDescription);
            }

            return xmlElement;
        }

        /// <summary>
        /// Update xml by new object.
        /// </summary>
        /// <param name="originalXml">Original xml.</param>
        /// <param name="updatedHS">HouseStatus to serialize.</param>
        /// <param name="action">Change action.</param>
        /// <returns>Updated xml.</returns>
        public XElement UpdateXml(XElement originalXml, PortalHouseStatusInstanceBO updatedHS, ChangeActionEvent action)
        {
            // A null document is returned as null and left unchanged, whatever the action.
            if (originalXml != null)
            {
                switch (action)
                {
                    case ChangeActionEvent.OnAdd:
                        {
                            AddElement(originalXml, updatedHS);
                            break;
                        }
                    case ChangeActionEvent.OnDelete:
                        {
                            RemoveElement(originalXml, updatedHS);
                            break;
                        }
                    case ChangeActionEvent.OnEdit:
                        {
                            // An edit is a remove followed by an add, so the edited status moves
                            // to the end of the list instead of keeping its position.
                            RemoveElement(originalXml, updatedHS);
                            AddElement(originalXml, updatedHS);
                            break;
                        }
                    default:
                        {
                            // Any other action leaves the document as it was.
                            break;
                        }
                }
            }
            return originalXml;
        }


        private void AddElement(XElement originalXml, PortalHouseStatusInstanceBO hSToAdd)
        {
            // Nothing is added unless the given element is the root, so passing a child element is
            // silently ignored.
            if ((originalXml != null) && (hSToAdd != null) && (originalXml.Name == XML_ROOT_NODE))
            {
                originalXml.Add(Serialize(hSToAdd));
            }
        }

        private void RemoveElement(XElement originalXml, PortalHouseStatusInstanceBO hSToRemove)
        {
            if ((originalXml != null) && (hSToRemove != null))
            {
                // Matching compares the Id attribute text with Id.ToString(), so both sides must
                // format the same way. Only the first match is removed, and an element without an
                // Id attribute makes Value throw.
                XElement hSToDelete = originalXml.Descendants(XML_HOUSESTATUS_NODE).Where(seq => seq.Attribute(XML_HOUSESTATUS_ID_ATTRIBUTE).Value == hSToRemove.Id.ToString()).FirstOrDefault();
                if (hSToDelete != null)
                {
                    hSToDelete.Remove();
                }
            }
        }
    }
}
