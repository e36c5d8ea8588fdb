/*
 * Maps item ids to sort positions for one element name, given at construction. LoadNode numbers
 * the matching children in document order, and GetIndex returns the stored position. An unknown id
 * gets int.MaxValue, so unplaced items sort after all known ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Braroren.Evtarix.Business.HouseConfig.Sorting
{
	// Index of an item type (camera, sequence)
	public class ItemsIndex
	{
		//- MEMBERS --------------------------------------------
		private readonly string m_Type;
		private readonly Dictionary<string, int> m_Items = new Dictionary<string, int>();

		//- CONSTRUCTOR ----------------------------------------
		public ItemsIndex( string type )
		{
			m_Type = type;
		}

		//- METHODS --------------------------------------------
		// Get index of an item id
		public int GetIndex( string id )
		{
			int index;
			if( !m_Items.TryGetValue( id, out index ) )
				return int.MaxValue;
			return index;
		}

		public int GetItemIndex( string id )
		{
			return GetIndex( id );
		}

		// Get the dictionary of ids matching index
		public Dictionary<string, int> Items
		{
			get { return m_Items; }
		}

		public int Count
		{
			get { return m_Items.Count; }
		}

		public List<string> DebugList
		{
			get
			{
				// Prints the index with at least two digits before the id, e.g. index 3 and id
				// "cam" give "03 - cam", so the string sort below follows index order while
				// indexes stay under 100.
				List<string> strs = m_Items.Keys.Select( id => string.Format( "{1:D2} - {0}", id, m_Items[id] ) ).ToList();
				strs.Sort();
				return strs;
			}
		}

		//- XML ------------------------------------------------
		public void LoadNode( XElement node )
		{
			int index = 0;
			LoadNode( node, ref index );
		}

		//-- Clear ----------------------------------
		public void Clear()
		{
			m_Items.Clear();
		}

		//-- Load (idx) ----------------------------------
		public void LoadNode( XElement node, ref int index )
		{
			Clear();
			if( node == null )
				return;

			// Browse all ids
			IEnumerable<string> allIds = from id in node.Elements( m_Type ).Select( child => child.Attribute( "id" ).Value ) where !string.IsNullOrEmpty( id ) select id;

			// Only children named after m_Type with a non-empty id get a position. index is
			// advanced through ref, so the caller learns the next free value. Ids must be unique,
			// since Dictionary.Add throws on a repeat.
			foreach( string id in allIds )
				m_Items.Add( id, index++ );
		}

		//-- Add index ---------------------------------------
		public void Add( string id, int index )
		{
			m_Items.Add( id, index );
		}
	}
}
