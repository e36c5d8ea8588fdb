using System;
using System.Globalization;
using System.Linq.Expressions;
using Braroren.Domovea.Business.HouseConfig.Common;
using System.Xml.Linq;

namespace Braroren.Evtarix.Business.HouseConfig.Models
{
	public class Tarif : HouseConfigurationObjectBase
	{
		#region Properties
		private double m_Cost;
		private int m_Id;

		public int Id
		{
			get { return m_Id; }
			set
			{
				if (m_Id == value)
					return;
				m_Id = value;
				RaisePropertyChanged(() => Id);
			}
		}

		private string m_Name = string.Empty;
		public string Name
		{
			get { return m_Name; }
			set
			{
				if (m_Name == value)
					return;
				m_Name = value;
				RaisePropertyChanged(() => Name);
			}
		}

		public double Cost
		{
			get { return m_Cost; }
			set
			{
				if (m_Cost.Equals(value))
					return;
				m_Cost = value;
				RaisePropertyChanged(() => Cost);
			}
		}

		/// <summary>
		/// Nom du noeud Xml de sauvegarde.
		/// </summary>
		public override XName NodeName
		{
			get { return "Tariff"; }
		}
		#endregion

		#region Methods

		public override void Load(XElement node)
		{
			if (node == null)
				return;
			base.Load(node);
			// Id and Cost are parsed straight into their fields, bypassing the setters, so no
			// change notification fires for them. Unparsable text gives 0. Cost is parsed with
			// the invariant culture, so the decimal separator is a dot whatever the current culture.
			Int32.TryParse(GetElementAttribute(node, "Id"), out m_Id);
			Name = GetElementAttribute(node, "Name");
			Double.TryParse(GetElementAttribute(node, "Cost"), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out m_Cost);

		}
		#endregion
	}
}
