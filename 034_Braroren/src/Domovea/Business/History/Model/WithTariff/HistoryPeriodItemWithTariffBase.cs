namespace Braroren.Domovea.Business.History.Model.WithTariff
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Xml.Linq;

	using Enums;
	using Helpers.Exceptions;
	using History;
	using Braroren.Evtarix.Business.History.Model.History;
	using Utils;

	#endregion

	/// <summary>
	/// Defines history item with a period and that is store for every tariff.
	/// </summary>
	/// <typeparam name="TItem">The type of the new item.</typeparam>
	public abstract class HistoryPeriodItemWithTariffBase<TItem>
		: HistoryPeriodItemBase<double, TItem>
			where TItem : HistoryItemBase
	{
		#region Protected Fields


		/// <summary>
		/// Costs are written with four decimals in the invariant culture, which adds thousands
		/// separators; the parse below allows them.
		/// </summary>
		protected const string CostFormat = "N4";
		#endregion

		#region Private Fields

		/// <summary>
		/// True means the per-tariff costs are out of date and must be filled again before they are
		/// read.
		/// </summary>
		private bool m_IsInValidated;
		private double? m_InternalCost;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="HistoryPeriodItemWithTariffBase&lt;TItem&gt;"/> class.
		/// </summary>
		/// <param name="measure">The measure associated the item.</param>
		/// <param name="beginDate">The begin date of the period.</param>
		/// <param name="historyPeriod">The history period associated with the item.</param>
		/// <param name="subscription">The Subscription.</param>
		protected HistoryPeriodItemWithTariffBase(Measure measure, DateTime beginDate, HistoryPeriod historyPeriod, SubscriptionItem subscription)
			: base(measure, beginDate, historyPeriod)
		{
			if (subscription == null)
			{
				throw new ArgumentNullException("subscription");
			}

			this.CostByTariffs = new HistoryTariffDataItemCollection();
			this.Subscription = subscription;

			// Each tariff starts with the default value and zero cost, so every later lookup finds
			// an entry for each subscription tariff.
			subscription.Tariffs.ToList().ForEach(tariff => this.CostByTariffs.Add(new HistoryTariffDataItem(tariff.Id, this.Calculator.DefaultValue, 0)));
			this.m_IsInValidated = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HistoryPeriodItemWithTariffBase&lt;TItem&gt;"/> class.
		/// </summary>
		/// <param name="measure">The measure associated the item.</param>
		/// <param name="beginDate">The begin date of the period.</param>
		/// <param name="historyPeriod">The history period associated with the item.</param>
		/// <param name="subscription">The Subscription.</param>
		/// <param name="values">The values.</param>
		protected HistoryPeriodItemWithTariffBase(Measure measure, DateTime beginDate, HistoryPeriod historyPeriod, SubscriptionItem subscription, IList<TItem> values)
			: base(measure, beginDate, historyPeriod, values)
		{
			if (subscription == null)
			{
				throw new ArgumentNullException("subscription");
			}

			this.CostByTariffs = new HistoryTariffDataItemCollection();
			this.Subscription = subscription;

			subscription.Tariffs.ToList().ForEach(tariff => this.CostByTariffs.Add(new HistoryTariffDataItem(tariff.Id, this.Calculator.DefaultValue, 0)));
			this.m_IsInValidated = true;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets the start cost by tariff list.
		/// </summary>
		protected HistoryTariffDataItemCollection CostByTariffs { get; private set; }

		/// <summary>
		/// Gets the subscription.
		/// </summary>
		public SubscriptionItem Subscription { get; private set; }

		/// <summary>
		/// Gets the cost for the period.
		/// </summary>
		public double Cost
		{
			get
			{
				if (!this.m_InternalCost.HasValue)
				{
					// The cost is computed once and cached; SetValues and Merge clear the cache.
					this.m_InternalCost = this.ComputeCost();
				}

				return this.m_InternalCost.Value;
			}

			protected set { this.m_InternalCost = value; }
		}
		#endregion

		#region Methods

		#region Protected

		/// <summary>
		/// Computes the cost of each subscription tariff for the specified item.
		/// </summary>
		protected abstract void FillCostsByTariffs();

		/// <summary>
		/// Sets the current value and update the cost.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="cost">The cost.</param>
		protected void SetValueAndCost(double value, double cost)
		{
			this.Value = value;
			// Setting the cost directly stores the cache, so ComputeCost will not run until the
			// cache is cleared.
			this.Cost = cost;
		}

		/// <summary>
		/// Computes the cost.
		/// </summary>
		/// <returns>The cost for the current period.</returns>
		protected double ComputeCost()
		{
			if (this.m_IsInValidated)
			{
				this.FillCostsByTariffs();
				// Validate runs after the fill so later reads reuse the filled tariffs until
				// Invalidate is called.
				this.Validate();
			}

			return this.CostByTariffs.Select(item => item.Cost).Sum();
		}

		#endregion

		#region Public

		/// <summary>
		/// Gets a computed cost of the current item filter by a list of tariffs.
		/// </summary>
		/// <param name="tariffs">The tariffs of choice.</param>
		/// <returns>A double</returns>
		public double GetFilteredCost(IEnumerable<int> tariffs = null)
		{
			// A null filter means all tariffs, and the cached total is returned.
			if (tariffs == null)
			{
				return this.Cost;
			}

			if (this.m_IsInValidated)
			{
				this.FillCostsByTariffs();
				this.Validate();
			}

			return this.CostByTariffs.GetItemsByTariffs(tariffs).Select(item => item.Cost).Sum();
		}

		/// <summary>
		/// Gets a computed value of the current item filter by a list of tariffs.
		/// </summary>
		/// <param name="tariffs">The tariffs of choice.</param>
		/// <returns>A double</returns>
		public double GetFilteredValue(IEnumerable<int> tariffs = null)
		{
			if (tariffs == null)
			{
				return this.Value;
			}

			if (this.m_IsInValidated)
			{
				this.FillCostsByTariffs();
				this.Validate();
			}

			IEnumerable<double> values = this.CostByTariffs.GetItemsByTariffs(tariffs).Select(item => item.Value);

			return base.Calculator.GetValue(values);
		}

		/// <summary>
		/// Gets the cost of the item by tariff.
		/// </summary>
		/// <param name="tariffId">The tariff identifier.</param>
		/// <returns>The cost of the item for the unique tariff.</returns>
		public double GetCostByTariff(int tariffId)
		{
			if (this.CostByTariffs == null)
			{
				// The constructors always set this collection, so the NaN result applies only if
				// it is later cleared.
				return double.NaN;
			}

			if (this.m_IsInValidated)
			{
				this.FillCostsByTariffs();
				this.Validate();
			}

			if (!this.CostByTariffs.Contains(tariffId))
			{
				throw new ArgumentException("The subscription for the associated measure does not contains the tariff with the specified id", "tariffId");
			}

			return this.CostByTariffs[tariffId].Cost;
		}

		/// <summary>
		/// Gets the value of the item by tariff.
		/// </summary>
		/// <param name="tariffId">The tariff identifier.</param>
		/// <returns>The value of the item for the unique tariff.</returns>
		public double GetValueByTariff(int tariffId)
		{
			if (this.CostByTariffs == null)
			{
				return base.Calculator.DefaultValue;
			}

			if (this.m_IsInValidated)
			{
				this.FillCostsByTariffs();
				this.Validate();
			}

			if (!this.CostByTariffs.Contains(tariffId))
			{
				throw new ArgumentException("The subscription for the associated measure does not contains the tariff with the specified id", "tariffId");
			}

			return this.CostByTariffs[tariffId].Value;
		}

		#endregion


		#endregion

		#region Validation and Xml

		/// <summary>
		/// Invalidates the instance for cost computing.
		/// </summary>
		public void Invalidate()
		{
			this.m_InternalCost = null;

			if (this.m_IsInValidated)
			{
				return;
			}

			this.m_IsInValidated = true;
		}

		/// <summary>
		/// Validates the instance to avoid multiple cost computing when not needed.
		/// </summary>
		protected void Validate()
		{
			this.m_IsInValidated = false;
		}

		/// <summary>
		/// Gets a list of element with values that can be use to serialize the data, group by tariff.
		/// </summary>
		/// <returns>A list of elements</returns>
		public IEnumerable<XElement> DataByTariffAsXml()
		{
			// Tariffs that still hold the default value are left out, so unused tariffs write no
			// element.
			return this.CostByTariffs.Where(item => !item.Value.Equals(base.Calculator.DefaultValue)).Select(
				item => new XElement(
						"value",
						new XAttribute("tariff", item.TariffId.ToString(CultureInfo.InvariantCulture)),
						new XAttribute("value", base.Calculator.Serialize(item.Value)),
						new XAttribute("cost", item.Cost.ToString(HistoryPeriodItemWithTariffBase<TItem>.CostFormat, CultureInfo.InvariantCulture))));
		}

		/// <summary>
		/// Sets the data with the specified Xml element.
		/// </summary>
		/// <param name="elements">The elements used to create costs by tariff instances.</param>
		public void DataByTariffFromXml(IEnumerable<XElement> elements)
		{
			if (elements == null)
			{
				throw new ArgumentNullException("elements");
			}

			// ToList runs the checks right away, so a bad element throws partway through and
			// leaves earlier tariffs already updated.
			elements.ToList().ForEach(
				element =>
				{
					if (element.Name.LocalName != "value")
					{
						throw new ArgumentException("The XML is malformed", "element");
					}

					var tariffAttribute = element.Attribute("tariff");
					var valueAttribute = element.Attribute("value");
					var costAttribute = element.Attribute("cost");

					if (tariffAttribute == null || valueAttribute == null || costAttribute == null)
					{
						throw new ArgumentException("The XML is malformed", "element");
					}

					var tariffId = int.Parse(tariffAttribute.Value, CultureInfo.InvariantCulture);
					var value = base.Calculator.Deserialize(valueAttribute.Value);
					// The allowed styles accept a leading sign, so a negative cost parses.
					var cost = double.Parse(costAttribute.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);

					var tariff = this.CostByTariffs.SingleOrDefault(item => item.TariffId == tariffId);

					if (tariff == null)
					{
						// Tariffs that are not in the subscription are ignored, not treated as
						// errors.
						return;
					}

					tariff.Value = value;
					tariff.Cost = cost;
				});
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Intializes the items provided, and then update the isInvalidated.
		/// </summary>
		/// <param name="items">The items.</param>
		public override void SetValues(IEnumerable<TItem> items)
		{
			base.SetValues(items);

			// The items changed, so both the tariff split and the cached cost must be rebuilt.
			this.m_IsInValidated = true;
			this.m_InternalCost = null;
		}

		/// <summary>
		/// Merges the specified history item value to the current one.
		/// </summary>
		/// <remarks>Doesn't merge items list values.</remarks>
		/// <param name="historyItem">The history item to merge.</param>
		public override void Merge(HistoryPeriodItemBase<double, TItem> historyItem)
		{
			base.Merge(historyItem);

			// Merge can change the value, so the tariff split and the cached cost are rebuilt on
			// the next read.
			this.m_IsInValidated = true;
			this.m_InternalCost = null;
		}

		#endregion
	}
}
