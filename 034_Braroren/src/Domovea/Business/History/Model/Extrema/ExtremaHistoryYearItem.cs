namespace Braroren.Domovea.Business.History.Model.Extrema
{
	#region Using Directives

	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Xml.Linq;

	using Extrema;
	using Domovea.Business.History.Enums;
	using History;
	using Braroren.Domovea.Business.History.Utils.Extrema;
	using Braroren.Domovea.Helpers.Exceptions;

	#endregion

	/// <summary>
	/// Allow storage of all the data of a year for the extrema history items.
	/// </summary>
	public class ExtremaHistoryYearItem
		: HistoryPeriodItemBase<double, ExtremaHistoryMonthItem>
	{
		#region Protected Fields

		/// <summary>
		/// Only the year is written to the "date" attribute, so the month and day of BeginDate are
		/// dropped on serialization and come back as January 1 on read.
		/// </summary>
		private const string BeginDateFormat = "yyyy";

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ExtremaHistoryYearItem"/> class.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="beginDate">The begin date.</param>
		public ExtremaHistoryYearItem(Measure measure, DateTime beginDate)
			: base(measure, beginDate, HistoryPeriod.Year)
		{
			// Starts with an empty list so Serialize, ComputeValue and FindItem can enumerate
			// without a null check.
			Values = new List<ExtremaHistoryMonthItem>();

			// With no months yet, both extremes hold the calculator default rather than a real
			// reading.
			Min = Calculator.DefaultValue;
			Max = Calculator.DefaultValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExtremaHistoryYearItem"/> class.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="beginDate">The begin date.</param>
		/// <param name="values">The values.</param>
		public ExtremaHistoryYearItem(Measure measure, DateTime beginDate, IList<ExtremaHistoryMonthItem> values)
			: base(measure, beginDate, HistoryPeriod.Year, values)
		{ this.ComputeExtremas(); }

		#endregion

		#region Properties

		/// <summary>
		/// Gets the Minimum.
		/// </summary>
		public double Min { get; private set; }

		/// <summary>
		/// Gets the maximum.
		/// </summary>
		public double Max { get; private set; }

		/// <summary>
		/// Gets a value that indicate if the year is complete.
		/// </summary>
		public override bool IsDataComplete
		{
			get
			{
				if (this.Values == null)
				{
					return false;
				}

				// Complete means exactly twelve month items are stored; duplicates of a month
				// would still count toward the twelve.
				return this.Values.Count() == 12;
			}
		}

		#endregion

		#region Methods

		#region Private

		private void ComputeExtremas()
		{
			// Min and Max of an empty or null list fall back to the calculator default, because
			// LINQ Min() and Max() throw on an empty sequence.
			this.Min = this.Values == null || this.Values.Count == 0 ? Calculator.DefaultValue : this.Values.Select(month => month.Min).Min();

			this.Max = this.Values == null || this.Values.Count == 0 ? Calculator.DefaultValue : this.Values.Select(month => month.Max).Max();
		}

		#endregion

		#region Overrides of HistoryPeriodItemBase<double,ExtremaHistoryMonthItem>

		/// <summary>
		/// Sets the items provided.
		/// </summary>
		/// <param name="items">The items.</param>
		public override void SetValues(IEnumerable<ExtremaHistoryMonthItem> items)
		{
			// The base must store the new items first, since ComputeExtremas reads Values.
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
			return Calculator.GetValue(this.Values.Select(month => month.Value));
		}

		/// <summary>
		/// Tries to find the item stored for the specified date.
		/// </summary>
		/// <param name="date">The date to search.</param>
		/// <returns>The corresponding month item if found; otherwise, a new month item.</returns>
		protected override ExtremaHistoryMonthItem FindItem(DateTime date)
		{
			// SingleOrDefault throws if two months share the same begin date, so each month must
			// appear at most once.
			var foundItem = this.Values.SingleOrDefault(item => item.BeginDate == date);
			// A month that is not found comes back as a new item and is not added to Values here.
			return foundItem ?? new ExtremaHistoryMonthItem(this.Measure, date);
		}

		#endregion

		#region Overrides of HistoryItemBase

		/// <summary>
		/// Serializes the specified instance in a <see cref="string"/> instance.
		/// </summary>
		/// <returns>
		/// The serialized instance.
		/// </returns>
		public override string Serialize()
		{
			// The root element is named after the lowercased measure type, and Deserialize looks
			// it up by the same name.
			var xml =
				new XDocument(
					new XDeclaration("1.0", "utf-8", null),
					new XElement(
						this.Measure.Type.ToString().ToLower(),
						new XAttribute("measure", this.Measure.Id),
						new XAttribute("period", this.HistoryPeriod.ToString()),
						new XAttribute("date", this.BeginDate.ToString(ExtremaHistoryYearItem.BeginDateFormat, CultureInfo.InvariantCulture)),
						new XAttribute("value", this.Calculator.Serialize(this.Value)),
						this.Values.OrderBy(month => month.BeginDate).Select(month => month.AsXml())));

			return xml.ToString(SaveOptions.None);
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

			// Malformed XML makes Parse throw an XmlException before any of the checks below run.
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
			// Enum.Parse is case sensitive here and throws on an unknown period name.
			var period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), periodAttribute.Value);

			// The stored measure id and period must match this instance, so one item's XML is
			// never loaded into another.
			if (this.Measure.Id != id || this.HistoryPeriod != period)
			{
				throw new ArgumentException("The XML does not contains the data for the item", "data");
			}

			var dateAttribute = measureElement.Attribute("date");

			if (dateAttribute == null)
			{
				throw new ArgumentException("The XML is malformed", "data");
			}

			var year = int.Parse(dateAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
			this.BeginDate = new DateTime(year, 1, 1);

			var valueAttribute = measureElement.Attribute("value");

			if (valueAttribute == null)
			{
				throw new ArgumentException("The XML is malformed", "data");
			}

			// Value is set from the attribute here, before SetValues replaces the month list.
			this.Value = this.Calculator.Deserialize(valueAttribute.Value);

			// Descendants never returns null, so the check below never throws; when no "months"
			// elements exist the list simply becomes empty.
			var valuesElement = measureElement.Descendants("months");

			if (valuesElement == null)
			{
				throw new ArgumentException("The XML is malformed", "data");
			}

			IEnumerable<ExtremaHistoryMonthItem> values = valuesElement.Select(dayElement =>
			{
				// Every month is created with the year's begin date, and FromXml sets its actual
				// date from the element.
				var monthItem = new ExtremaHistoryMonthItem(this.Measure, this.BeginDate);
				monthItem.FromXml(dayElement);

				return monthItem;
			});

			// The month query is lazy, so FromXml runs only when the base enumerates it; after
			// that the extremes are recomputed.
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

			var extremaItemBase = item as ExtremaHistoryYearItem;

			if (extremaItemBase == null)
				return false;

			// Measures are compared by reference, so an equal but separate Measure instance does
			// not merge.
			return extremaItemBase.BeginDate == this.BeginDate && extremaItemBase.Measure == Measure;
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

			var extremaItemBase = item as ExtremaHistoryYearItem;

			if (extremaItemBase == null)
			{
				throw new ArgumentException("The item is not an instance of ExtremaHistoryYearItem class.", "item");
			}

			// This calls the typed Merge overload from the base class, not this method again.
			this.Merge(extremaItemBase);
		}

		#endregion

		#endregion
	}
}
