using System;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    /// <summary>
    /// A category that groups device types. DisplayOrder is kept as text but read as an integer
    /// when sorting.
    /// </summary>
    [XmlRoot("DeviceCategory")]
    public class DeviceCategory : IComparable, IBasicNode
    {
        #region private fields

        private string m_Description;
        private string m_Icon;
        private string m_ID;
        private string m_Name;
        private string m_DisplayOrder;

        #endregion

        #region public properties
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }

        public string Icon
        {
            get { return m_Icon; }
            set { m_Icon = value; }
        }

        [XmlAttribute("id")]
        public string ID
        {
            get { return m_ID; }
            set { m_ID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string DisplayOrder
        {
            get { return m_DisplayOrder; }
            set { m_DisplayOrder = value; }
        }
        #endregion

        #region contructors
        public DeviceCategory(string id, string name, string description, string icon)
        {
            this.m_ID = id;
            this.m_Name = name;
            this.m_Description = description;
            this.m_Icon = icon;
        }

        public DeviceCategory(string id, string name, string description, string icon, string order)
        {
            this.m_ID = id;
            this.m_Name = name;
            this.m_Description = description;
            this.m_Icon = icon;
            this.m_DisplayOrder = order;
        }
        public DeviceCategory() { }
        #endregion

        #region public methods
        /// <summary>
        /// Orders by DisplayOrder. A missing (null) value counts as 0; any other value must parse
        /// as an integer, or the comparison throws. When
        /// the other value is larger, or the other object is null or not a
        /// category, the result is -1. For example, 3 against 5 gives -1, 5 against 5 gives 0, and
        /// 5 against 0 gives 1.
        /// </summary>
        public int CompareTo(object obj)
        {

            if (obj != null && obj is DeviceCategory)
            {
                if (Convert.ToInt32(this.m_DisplayOrder) > Convert.ToInt32(((DeviceCategory)obj).DisplayOrder))
                {
                    return 1;
                }
                else if (Convert.ToInt32(this.m_DisplayOrder) == Convert.ToInt32(((DeviceCategory)obj).DisplayOrder))
                {
                    return 0;
                }
            }
            return -1;

        }
        #endregion
    }
}
