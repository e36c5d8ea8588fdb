/*
 * Converts device categories to an XML tree and edits that tree in place. Serialize builds a
 * Devices root that holds one Category element per category. Each Category carries a CategoryID
 * attribute and a nested Devices list of Device elements, built by the private per-device
 * overload. UpdateXml applies an add, remove or modify action to a tree of that shape, using only
 * the first device of the given category. The private helpers find nodes by the same element and
 * attribute names that Serialize writes, so those names must stay in step.
 */
using Braroren.Open.Common.BusinessLayer.BOSerialization.InterfaceSerializer;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Braroren.Open.Common.BusinessLayer.BOSerialization.XmlSerializer
{
    public class DevicesXmlSerializer : ISerializer<DeviceCategoryExtendedBO>
    {
        private const string XML_ROOT_NODE = "Devices";
        private const string XML_DEVICE_NODE = "Device";
        private const string XML_DEVICE_ID_ATTRIBUTE = "Id";
        private const string XML_DEVICE_URN_ATTRIBUTE = "Urn";
        private const string XML_DEVICE_NAME_ATTRIBUTE = "Name";
        private const string XML_DEVICE_DESCRIPTION_ATTRIBUTE = "Description";
        private const string XML_DEVICE_ICONID_ATTRIBUTE = "IconId";
        private const string XML_DEVICE_BASICTYPE_ATTRIBUTE = "BasicType";
        private const string XML_DEVICE_METADATALIST_NODE = "MetadataProperties";
        private const string XML_DEVICE_METADATA_NODE = "MetaDataProperty";
        /// <summary>
        /// Metadata values are written under this attribute name, which is the same text as the
        /// metadata element name.
        /// </summary>
        private const string XML_DEVICE_METADATA_VALUE_ATTRIBUTE = "MetaDataProperty";

        private const string XML_CATEGORY_NODE = "Category";
        /// <summary>
        /// Holds CategoryInt as text, and AddElement finds a category by comparing this text with
        /// CategoryInt.ToString().
        /// </summary>
        private const string XML_CATEGORY_ID_ATTRIBUTE_NODE = "CategoryID";

        public XElement Serialize(List<DeviceCategoryExtendedBO> objectsToSerialize)
        {
            XElement devicesElement = new XElement(XML_ROOT_NODE);

            // Adds one Category element per input item, in list order, so an empty list yields an
            // empty Devices root.
            objectsToSerialize.ForEach(category =>
            {
                XElement categoryElement = new XElement(XML_CATEGORY_NODE);
                XAttribute categoryAttribute = new XAttribute(XML_CATEGORY_ID_ATTRIBUTE_NODE, category.CategoryInt);
                // The inner list reuses the root name, giving Devices > Category CategoryID="3" >
                // Devices > Device. AddElement relies on this when it searches a category for its
                // Devices descendant.
                XElement deviceCategoryElement = new XElement(XML_ROOT_NODE);
                category.Devices.ForEach(device => deviceCategoryElement.Add(Serialize(device)));
                categoryElement.Add(categoryAttribute, deviceCategoryElement);
                devicesElement.Add(categoryElement);
            });
            
            return devicesElement;
        }

        /// <summary>
        /// Builds one Device element with six attributes and a MetadataProperties child that holds
        /// one element per metadata entry.
        /// </summary>
        private XElement Serialize(DeviceExtendedBO device)
        {
            XElement deviceElement = new XElement(XML_DEVICE_NODE);
            #region Attributes

            XAttribute deviceIdAttribute = new XAttribute(XML_DEVICE_ID_ATTRIBUTE, device.Id);
            XAttribute deviceUrnAttribute = new XAttribute(XML_DEVICE_URN_ATTRIBUTE, device.Urn);
            XAttribute deviceNameAttribute = new XAttribute(XML_DEVICE_NAME_ATTRIBUTE, device.Name);
            XAttribute deviceDescriptionAttribute = new XAttribute(XML_DEVICE_DESCRIPTION_ATTRIBUTE, device.Description);
            XAttribute deviceBaseTypeAttribute = new XAttribute(XML_DEVICE_BASICTYPE_ATTRIBUTE, device.BasicType);
            XAttribute deviceIconIdAttribute = new XAttribute(XML_DEVICE_ICONID_ATTRIBUTE, device.IconId);

            #endregion

            #region Elements
            XElement metadataListElement = new XElement(XML_DEVICE_METADATALIST_NODE);
            // A device with no metadata still gets an empty MetadataProperties element.
            device.MetadataProperties.ForEach(metadata =>
            {
                XElement metadataElement = new XElement(XML_DEVICE_METADATA_NODE);
                XAttribute metadataNameAttribute = new XAttribute(XML_DEVICE_NAME_ATTRIBUTE, metadata.Name);
                XAttribute metadataValueAttribute = new XAttribute(XML_DEVICE_METADATA_VALUE_ATTRIBUTE, metadata.Value);
                metadataElement.Add(metadataNameAttribute, metadataValueAttribute);

                metadataListElement.Add(metadataElement);
            });
            #endregion
            deviceElement.Add(deviceIdAttribute, deviceUrnAttribute, deviceNameAttribute, deviceDescriptionAttribute,
                deviceBaseTypeAttribute, deviceIconIdAttribute, metadataListElement);
            return deviceElement;
        }

        /// <summary>
        /// Returns the same instance it was given, changed in place. A null tree is returned as
        /// null, and any other action leaves the tree unchanged.
        /// </summary>
        public XElement UpdateXml(XElement originalXml, DeviceCategoryExtendedBO updatedDevice, ChangeActionEvent action)
        {
            if (originalXml != null)
            {
                switch (action)
                {
                    case ChangeActionEvent.AddLightingDevice:
                        AddElement(originalXml, updatedDevice);
                        break;
                    case ChangeActionEvent.RemoveLightingDevice:
                        RemoveElement(originalXml, updatedDevice);
                        break;
                    // Removes by Urn and then appends, so a modified device moves to the end of
                    // its category's list. If its category changed, it lands under the new
                    // category.
                    case ChangeActionEvent.ModifyLightingDevice:
                        RemoveElement(originalXml, updatedDevice);
                        AddElement(originalXml, updatedDevice);
                        break;
                }
            }

            return originalXml;
        }

        private void AddElement(XElement originalXml, DeviceCategoryExtendedBO deviceToAdd)
        {
            if (originalXml != null && deviceToAdd != null && deviceToAdd.Devices != null && deviceToAdd.Devices.Count > 0 )
            {
                // Acts only when given the outer Devices root, so passing a Category or an inner
                // list does nothing.
                if (originalXml.Name == XML_ROOT_NODE)
                {
                    IEnumerable<XElement> deviceCategoryNodes = originalXml.Descendants(XML_CATEGORY_NODE);
                    // The first Category whose CategoryID text equals CategoryInt.ToString() is
                    // used; for example, CategoryInt 3 matches CategoryID="3".
                    XElement deviceCategoryNode = deviceCategoryNodes.Where(cat => cat.Attribute(XML_CATEGORY_ID_ATTRIBUTE_NODE).Value == deviceToAdd.CategoryInt.ToString()).FirstOrDefault();
                    XElement deviceListRootNode = null;
                    // When no matching category exists, a new Category with an empty inner Devices
                    // list is appended to the root before the device is added.
                    if (deviceCategoryNode == null)
                    {
                        deviceCategoryNode = new XElement(XML_CATEGORY_NODE);
                        XAttribute deviceCategoryIDAttribute = new XAttribute(XML_CATEGORY_ID_ATTRIBUTE_NODE, deviceToAdd.CategoryInt);
                        deviceListRootNode = new XElement(XML_ROOT_NODE);
                        deviceCategoryNode.Add(deviceCategoryIDAttribute, deviceListRootNode);                                                
                        originalXml.Add(deviceCategoryNode);
                    }
                    else
                    {
                        // The first Devices descendant of the category is its inner device list.
                        deviceListRootNode = deviceCategoryNode.Descendants(XML_ROOT_NODE).FirstOrDefault();
                    }
                    // Only Devices[0] is added; any further devices in the category object are
                    // ignored.
                    deviceListRootNode.Add(Serialize(deviceToAdd.Devices[0]));
                }
            }
        }

        private void RemoveElement(XElement originalXml, DeviceCategoryExtendedBO deviceToRemove)
        {
            if (originalXml != null && deviceToRemove != null && deviceToRemove.Devices != null && deviceToRemove.Devices.Count > 0)
            {
                // Searches every category in the tree, so removal matches by Urn alone. Only the
                // first matching device is removed, and nothing happens if none matches.
                IEnumerable<XElement> deviceNodes = originalXml.Descendants(XML_DEVICE_NODE);
                XElement deviceNode = deviceNodes.Where(dev => dev.Attribute(XML_DEVICE_URN_ATTRIBUTE).Value == deviceToRemove.Devices[0].Urn).FirstOrDefault();
                if (deviceNode != null)
                {
                    deviceNode.Remove();
                }
            }
        }
    }
}
