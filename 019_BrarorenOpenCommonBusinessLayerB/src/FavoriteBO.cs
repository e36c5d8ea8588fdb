/*
 * Carries a named favourites record for data contract serialization: an ID, a name and a map from
 * ObjectType to a list of string keys. ID and FavoriteItems can be set only through the
 * constructor or by the serializer, while Name stays writable.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    [DataContract]
    public class FavoriteBO
    {
        private Dictionary<ObjectType, List<string>> m_FavoriteItems;
        private int m_ID;
        private string m_Name;

        [DataMember]
        public Dictionary<ObjectType, List<string>> FavoriteItems
        {
            get { return m_FavoriteItems; }
            private set { m_FavoriteItems = value; }
        }
        [DataMember]
        public int ID
        {
            get { return m_ID; }
            private set { m_ID = value; }
        }
        [DataMember]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public FavoriteBO()
        {
        }

        /// <summary>
        /// Stores the given dictionary itself, not a copy, so later changes made by the caller show
        /// up here.
        /// </summary>
        public FavoriteBO(int id, string name, Dictionary<ObjectType, List<string>> favoritesItems)
        {
            m_ID = id;
            m_Name = name;
            m_FavoriteItems = favoritesItems;
        }
    }
}
