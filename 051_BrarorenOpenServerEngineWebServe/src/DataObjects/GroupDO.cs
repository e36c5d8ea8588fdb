/*
 * Holds one group from a MapX configuration: its id, name and description, the id of its parent
 * group, and the ids of the devices it contains. As with DeviceDO, the XML constructor passes its
 * element to AMapXDO, and IntializeDO reads the attributes and the DeviceID values.
 * MapXConfigurationFile.ReadDocument creates one GroupDO per Group element, and its
 * SearchGroupChildren matches on ParentId to walk the group tree.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Braroren.Open.Server.Engine.WebServerEngine.MapX.Enumerations;
using System.Linq;

namespace Braroren.Open.Server.Engine.WebServerEngine.MapX.DataObjects
{
    internal class GroupDO : AMapXDO
    {
        #region Fields
        public const string NODE_NAME = "Group";

        private const string ID_ATTRIBUTE = "Id";
        private const string NAME_ATTRIBUTE = "Name";
        private const string DESCRIPTION_ATTRIBUTE = "Description";
        private const string PARENT_ID_ATTRIBUTE = "ParentId";

        private const string DEVICE_ID_NODE = "DeviceID";

        private int m_Id;
        private string m_Name;
        private string m_Description;
        /// <summary>
        /// MapXConfigurationFile.SearchGroupChildren compares this value to find the groups
        /// directly under a given group.
        /// </summary>
        private int m_ParentId;
        private List<int> m_InnerDevices;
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

        public int ParentId
        {
            get { return m_ParentId; }
        }

        public List<int> InnerDevices
        {
            get { return m_InnerDevices; }
        }
        #endregion

        #region Constructors
        public GroupDO()
            : base() { }

        /// <summary>
        /// innerDevices is kept by reference, not copied.
        /// </summary>
        public GroupDO(int id, string name, string description, int parentId,
            List<int> innerDevices)
        {
            m_Id = id;
            m_Name = name;
            m_Description = description;
            m_ParentId = parentId;
            m_InnerDevices = innerDevices;
        }

        /// <summary>
        /// Constructor that creates an object out of a group definition as XML
        /// </summary>
        /// <param name="groupDefinition">XML definition for group</param>
        public GroupDO(XElement groupDefinition)
            : base(groupDefinition)
        { }
        #endregion

        #region AMapXDO Members
        protected override void IntializeDO(XElement groupDefinition)
        {
            if (groupDefinition != null)
            {
                m_Id = GetIntAttribute(groupDefinition, ID_ATTRIBUTE);
                m_Name = GetAttribute(groupDefinition, NAME_ATTRIBUTE);
                m_Description = GetAttribute(groupDefinition, DESCRIPTION_ATTRIBUTE);
                m_ParentId = GetIntAttribute(groupDefinition, PARENT_ID_ATTRIBUTE);
                // A fresh list is made on each call, so it is empty for a group with no DeviceID
                // elements and stays null only when the definition is null.
                m_InnerDevices = new List<int>();
                // Descendants searches the whole subtree, not just direct children. DeviceID
                // elements nested deeper, including inside any Group element nested in this one,
                // are collected too.
                List<XElement> devices = groupDefinition.Descendants(DEVICE_ID_NODE).ToList<XElement>();
                devices.ForEach(delegate(XElement element)
                {
                    // Empty DeviceID elements are skipped, and any other text must parse as an
                    // int. For example "12" adds 12, while "abc" or a value beyond Int32 range
                    // aborts the whole group with a BadXMLFormat MapXException.
                    if (!String.IsNullOrEmpty(element.Value))
                    {
                        try
                        {
                            m_InnerDevices.Add(int.Parse(element.Value));
                        }
                        catch (Exception)
                        {
                            throw new MapXException(MapXErrorCode.BadXMLFormat, "Error while trying to deserialize group");
                        }
                    }
                });
            }
        }
        #endregion
    }
}
