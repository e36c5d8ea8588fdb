/*
 * Wraps a Measuring XML element whose repeated DeviceProperty children, with no wrapper element
 * around them, load into the DeviceProperties list.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Braroren.Open.Common.BusinessLayer;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [XmlRoot("Measuring")]
    public class Measuring
    {
        private List<DeviceProperty> m_DeviceProperties;

        [XmlElement("DeviceProperty")]
        public List<DeviceProperty> DeviceProperties
        {
            get { return m_DeviceProperties; }
            set { m_DeviceProperties = value; }
        }
    }
}
