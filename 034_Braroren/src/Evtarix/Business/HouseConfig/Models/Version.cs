using System;
using System.Linq.Expressions;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Enums;
using System.Xml.Linq;

namespace Braroren.Evtarix.Business.HouseConfig.Models
{
	public class Version : HouseConfigurationObjectBase
	{
		#region Properties
		private NodeType m_ElementType;
		/// <summary>
		/// Accesseur en lecture/écriture publique du type d'element à enregistré.
		/// </summary>
		public NodeType ElementType
		{
			get { return m_ElementType; }
			set
			{
				if (m_ElementType == value)
					return;
				m_ElementType = value;
				RaisePropertyChanged(() => ElementType);
			}
		}

		private string m_Value = string.Empty;
		/// <summary>
		/// Accesseur en lecture de la valeur d'une version d'un noeud.
		/// </summary>
		public string Value
		{
			get { return m_Value; }
			set
			{
				if (m_Value == value)
					return;
				m_Value = value;
				RaisePropertyChanged(() => Value);
			}
		}
		/// <summary>
		/// Nom du noeud Xml de sauvegarde.
		/// </summary>
		public override XName NodeName
		{
			get { return "Version"; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Charge les informations d'une version à partir d'un noeud Xml.
		/// </summary>
		/// <param name="node">
		/// Noeud Xml déjà descendu (i.e. pointé sur le noeud à lire).
		/// </param>
		public override void Load(XElement node)
		{
			if (node == null)
				return;
			base.Load(node);
			// The ElementType attribute is matched case-insensitively. An unknown name gives the
			// enum default, written to the field without notification.
			Enum.TryParse<NodeType>(GetElementAttribute(node, "ElementType"), true, out m_ElementType);
			// Value is the element's concatenated text content, not an attribute.
			Value = node.Value;
		}
	

		/// <summary>
		/// Two versions are equal when their Value strings match, and ElementType is ignored. Two
		/// nulls count as equal; one null against a non-null counts as unequal.
		/// </summary>
		public static bool operator ==(Version a, Version b)
		{
			if (ReferenceEquals(a, b))
				return true;

			if (((object)a == null) || ((object)b == null))
				return false;

			return a.Value == b.Value;
		}

		public static bool operator !=(Version a, Version b)
		{
			return !(a == b);
		}

		protected bool Equals(Version other)
		{
			return string.Equals(m_Value, other.m_Value);
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
				return false;
			if (ReferenceEquals(this, obj))
				return true;
			// Requires an exact type match, so an instance of a derived type never equals a
			// Version.
			if (obj.GetType() != GetType())
				return false;
			return Equals((Version)obj);
		}

		/// <summary>
		/// The hash uses only Value, matching Equals. Changing Value while the object sits in a
		/// hashed collection makes the entry unreachable.
		/// </summary>
		public override int GetHashCode()
		{
			return m_Value == null ? 0 : m_Value.GetHashCode();
		}
		#endregion
	}
}
