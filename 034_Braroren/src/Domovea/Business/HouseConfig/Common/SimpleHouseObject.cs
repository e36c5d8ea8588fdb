/*
 * A configuration object with an id, a name and a description. Each property raises change
 * notification only when its value actually changes. Load stores the element through the base and
 * then reads same-named attributes from it.
 */
using System.Xml.Linq;

namespace Braroren.Domovea.Business.HouseConfig.Common
{
    public class SimpleHouseObject : HouseConfigurationObjectBase
    {
        private string m_Description;
        private int m_Id;
        private string m_Name;

        public int Id
        {
            get { return m_Id; }
            set
            {
                if (m_Id != value)
                {
                    m_Id = value;
                    RaisePropertyChanged(() => Id);
                }
            }
        }

        public string Name
        {
            get { return m_Name; }
            set
            {
                if (m_Name != value)
                {
                    m_Name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }

        public string Description
        {
            get { return m_Description; }
            set
            {
                if (m_Description != value)
                {
                    m_Description = value;
                    RaisePropertyChanged(() => Description);
                }
            }
        }

        public override XName NodeName
        {
            // Subclasses that don't override this, such as SimpleEquipmentObject, also report
            // "Camera".
            get { return "Camera"; }
        }

        public override void Load(XElement node)
        {
            if (node == null) return;
            base.Load(node);
            // The parse writes the field directly, so no Id notification is raised. int.TryParse
            // sets its output to 0 on failure: Id="12" gives 12, while Id="x" or a missing
            // attribute gives 0.
            int.TryParse(GetElementAttribute(node, "Id"), out m_Id);
            // Name and Description go through their setters and become null when the attribute is
            // missing or empty.
            Name = GetElementAttribute(node, "Name");
            Description = GetElementAttribute(node, "Description");
        }
    }
}
