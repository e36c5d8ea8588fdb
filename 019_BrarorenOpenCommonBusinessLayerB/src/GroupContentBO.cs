/*
 * Holds, for one id, lists of strings keyed by ObjectType. The id goes to the AObjectBO base
 * constructor together with two empty strings.
 */
using System;
using System.Collections.Generic;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    [DataContract()]
    public class GroupContentBO : AObjectBO
    {
        private Dictionary<ObjectType, List<String>> m_GroupItems;

        public Dictionary<ObjectType, List<String>> GroupItems
        {
            get { return m_GroupItems; }
            set { m_GroupItems = value; }
        }

        public GroupContentBO()
        {           
        }

        public GroupContentBO(Int32 id, Dictionary<ObjectType, List<String>> items)
            : base(id, string.Empty, string.Empty)
        {
            // The caller's dictionary is stored by reference, not copied, so later changes to it
            // show here; a null dictionary is accepted as is.
            m_GroupItems = items;
        }
    }
}
