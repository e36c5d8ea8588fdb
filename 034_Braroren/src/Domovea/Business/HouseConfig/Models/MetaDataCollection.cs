/*
 * A list of MetaDataProperty items with dictionary-style access by name. Each lookup scans the
 * list in order and takes the first item whose Name matches exactly, so when names repeat only the
 * first is seen.
 */
using System.Linq;
using Braroren.Evtarix.Business.HouseConfig.Models;
using Braroren.Domovea.Business.HouseConfig.Common;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class MetadataCollection : EquipmentObjectBaseCollection<MetaDataProperty>
    {
        public MetadataCollection(string childNodeName) : base(childNodeName)
        {

        }

        public string this[string name]
        {
            // Setting a name that is not present does nothing; no item is added.
            set
            {
                var element = this.FirstOrDefault(m => m.Name == name);
                if (element!= null)
                   element.Value = value;
            }
            get
            {
                // An absent name reads as null instead of throwing, as a dictionary would.
                return GetMetadataValue(name);
            }
        }

        public string GetMetadataValue(string name)
        {
            var metadata = this.FirstOrDefault(m => m.Name == name);
            if (metadata == null)
                return null;

            return metadata.Value;
        }

        public bool ContainsKey(string name)
        {
             return this.FirstOrDefault(m => m.Name == name) != null;
        }
    }
}
