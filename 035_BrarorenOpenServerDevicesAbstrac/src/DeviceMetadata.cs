/*
 * Holds one metadata entry as a name and value string pair.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class DeviceMetadata
    {
        #region constructor

        public DeviceMetadata()
        {
        }

        /// <summary>
        /// Stores both strings unchanged. The parameterless constructor leaves both null so they
        /// can be set later.
        /// </summary>
        public DeviceMetadata(string name, string value)
        {
            Name = name;
            Value = value;
        }

        #endregion

        #region properties

        public string Name { get; set; }

        public string Value { get; set; }

        #endregion
    }
}
