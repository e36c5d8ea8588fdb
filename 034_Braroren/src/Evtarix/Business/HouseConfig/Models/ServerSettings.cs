using Braroren.Domovea.Business.HouseConfig.Common;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace Braroren.Evtarix.Business.HouseConfig.Models
{
	/// <summary>
	/// Classe qui représente les paramètres généraux du serveur (link-kit)
	/// </summary>
	public class ServerSettings : HouseConfigurationObjectBase
	{
		#region Properties
		private string _currencySymbol = string.Empty;
		///<summary>
		/// Accesseur en lecture/écriture publique du symbole nommantion (ex: CHF, $, CAN,...)
		/// </summary>
		public string CurrencySymbol
		{
			get { return _currencySymbol; }
			set
			{
				// The equality check keeps bindings from refreshing when the same symbol is
				// reloaded.
				if (_currencySymbol == value)
					return;
				_currencySymbol = value;
				RaisePropertyChanged(() => CurrencySymbol);
			}
		}

		/// <summary>
		/// Nom du noeud Xml de sauvegarde.
		/// </summary>
		public override XName NodeName
		{
			get { return "ServerSettings"; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Charge les paramètres du serveur à partir d'un noeud Xml.
		/// </summary>
		/// <param name="node">
		/// Noeud Xml déjà descendu (i.e. pointé sur le noeud à lire).
		/// </param>
		public override void Load(XElement node)
		{
			if (node == null)
				return;
			base.Load(node);
			// The currency symbol is display text only and is stored as read, without validation.
			CurrencySymbol = GetElementAttribute(node, "CurrencySymbol");
		}
		#endregion
	}
}
