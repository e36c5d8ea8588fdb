/*
 * A list of configuration objects filled from XML. Load takes each child element whose name equals
 * the name given to the constructor, creates a new T through its parameterless constructor, lets
 * that object read the element, and appends it in document order. Load appends without clearing,
 * so a second call keeps the earlier items, and a null container leaves the list unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Practices.Prism.ViewModel;

namespace Braroren.Domovea.Business.HouseConfig.Common
{
    public class EquipmentObjectBaseCollection<T> : List<T> where T : HouseConfigurationObjectBase, new()
    {
        private readonly string _childNodeName = string.Empty;

        public EquipmentObjectBaseCollection(string childNodeName)
        {
            // The name becomes the XName that Load matches child elements against, so a null or
            // empty name is refused up front.
            if  (string.IsNullOrEmpty(childNodeName))
            {
                throw new ArgumentNullException("childNodeName");
            }
            _childNodeName = childNodeName;
        }

        public XName ChildNodeName
        {
            get { return _childNodeName; }
        }

        public virtual void Load(XContainer node)
        {
            if (node == null) return;
            // ToList collects the matching elements before any item is added.
            node.Elements(ChildNodeName).ToList().ForEach(v =>
                                                            {
                                                                T newElement = new T();
                                                                newElement.Load(v);
                                                                Add(newElement);
                                                            });
        }
    }
}
