using System;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices.Attributes
{
    /// <summary>
    /// Represents an attribure of the System.Attribute that is applied to a specific dynamic field or property.
    /// </summary>
        [AttributeUsage(AttributeTargets.Method, Inherited = true, AllowMultiple = true)]
    public sealed class DeviceActionAttribute : Attribute
    {
        /// <summary>
        /// Represents a device proeprty name.
        /// </summary> 
        public String PropertyName { get; private set; }

        /// <summary>
        /// Represents class constructor.
        /// </summary> 
        /// <param name="propertyName">Represents a device proeprty name.</param>
        public DeviceActionAttribute(String propertyName)
        {
            // Stores the action name that identifies the method; it may differ from the method's
            // own name.
            PropertyName = propertyName;
        }
    }
}
