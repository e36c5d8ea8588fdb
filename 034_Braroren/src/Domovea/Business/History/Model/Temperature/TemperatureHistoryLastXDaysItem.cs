namespace Braroren.Domovea.Business.History.Model.Temperature
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Xml.Linq;

	using Braroren.Domovea.Business.History.Enums;
	using Braroren.Domovea.Business.History.Model.History;

	using Temperature;

	#endregion

	/// <summary>
	/// Allow storage of all the data of the last days for the temperature history items
	/// </summary>
	public class TemperatureHistoryLastXDaysItem
		: HistoryPeriodItemBase<double, TemperatureHistoryDayItem>
	{
		#region Protected Fields

		/// <summary>
		/// The day is written in ISO form and parsed exactly with the invariant culture.
		/// </summary>
		private const string BeginDateFormat = "yyyy-MM-dd";

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TemperatureHistoryLastXDaysItem"/> class.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="beginDate">The begin date.</param>
		/// <param name="period">The period.</param>
		/// <param name="numberOfDays">The number of days.</param>
		public TemperatureHistoryLastXDaysItem(Measure measure, DateTime beginDate, HistoryPeriod period, int numberOfDays)
			: base(measure, beginDate, period)
		{
			this.Values = new List<TemperatureHistoryDayItem>();

			this.Min = Calculator.DefaultValue;
			this.Max = Calculator.DefaultValue;

			// This sets the expected day count that IsDataComplete compares against; the
			// constructor that takes values takes it from the period.
			this.NumberOfDays = numberOfDays;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TemperatureHistoryLastXDaysItem"/> class.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="beginDate">The begin date.</param>
		/// <param name="period">The period.</param>
		/// <param name="values">The values.</param>
		public TemperatureHistoryLastXDaysItem(Measure measure, DateTime beginDate, HistoryPeriod period, IList<TemperatureHistoryDayItem> values)
			: base(measure, beginDate, period, values)
		{
			this.NumberOfDays = period == HistoryPeriod.Last30Days ? 30 : 7;
			this.ComputeExtremas();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the Minimum.
		/// </summary>
		public double Min { get; private set; }

		/// <summary>
		/// Gets the Maximum.
		/// </summary>
		public double Max { get; private set; }

		/// <summary>
		/// Gets or sets the number of days to compute.
		/// </summary>
		public int NumberOfDays { get; set; }

		/// <summary>
		/// Gets a boolean indicating if the item contains all data needed.
		/// </summary>
		public override bool IsDataComplete
		{
			get
			{
				if (this.Values == null)
				{
					return false;
				}

				// Complete means the number of stored days equals NumberOfDays exactly, so extra
				// days also count as incomplete.
				return this.Values.Count() == this.NumberOfDays;
			}
		}

		#endregion

		#region Methods

		#region Private

		private void ComputeExtremas()
		{
			// An empty list falls back to the calculator default, because Min() and Max() throw on
			// an empty sequence.
			this.Min = this.Values == null || this.Values.Count == 0 ? Calculator.DefaultValue : this.Values.Select(day => day.Min).Min();

			this.Max = this.Values == null || this.Values.Count == 0 ? Calculator.DefaultValue : this.Values.Select(day => day.Max).Max();
		}

		#endregion

		#region Overrides of HistoryPeriodItemBase<double,TemperatureHistoryDayItem>

		/// <summary>
		/// Intializes the items provided, and then update the Max and Min values.
		/// </summary>
		/// <param name="items">The items.</param>
		public override void SetValues(IEnumerable<TemperatureHistoryDayItem> items)
		{
			base.SetValues(items);

			this.ComputeExtremas();
		}

		/// <summary>
		/// Computes the value from the current items.
		/// </summary>
		/// <returns>
		/// The computed value.
		/// </returns>
		protected override double ComputeValue()
		{
			return Calculator.GetValue(this.Values.Select(day => day.Value));
		}

		/// <summary>
		/// Tries to find the item stored for the specified date.
		/// </summary>
		/// <param name="date">The date to search.</param>
		/// <returns>The corresponding day item if found; otherwise, a new day item.</returns>
		protected override TemperatureHistoryDayItem FindItem(DateTime date)
		{
			// SingleOrDefault throws if two days share the same begin date.
			var foundItem = this.Values.SingleOrDefault(item => item.BeginDate == date);
			return foundItem ?? new TemperatureHistoryDayItem(this.Measure, date);
		}

		#endregion

		#region Overrides of HistoryItemBase

		/// <summary>
		/// Serializes the specified instance in a <see cref="string"/> instance.
		/// </summary>
		/// <returns>
		/// An empty string.
		/// </returns>
		public override string Serialize()
		{
			// This item writes nothing, so any persistence has to go through its day items.
			return string.Empty;
		}

		/// <summary>
		/// Sets the data to the specified instance with a string representation.
		/// </summary>
		/// <param name="data">The string containing the serialized data.</param>
		public override void Deserialize(string data)
		{
			if (string.IsNullOrEmpty(data))
			{
				throw new ArgumentNullException("data");
			}

			var document = XDocument.Parse(data);

			if (document.Root == null)
			{
				throw new ArgumentException("The data does not contains a root XML element", "data");
			}

			var measureElement = document.Element(this.Measure.Type.ToString().ToLower());

			if (measureElement == null)
			{
				throw new ArgumentException("The XML is not valid for the measure type", "data");
			}

			var measureAttribute = measureElement.Attribute("measure");
			var periodAttribute = measureElement.Attribute("period");

			if (measureAttribute == null || periodAttribute == null)
			{
				throw new ArgumentException("The XML is malformed", "data");
			}

			var id = int.Parse(measureAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
			var period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), periodAttribute.Value);

			// The input is one day's XML, so the period must be Day and not this item's own
			// period.
			if (this.Measure.Id != id || HistoryPeriod.Day != period)
			{
				throw new ArgumentException("The XML does not contains the data for the item", "data");
			}

			var dateAttribute = measureElement.Attribute("date");

			if (dateAttribute == null)
			{
				throw new ArgumentException("The XML is malformed", "data");
			}

			var date = DateTime.ParseExact(dateAttribute.Value, TemperatureHistoryLastXDaysItem.BeginDateFormat, CultureInfo.InvariantCulture);
			var temperature = new TemperatureHistoryDayItem(this.Measure, date);
			// The whole measure element is passed down so the day item checks and reads it itself.
			temperature.Deserialize(measureElement.ToString());

			// Each call appends one day to a copy of the list, and SetValues then replaces the
			// list and recomputes the extremes.
			var values = this.Values.ToList();
			values.Add(temperature);

			this.SetValues(values);
		}

		/// <summary>
		/// Determines whether the specified item can be merged with the current instance.
		/// </summary>
		/// <param name="item">The item to merge.</param>
		/// <returns>
		///   <c>true</c> if both items can be merged; otherwise, <c>false</c>.
		/// </returns>
		public override bool CanMerged(HistoryItemBase item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}

			// Only week items can be merged into this one; other item types return false.
			var historyItemBase = item as TemperatureHistoryWeekItem;

			if (historyItemBase == null)
				return false;

			return historyItemBase.BeginDate == this.BeginDate && historyItemBase.Measure == Measure;
		}

		/// <summary>
		/// Merges the specified item to the current one.
		/// </summary>
		/// <param name="item">The item to merge.</param>
		public override void Merge(HistoryItemBase item)
		{
			if (item == null)
			{
				throw new ArgumentNullException("item");
			}

			var weekItem = item as TemperatureHistoryWeekItem;

			if (weekItem == null)
			{
				throw new ArgumentException("The item is not an instance of TemperatureHistoryWeekItem class.", "item");
			}

			// This calls the typed Merge overload from the base class.
			this.Merge(weekItem);
		}

		#endregion

		#endregion
	}
}
