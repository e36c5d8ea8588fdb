using System.Xml.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;

namespace Braroren.Evtarix.Business.HouseConfig.Models
{
	/// <summary>
	/// Classe SequenceItem représentant le lien vers une séquence de l'habitat.
	/// </summary>
	public class SequenceItem : SimpleEquipmentObject
	{
		#region Properties
		/// <summary>
		/// Nom du noeud Xml de sauvegarde.
		/// </summary>
		public override XName NodeName
		{
			get { return "Sequence"; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Adds nothing to the base load. A null node returns without touching any field.
		/// </summary>
		public override void Load( XElement node )
		{
			if( node == null ) return;
			base.Load( node );
		}

		#endregion
	}
}
