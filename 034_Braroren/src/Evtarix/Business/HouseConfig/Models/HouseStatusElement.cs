using System.Linq.Expressions;
using Braroren.Domovea.Business.HouseConfig.Common;
using System.Xml.Linq;

namespace Braroren.Evtarix.Business.HouseConfig.Models
{
	/// <summary>
	/// Classe HouseStatusElement représentant le niveau de déclenchement et l'icône associés aux capteurs.
	/// </summary>
	public class HouseStatusElement : SimpleHouseObject
	{
		#region Properties

		private string m_IconId;
		/// <summary>
		/// Accesseur en lecture/écriture publique de l'identifiant de l'icône associée.
		/// </summary>
		public string IconId
		{
			get { return m_IconId; }
			set
			{
				// Returning on equal values avoids redundant change notifications to bound views.
				if( m_IconId == value )
					return;
				m_IconId = value;
				RaisePropertyChanged( () => IconId );
			}
		}

		/// <summary>
		/// Nom du noeud Xml de sauvegarde.
		/// </summary>
		public override XName NodeName
		{
			get { return "HouseStatus"; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// A null node leaves the current values untouched. Otherwise the base fields load first,
		/// then IconId, which raises a change notification only when its value differs.
		/// </summary>
		public override void Load( XElement node )
		{
			if( node == null ) return;
			base.Load( node );
			IconId = GetElementAttribute( node, "IconId" );
		}

		#endregion
	}
}
