using System.Linq.Expressions;
using Braroren.Domovea.Business.HouseConfig.Common;
using System.Xml.Linq;

namespace Braroren.Evtarix.Business.HouseConfig.Models
{
	/// <summary>
	/// Classe représentant une propriété de métadonnée d'un élément de la maison.
	/// <remarks>
	/// Les propriétés de métadonnées ne sont pas stockées. Elles permettent de sérialiser les propriétés de n'importe quel autre élement en Xml.
	/// Les métadonnées sont principalement utilisées à l'export TXT de la config maison.
	/// </remarks>
	/// </summary>
	public class MetaDataProperty : HouseConfigurationObjectBase
	{
		#region Properties
		private string _name = string.Empty;
		/// <summary>
		/// Accesseur en lecture/écriture publique du nom de la métadonnée.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set
			{
				// Equal values return early, so no PropertyChanged is raised for a no-op
				// assignment.
				if (_name == value)
					return;
				_name = value;
				RaisePropertyChanged(() => Name);
			}
		}

		private string _value = string.Empty;
		/// <summary>
		/// Accesseur de la valeur de la propriété de métadonnée.
		/// </summary>
		public string Value
		{
			get { return _value; }
			set
			{
				if (_value == value)
					return;
				_value = value;
				RaisePropertyChanged(() => Value);
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Nom du noeud Xml de sauvegarde.
		/// </summary>
		public override XName NodeName
		{
			get { return "MetaDataProperty"; }
		}

		/// <summary>
		/// A null node leaves Name and Value unchanged. Name comes from the "Name" attribute, and
		/// Value from an attribute also called "MetaDataProperty", the same as the node name.
		/// </summary>
		public override void Load(XElement node)
		{
			if (node == null)
				return;
			base.Load(node);
			Name = GetElementAttribute(node, "Name");
			Value = GetElementAttribute(node, "MetaDataProperty");
		}
		#endregion
	}
}
