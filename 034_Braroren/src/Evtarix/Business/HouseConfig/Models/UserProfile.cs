using System.Linq.Expressions;
using Braroren.Domovea.Business.HouseConfig.Common;
using System;
using System.Xml.Linq;

namespace Braroren.Evtarix.Business.HouseConfig.Models
{
	/// <summary>
	/// Classe UserProfile représentant un profil utilisateur enregistré sur le serveur.
	/// </summary>
	public class UserProfile : SimpleHouseObject
	{
		#region Properties

		private bool _isDefaultProfile;
		/// <summary>
		/// Définit si le profil correspond au profil par défaut.
		/// </summary>
		public bool IsDefaultProfile
		{
			get { return _isDefaultProfile; }
			set
			{
				if( _isDefaultProfile == value )
					return;
				_isDefaultProfile = value;
				RaisePropertyChanged( () => IsDefaultProfile );
			}
		}

		/// <summary>
		/// Nom du noeud Xml de sauvegarde.
		/// </summary>
		public override XName NodeName
		{
			get { return "Profile"; }
		}

		#endregion

		#region Methods

		public override void Load( XElement node )
		{
			if( node == null ) return;
			base.Load( node );
			// TryParse writes the backing field directly, so no change notification is raised.
			// Text other than "true" or "false" (case-insensitive) yields false.
			Boolean.TryParse( GetElementAttribute( node, "IsDefaultProfile" ), out _isDefaultProfile );
		}

		#endregion
	}
}
