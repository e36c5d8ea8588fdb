/*
 * A house object that also carries an icon id and a device type, read from the IconId and
 * BasicType attributes of its element, with change notification on both properties.
 */
using System;
using System.Xml.Linq;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Business.HouseConfig.Common
{
    public class SimpleEquipmentObject : SimpleHouseObject
    {
        private string m_IconId = string.Empty;
        private DeviceType m_DeviceType;
        public string IconId
        {
            get { return m_IconId; }
            set
            {
                if (m_IconId != value)
                {
                    m_IconId = value;
                    RaisePropertyChanged(() => IconId);
                }
            }
        }

        public DeviceType DeviceType
        {
            get { return m_DeviceType; }
            set
            {
                if (m_DeviceType != value)
                {
                    m_DeviceType = value;
                    RaisePropertyChanged(() => DeviceType);
                }
            }
        }

        public override void Load(XElement node)
        {
            if (node == null) return;
            base.Load(node);
            // A missing or empty IconId attribute sets IconId to null, replacing the initial empty
            // string.
            IconId = GetElementAttribute(node, "IconId");
            var element = GetElementAttribute(node, "BasicType");
            // The parse writes the field directly, so Load raises no DeviceType notification. A
            // missing or unrecognised BasicType leaves default(DeviceType), the enum's zero value.
            Enum.TryParse(element, out m_DeviceType);
        }
    }
}
