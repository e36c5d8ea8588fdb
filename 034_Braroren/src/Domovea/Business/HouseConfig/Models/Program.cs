/*
 * A time-program entry with an icon read from the Icon attribute, in addition to the id, name and
 * description its base reads.
 */
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class Program : SimpleHouseObject
    {
        private string m_IconId;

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

        public override XName NodeName
        {
            get { return "Program"; }
        }

        public override void Load(XElement node)
        {
            if (node == null) return;
            // A missing or empty Icon attribute gives null. Each call reads a different attribute,
            // so reading it before base.Load gives the same values.
            IconId = GetElementAttribute(node, "Icon");
            base.Load(node);
        }
    }
}
