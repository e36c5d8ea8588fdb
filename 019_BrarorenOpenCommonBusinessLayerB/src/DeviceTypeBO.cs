using System;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Represents a device type in the devices tree. 
    /// Device type is at the last level of the tree. It can not have any child.
    /// </summary>
    public class DeviceTypeBO : AObjectBO
    {
        string m_BaseType;
        int m_CategoryID;
        string m_Description;
        string m_Type;
        int m_MaximumDeviceAllowed;

        /// <summary>
        /// Gets the type of the base.
        /// </summary>
        /// <value>The type of the base.</value>
        public string BaseType
        {
            // BaseType, Description and DeviceType have no setters, so only the constructor
            // assigns them.
            get { return m_BaseType; }
        }

        /// <summary>
        /// Gets or sets the category ID.
        /// </summary>
        /// <value>The category ID.</value>
        public int CategoryID
        {
            get { return m_CategoryID; }
            set { m_CategoryID = value; }
        }

        /// <summary>
        /// Gets or sets the maximum device allowed.
        /// </summary>
        /// <value>The maximum device allowed.</value>
        public int MaximumDeviceAllowed
        {
            get { return m_MaximumDeviceAllowed; }
            set { m_MaximumDeviceAllowed = value; }
        }

        /// <summary>
        /// Gets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return m_Description; }
        }

        /// <summary>
        /// Gets the type of the device.
        /// </summary>
        /// <value>The type of the device.</value>
        public string DeviceType
        {
            get { return m_Type; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceTypeBO"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="icon">The icon.</param>
        /// <param name="description">The description.</param>
        /// <param name="type">The type.</param>
        /// <param name="baseType">Type of the base.</param>
        /// <param name="categoryID">The category ID.</param>
        /// <param name="maximumDeviceAllowed">The maximum device allowed.</param>
        public DeviceTypeBO(int id, string name, string icon, String description, String type,
            String baseType, int categoryID, int maximumDeviceAllowed)
            : base(id, name, icon)
        {
            m_Description = description;
            m_Type = type;
            m_CategoryID = categoryID;
            m_BaseType = baseType;
            m_MaximumDeviceAllowed = maximumDeviceAllowed;
        }
    }
}
