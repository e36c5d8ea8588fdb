/*
 * Loads a sort-index document and splits it into four indexes (sequences, cameras, favorites and
 * per-group orders), each read from its own section under the root. Callers then fetch the index
 * they need to order items. Load must run before any getter yields positions, and each Load first
 * clears the previous contents.
 */
using System.Xml.Linq;

namespace Braroren.Evtarix.Business.HouseConfig.Sorting
{
	//! Sort indexes facility
	public class SortIndexes
	{
		//- PUBLIC ---------------------------------------------
		// Type of items
		public enum ItemType
		{
			Camera,
			Sequence,
			Device,
			Group,
			Shortcut,
			GroupShortcut
		};

		//- MEMBERS --------------------------------------------
		private readonly ItemsIndex m_Sequences = new ItemsIndex( ItemType.Sequence.ToString() );
		private readonly ItemsIndex m_Cameras = new ItemsIndex( ItemType.Camera.ToString() );
		private readonly MultiIndex m_Favorites = new MultiIndex();
		private readonly GroupIndex m_Groups = new GroupIndex();
		/// <summary>
		/// Contient le sort-indexes.xml
		/// </summary>
		private XElement m_Root;

		//- XML ------------------------------------------------
		/// <summary>
		/// Retourne le sort-indexes.xml sous forme de XDocument
		/// </summary>
		public XDocument Read()
		{
			// The stored root already belongs to the loaded document, so XDocument adds a copy of
			// it, and changes to the returned document do not reach m_Root.
			return new XDocument( m_Root );
		}

		/// <summary>
		/// Charge le sort-indexes.xml dans un XElement
		/// </summary>
		public void Load( XDocument doc )
		{
			Clear();
			m_Root = doc.Root;
			// A document without a root leaves every index empty and m_Root null.
			if( m_Root == null )
				return;

			m_Sequences.LoadNode( m_Root.Element( "Sequences" ) );
			m_Cameras.LoadNode( m_Root.Element( "Cameras" ) );
			m_Favorites.LoadNode( m_Root.Element( "Favorites" ) );
			m_Groups.LoadNode( m_Root.Element( "Groups" ) );
		}

		//-- Clear ---------------------------------------------
		public void Clear()
		{
			m_Sequences.Clear();
			m_Cameras.Clear();
			m_Favorites.Clear();
			m_Groups.Clear();
		}

		// -- METHODS --------------------------------------------
		public ItemsIndex GetCameraIndex()
		{
			return m_Cameras;
		}

		public ItemsIndex GetSequencesIndex()
		{
			return m_Sequences;
		}

		public MultiIndex GetFavoritesIndex()
		{
			return m_Favorites;
		}

		public MultiIndex GetGroupsIndex( string idGroup )
		{
			return m_Groups.GetIndex( idGroup );
		}
	}
}
