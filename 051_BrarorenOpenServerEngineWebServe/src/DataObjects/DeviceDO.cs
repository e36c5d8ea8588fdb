/*
 * Holds one device read from a MapX configuration: its id, name, description, BasicType, and two
 * string dictionaries of metadata and group addresses. The XML constructor passes its element to
 * the AMapXDO base, and IntializeDO is the override that reads the attributes. It reads the
 * MetaDataProperty and GroupAddress entries only when the type is recognised.
 * MapXConfigurationFile.ReadDocument builds one DeviceDO per Device element and drops those whose
 * UnknownDevice flag is set.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects
{
    internal class DeviceDO : AMapXDO
    {
        #region Fields
        public const string NODE_NAME = "Device";

        private const string ID_ATTRIBUTE = "Id";
        private const string NAME_ATTRIBUTE = "Name";
        private const string DESCRIPTION_ATTRIBUTE = "Description";
        private const string BASIC_TYPE_ATTRIBUTE = "BasicType";

        private const string METADATA_NODE = "MetaDataProperty";
        private const string ADDRESS_NODE = "GroupAddress";

        private int m_Id;
        private string m_Name;
        private string m_Description;
        private BasicType m_BasicType;
        /// <summary>
        /// Metadata and Addresses stay null for a device whose type could not be parsed.
        /// </summary>
        private Dictionary<string, string> m_Metadata;
        private Dictionary<string, string> m_Addresses;
        #endregion

        #region Properties
        public int Id
        {
            get { return m_Id; }
        }

        public string Name
        {
            get { return m_Name; }
        }

        public string Description
        {
            get { return m_Description; }
        }

        public BasicType DeviceType
        {
            get { return m_BasicType; }
        }

        /// <summary>
        /// IntializeDO sets this when the BasicType value cannot be parsed, and
        /// MapXConfigurationFile.ReadDocument uses it to skip the device.
        /// </summary>
        public bool UnknownDevice { get; set; }

        public Dictionary<string, string> Metadata
        {
            get { return m_Metadata; }
        }

        public Dictionary<string, string> Addresses
        {
            get { return m_Addresses; }
        }
        #endregion

        #region Constructors
        public DeviceDO()
            : base() { }

        /// <summary>
        /// The dictionaries are stored by reference, not copied, so later changes by the caller
        /// show through Metadata and Addresses.
        /// </summary>
        public DeviceDO(int id, string name, string description, BasicType deviceType,
            Dictionary<string, string> metadata, Dictionary<string, string> addresses)
        {
            m_Id = id;
            m_Name = name;
            m_Description = description;
            m_BasicType = deviceType;
            m_Metadata = metadata;
            m_Addresses = addresses;
        }

        /// <summary>
        /// Constructor that creates an object out of a device definition as XML
        /// </summary>
        /// <param name="deviceDefinition">XML definition for device</param>
        public DeviceDO(XElement deviceDefinition)
            : base(deviceDefinition)
        { }
        #endregion

        #region AMapXDO Members
        protected override void IntializeDO(XElement doDefinition)
        {
            if (doDefinition != null)
            {
                m_Id = GetIntAttribute(doDefinition, ID_ATTRIBUTE);
                m_Name = GetAttribute(doDefinition, NAME_ATTRIBUTE);
                m_Description = GetAttribute(doDefinition, DESCRIPTION_ATTRIBUTE);
                try
                {
                    // The parse ignores case, so any casing of a member name matches. A null,
                    // empty or unrecognised value throws, lands in the catch below and leaves
                    // m_BasicType at its default. A numeric string is accepted even if no member
                    // has that value.
                    m_BasicType = (BasicType)Enum.Parse(typeof(BasicType), GetAttribute(doDefinition, BASIC_TYPE_ATTRIBUTE), true);
                }
                catch
                {
                    UnknownDevice = true;
                }

                // Key/value lists are read only for devices with a known type, because
                // ReadDocument discards unknown devices anyway.
                if (!UnknownDevice)
                {
                    m_Metadata = GetKeyValues(doDefinition, METADATA_NODE);
                    m_Addresses = GetKeyValues(doDefinition, ADDRESS_NODE);
                }
            }
        }
        #endregion
    }
}
