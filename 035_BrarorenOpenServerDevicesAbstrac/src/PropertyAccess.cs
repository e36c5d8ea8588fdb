/*
 * Pairs the PropertyInfo used for reading with the one used for writing, plus a
 * DevicePropertyType.
 */
using System.Reflection;
using Braroren.Open.Common.Enumerations;
namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class PropertyAccess
    {
        #region constructor

        public PropertyAccess()
        {
        }

        /// <summary>
        /// Sets only the two PropertyInfo values, so PropertyType keeps its enum default until
        /// assigned.
        /// </summary>
        public PropertyAccess(PropertyInfo propertyGet, PropertyInfo propertySet)
        {
            PropertyGet = propertyGet;
            PropertySet = propertySet;
        }

        public PropertyInfo PropertyGet { get; set; }

        public PropertyInfo PropertySet { get; set; }

        public DevicePropertyType PropertyType { get; set; }

        #endregion
    }
}
