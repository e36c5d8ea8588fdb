/*
 * Models a single device element. Load reads the base fields, then the Urn attribute, then the
 * MetadataProperties child into a metadata collection. CameraItem calls this Load before reading
 * its own data.
 */
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Names;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class DeviceItem : SimpleEquipmentObject
    {
        private readonly MetadataCollection m_Metadatas;
        private string m_Urn = string.Empty;

        public string Urn
        {
            get { return m_Urn; }
            set
            {
                if (m_Urn == value)
                    return;

                m_Urn = value;
                RaisePropertyChanged(() => Urn);
            }
        }

        public MetadataCollection Metadatas
        {
            get { return m_Metadatas; }
        }

		public bool IsGroupAggregationExcluded
		{
			get
			{
				// Returns false when the GroupAggregationExclusion key is absent. When the key is
				// present, bool.Parse requires true or false in any case and throws
				// FormatException for other text such as yes.
				return m_Metadatas.ContainsKey(XmlConfigurationEnum.GROUPAGGREGATIONEXCLUSION) &&
				       bool.Parse(m_Metadatas.GetMetadataValue(XmlConfigurationEnum.GROUPAGGREGATIONEXCLUSION));
			}
		}

		public override XName NodeName
		{
			get { return "Device"; }
		}

		public DeviceItem()
		{
			m_Metadatas = new MetadataCollection("MetaDataProperty");
		}

		public override string ToString()
		{
			// Makes the device appear as its Name wherever it is converted to text.
			return this.Name;
		}

		public override void Load(XElement node)
		{
			if(node==null)
				return;
			base.Load(node);
            // Goes through the setter, so a changed Urn raises a notification, unlike the
            // out-parameter loads in the subclasses.
            this.Urn = GetElementAttribute(node, "Urn");
		    Metadatas.Load(node.Element("MetadataProperties"));
		}
    }
}
