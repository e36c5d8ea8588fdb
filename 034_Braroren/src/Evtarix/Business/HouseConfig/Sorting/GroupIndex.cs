/*
 * Keeps one MultiIndex per group id, each built from the child element carrying that id, and
 * returns it by id. LoadNode only empties existing indexes and never removes keys, so a group from
 * an earlier load still gets an empty index from GetIndex rather than null.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Braroren.Evtarix.Business.HouseConfig.Sorting
{
	// Index of indexes (multi index), one group is split in one subgroup
	public class GroupIndex
	{
		//- MEMBERS --------------------------------------------
		private readonly Dictionary<string, MultiIndex> m_Groups = new Dictionary<string, MultiIndex>();

		//-- Clear ---------------------------------------------
		public void Clear()
		{
			foreach( MultiIndex index in m_Groups.Values )
				index.Clear();
		}

		//-- LoadNode ------------------------------------------
		public void LoadNode( XElement node )
		{
			Clear();
			if( node == null )
				return;
			foreach( XElement child in node.Elements() )
			{
				string id = child.Attribute( "id" ).Value;
				if( string.IsNullOrEmpty( id ) )
					continue;

				MultiIndex index;
				// A repeated group id reuses the same MultiIndex, whose LoadNode clears it first,
				// so the last child with that id wins.
				if( !m_Groups.TryGetValue( id, out index ) )
				{
					index = new MultiIndex();
					m_Groups.Add( id, index );
				}

				index.LoadNode( child );
			}
		}

		//-- GetIndex ------------------------------------------
		public MultiIndex GetIndex( string groupId )
		{
			MultiIndex index;
			if( !m_Groups.TryGetValue( groupId, out index ) )
				return null;

			return index;
		}
	}
}
