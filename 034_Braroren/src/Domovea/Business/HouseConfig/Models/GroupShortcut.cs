/*
 * Represents one shortcut entry of a group. Id comes from an Id attribute, and GroupId comes from
 * the element's own text. Unlike the other models here, it throws InvalidOperationException when
 * either value is not an integer, instead of falling back to a default.
 */
using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;

namespace Braroren.Domovea.Business.HouseConfig.Models
{
    public class GroupShortcut : HouseConfigurationObjectBase
    {
        private int m_id;
        private int m_groupId;

	    public int Id
	    {
			get { return m_id; }
	        set
	        {
	            if (m_id == value)
                    return;

                m_id = value;
                RaisePropertyChanged(() => Id);
	        }
	    }

	    public int GroupId
	    {
            get { return m_groupId; }
            set
            {
                if (m_groupId == value)
                    return;

                m_groupId = value;
                RaisePropertyChanged(() => GroupId);
            }
	    }

        public override XName NodeName
        {
            get { return "GroupShortcutID"; }
        }

	    public override void Load(XElement node)
	    {
	        if(node==null)
	            return;

            base.Load(node);

	        // A missing Id attribute also fails TryParse and throws.
	        if (!int.TryParse(GetElementAttribute(node, "Id"), out m_id))
	        {
	            throw new System.InvalidOperationException();
	        }

	        // node.Value joins all the text inside the element, so Id="2" with text 15 yields Id 2
	        // and GroupId 15. int.TryParse also accepts whitespace around the number.
	        if (!int.TryParse(node.Value, out m_groupId))
	        {
                throw new System.InvalidOperationException();
	        }
	    }
    }
}
