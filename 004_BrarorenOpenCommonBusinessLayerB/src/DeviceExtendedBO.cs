/*
 * Carries one device's identifying fields as XML attributes, plus a list of name/value metadata,
 * for the serialized house configuration. The second constructor copies Urn, Id, Name,
 * Description, BasicType and IconId from a PortalDeviceBO. It leaves MetadataProperties empty, so
 * callers add metadata entries afterwards.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;


namespace Braroren.Open.Common.BusinessLayer.BOSerialization
{
    public class DeviceExtendedBO : IConfigurationObject
    {
        #region Properties

        [XmlAttribute]
        public string Urn
        {
            get;
            set;
        }

        [XmlAttribute]
        public int Id
        {
            get;
            set;
        }

        [XmlAttribute]
        public string Name
        {
            get;
            set;
        }

        [XmlAttribute]
        public string Description
        {
            get;
            set;
        }

        [XmlAttribute]
        public string BasicType
        {
            get;
            set;
        }

        [XmlAttribute]
        public string IconId
        {
            get;
            set;
        }

        /// <summary>
        /// This property has no XmlAttribute, so the list is written as a child element holding one
        /// MetaDataProperty element per entry, in list order.
        /// </summary>
        public List<MetaDataProperty> MetadataProperties
        {
            get;
            set;
        }

        #endregion


        public DeviceExtendedBO()
        {
            MetadataProperties = new List<MetaDataProperty>();
        }

        /// <summary>
        /// portalDevice must not be null, because the first property read from it would throw a
        /// NullReferenceException.
        /// </summary>
        public DeviceExtendedBO(PortalDeviceBO portalDevice)
        {
            MetadataProperties = new List<MetaDataProperty>();

            BasicType = portalDevice.BasicType;
            Description = portalDevice.Description;
            IconId = portalDevice.IconId;
            Id = portalDevice.Id;
            Name = portalDevice.Name;
            Urn = portalDevice.Urn;
        }
    }
}
