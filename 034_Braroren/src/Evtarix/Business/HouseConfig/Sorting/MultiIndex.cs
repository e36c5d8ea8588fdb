/*
 * Holds positions for several item types in one numbering, keeping one ItemsIndex per
 * SortIndexes.ItemType. LoadNode reads children in document order, takes each element name as the
 * type and shares one counter across all types, so positions can be compared between types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Braroren.Evtarix.Business.HouseConfig.Sorting
{
	// Index for whole house-config
	public class MultiIndex
	{
		//-- MEMBERS --------------------------------------------
		private readonly Dictionary< SortIndexes.ItemType, ItemsIndex > m_Indexes = new Dictionary< SortIndexes.ItemType, ItemsIndex >();

		//-- XML ------------------------------------------------
		public void LoadNode( XElement node )
		{
			Clear();
			if( node == null )
				return;

			int index = 0;
			foreach( XElement child in node.Elements() )
			{
				string id = child.Attribute( "id" ).Value;
				if( string.IsNullOrEmpty( id ) )
					continue;

				try
				{
					// Enum.Parse is case-sensitive here. A name that matches no ItemType throws,
					// the exception is swallowed below, and the child is skipped without taking a
					// position, e.g. Camera a, Foo b, Sequence c give a=0 and c=1.
					SortIndexes.ItemType type = ( SortIndexes.ItemType )Enum.Parse( typeof( SortIndexes.ItemType ), child.Name.LocalName );
					ItemsIndex itemsIndex;
					if( !m_Indexes.TryGetValue( type, out itemsIndex ) )
					{
						itemsIndex = new ItemsIndex( type.ToString() );
						m_Indexes.Add( type, itemsIndex );
					}

					// index++ runs before Add, so a repeated id within a type, caught below, still
					// uses up a position.
					itemsIndex.Add( id, index++ );
				}
				catch( Exception )
				{ }
			}
		}

		public int Count
		{
			get { return m_Indexes.Values.Sum( index => index.Count ); }
		}
		public List< string > DebugList
		{
			get
			{
				var strs = new List< string >();
				foreach( SortIndexes.ItemType type in m_Indexes.Keys )
					strs.AddRange( m_Indexes[ type ].DebugList );
				strs.Sort();

				return strs;
			}
		}

		//-- METHODS --------------------------------------------
		public int GetItemIndex( SortIndexes.ItemType itemType, string itemId )
		{
			ItemsIndex ii;
			if( !m_Indexes.TryGetValue( itemType, out ii ) )
				return int.MaxValue;
			return ii.GetIndex( itemId );
		}
		//-- Clear ------------------------------------------
		public void Clear()
		{
			foreach( ItemsIndex itemsIndex in m_Indexes.Values )
				itemsIndex.Clear();
		}
	}
}
