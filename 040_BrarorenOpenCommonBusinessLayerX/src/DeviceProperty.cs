/*
 * Wraps one integer property id, written as the XML attribute "propertyId"; an unset id serializes
 * as 0.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [XmlRoot("DeviceProperty")]
    public class DeviceProperty
    {
        #region Private Attributes
        private int m_propertyId;
        #endregion

        #region Properties
        [XmlAttribute("propertyId")]
        public int PropertyId
        {
            get{return m_propertyId;}
            set{m_propertyId = value;}
        }
        #endregion
    }
}
