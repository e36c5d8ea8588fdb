/*
 * Common contract for metadata nodes that carry a string id.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData
{
    public interface IBasicNode
    {
        [XmlElement("id")]
        string ID { get; set; }
    }
}
