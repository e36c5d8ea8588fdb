/*
 * A camera preset whose id and name are read from the Id and Name attributes of a CameraPreset
 * element, with change notification on both properties.
 */
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class CameraPreset : HouseConfigurationObjectBase
    {
        private int _id;
        private string _name=string.Empty;

        public int Id
        {
            get { return _id; }
            set
            {
                if (_id != value )
                {
                    _id = value;
                    RaisePropertyChanged(() => Id);
                }
            }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                if(_name!=value)
                {
                    _name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        public override XName NodeName
        {
            get { return "CameraPreset"; }
        }

        public override void Load(XElement node)
        {
            if (node == null) return;
            base.Load(node);
            // A missing or non-numeric Id leaves _id at 0. The field is written directly, so Load
            // raises no Id notification.
            if(!int.TryParse(GetElementAttribute(node, "Id"),out _id))
            {
                _id = 0;
            }
            // A missing or empty Name attribute gives null, replacing the initial empty string.
            Name = GetElementAttribute(node, "Name");
        }
    }
}
