/*
 * Represents a category element with a numeric CategoryID and a nested list of devices. Load reads
 * the id from an attribute, using 0 when the attribute is absent or not an integer, then loads the
 * child Devices element into the DeviceItem collection made in the constructor.
 */
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class Category : HouseConfigurationObjectBase
    {
        public Category()
        {
            _devices = new EquipmentObjectBaseCollection<DeviceItem>("Device");
        }

        public override XName NodeName
        {
            get { return "Category"; }
        }

        private EquipmentObjectBaseCollection<DeviceItem> _devices;

        private int _id;

        public int Id
        {
            get { return _id; }
            set
            {
                if (_id == value)
                    return;

                _id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        public EquipmentObjectBaseCollection<DeviceItem> Devices
        {
            get { return _devices; }
        }

        public override void Load(XElement node)
        {
            if (node == null)
                return;


            base.Load(node);

            // Writes _id directly, so Id raises no change notification during loading.
            if (!int.TryParse(GetElementAttribute(node, "CategoryID"), out _id))
                _id = 0;

            Devices.Load(node.Element("Devices"));
        }
    }
}
