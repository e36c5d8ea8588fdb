/*
 * Field-bus address section: each constructor passes the element name "FieldBusAddresses" to
 * ANodeParameters, and one also passes initial addresses.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    [XmlRoot("FieldBusAddresses")]
    public class FieldBusAddresses : ANodeParameters
    {
        private List<Parameter> m_Addresses = new List<Parameter>();

        #region Constructor
        public FieldBusAddresses()
            : base("FieldBusAddresses")
        {
        }

        public FieldBusAddresses(List<Parameter> addresses)
            : base("FieldBusAddresses", addresses)
        {
        }

        #endregion
    }
}
