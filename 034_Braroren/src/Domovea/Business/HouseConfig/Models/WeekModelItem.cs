/*
 * A week-model entry with a colour value and a default flag, read from the Color and IsDefault
 * attributes, plus the id, name and description its base reads.
 */
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class WeekModelItem : SimpleHouseObject
    {
        private int m_ColorValue;
        private bool m_IsDefault;

        public int ColorValue
        {
            get { return m_ColorValue; }
            set
            {
                if (m_ColorValue != value)
                {
                    m_ColorValue = value;
                    RaisePropertyChanged(() => ColorValue);
                }
            }
        }

        public bool IsDefault
        {
            get { return m_IsDefault; }
            set
            {
                if (m_IsDefault != value)
                {
                    m_IsDefault = value;
                    RaisePropertyChanged(() => IsDefault);
                }
            }
        }

        public override XName NodeName
        {
            get { return "WeekModel"; }
        }

        public override void Load(XElement node)
        {
            if (node == null) return;
            // Both values are parsed into fields directly, so no notification is raised, and a
            // missing or unparseable value gives 0 or false. Color="16711680" gives 16711680,
            // while Color="#FF0000" gives 0.
            int.TryParse(GetElementAttribute(node, "Color"), out m_ColorValue);
            bool.TryParse(GetElementAttribute(node, "IsDefault"), out m_IsDefault);
            // base.Load then stores the element and reads Id, Name and Description.
            base.Load(node);
        }
    }
}
