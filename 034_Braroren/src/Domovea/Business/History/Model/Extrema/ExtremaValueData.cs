namespace Braroren.Domovea.Business.History.Model.Extrema
{
	#region Using Directives

	using System;
	using System.Globalization;
	using System.Xml.Linq;

	using Braroren.Domovea.Business.History.Utils;
	using Braroren.Domovea.Business.History.Utils.Extrema;
	using Braroren.Domovea.Helpers.Exceptions;

	using Domovea.Business.History.Enums;
	using History;

	#endregion

	/// <summary>
	/// Defines a value data for day period from extrema history measure.
	/// </summary>
	public class ExtremaValueData
		: HistoryItemBase
	{
		#region Private Fields

		/// <summary>
		/// Each instance has its own calculator, which is used for the default value and for text
		/// conversion.
		/// </summary>
		private readonly IHistoryCalculator<double> _Calculator = new ExtremaHistoryCalculator();

		/// <summary>
		/// Writes the hour of day as two digits, 00 to 23.
		/// </summary>
		private const string ValueDateFormat = "HH";
		/// <summary>
		/// For TimeSpan, "hh" means hours 0 to 23 of a TimeSpan, so the "HH" text written by AsXml
		/// reads back as the same hour.
		/// </summary>
		private const string ParseValueDateFormat = "hh";

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ExtremaValueData"/> class to be use for unspecified values.
		/// </summary>
		/// <param name="beginDate">The begin date.</param>
		public ExtremaValueData(DateTime beginDate)
		{
			this.BeginDate = beginDate;

			// Both extremes start at the calculator default to mark a slot that has no reading
			// yet.
			this.Minimum = this._Calculator.DefaultValue;
			this.Maximum = this._Calculator.DefaultValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExtremaValueData"/> class.
		/// </summary>
		/// <param name="beginDate">The begin date.</param>
		/// <param name="minimum">The minimum.</param>
		/// <param name="maximum">The maximum.</param>
		public ExtremaValueData(DateTime beginDate, double minimum, double maximum)
		{
			this.BeginDate = beginDate;

			this.Minimum = minimum;
			this.Maximum = maximum;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the minimum.
		/// </summary>
		public double Minimum { get; private set; }

		/// <summary>
		/// Gets the maximum.
		/// </summary>
		public double Maximum { get; private set; }

		#endregion

		#region Methods

		/// <summary>
		/// Returns the <see cref="XElement"/> representation of the current instance.
		/// </summary>
		/// <returns>
		/// A <see cref="XElement"/> instance.
		/// </returns>
		public XElement AsXml()
		{
			// Only the hour of BeginDate is written, so the caller must supply the day when
			// reading it back.
			return new XElement(
				"hour",
				new XAttribute("h", this.BeginDate.ToString(ExtremaValueData.ValueDateFormat, CultureInfo.InvariantCulture)),
				new XAttribute("min", this._Calculator.Serialize(this.Minimum)),
				new XAttribute("max", this._Calculator.Serialize(this.Maximum)));
		}

		/// <summary>
		/// Sets data using the specified XML element.
		/// </summary>
		/// <param name="element">The element.</param>
		public void FromXml(XElement element)
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(element, "element");

			if (element.Name.LocalName != "hour")
			{
				throw new ArgumentException("The XML element has not the good name 'hour'", "element");
			}

			var dateAttribute = element.Attribute("h");
			if (dateAttribute == null)
			{
				throw new ArgumentException("The XML element has not the attribute 'h'", "element");
			}

			var timeSpan = TimeSpan.ParseExact(dateAttribute.Value, ExtremaValueData.ParseValueDateFormat, CultureInfo.InvariantCulture);
			// The hour is added to the current BeginDate, so it must hold midnight of the day
			// before this call; calling it twice adds the hour twice.
			this.BeginDate = this.BeginDate.Add(timeSpan);

			var minAttribute = element.Attribute("min");
			if (minAttribute == null)
			{
				throw new ArgumentException("The XML element has not the attribute 'min'", "element");
			}

			this.Minimum = this._Calculator.Deserialize(minAttribute.Value);

			var maxAttribute = element.Attribute("max");
			if (maxAttribute == null)
			{
				throw new ArgumentException("The XML element has not the attribute 'max'", "element");
			}

			this.Maximum = this._Calculator.Deserialize(maxAttribute.Value);
		}

		#endregion

		#region Implementation of IHistoryItem

		/// <summary>
		/// Serializes the specified instance in a <see cref="string"/> instance, don't use it for this implementation.
		/// </summary>
		/// <exception cref="InvalidOperationException">Must use the <see cref="AsXml"/> method for serialization.</exception>
		public override string Serialize()
		{
			throw new InvalidOperationException("Must use the AsXml() method for serialization.");
		}

		/// <summary>
		/// Sets the data to the specified instance with a string representation, don't use it for this implementation.
		/// </summary>
		/// <param name="datas">The data to set at the instance.</param>
		/// <exception cref="InvalidOperationException">Must use the <see cref="FromXml"/>(XElement) method for serialization.</exception>
		public override void Deserialize(string datas)
		{
			throw new InvalidOperationException("Must use the FromXml(XElement) method for serialization.");
		}

		/// <summary>
		/// Determines whether the specified item can be merged with the current instance.
		/// </summary>
		/// <param name="item">The item to merge.</param>
		/// <returns>
		///   <c>true</c> if both items can be merged; otherwise, <c>false</c>.
		/// </returns>
		/// <exception cref="ArgumentNullException">When the <paramref name="item"/> is <c>null</c>.</exception>
		public override bool CanMerged(HistoryItemBase item)
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

			var third = item as ExtremaValueData;

			// First, check if both are the same type.
			if (third == null)
			{
				return false;
			}

			// Then check the begin date is the same.
			return third.BeginDate == this.BeginDate;
		}

		/// <summary>
		/// Merges the specified item to the current one.
		/// </summary>
		/// <param name="item">The item to merge.</param>
		/// <exception cref="ArgumentNullException">When the <paramref name="item"/> is <c>null</c>.</exception>
		/// <exception cref="ArgumentException">When the <paramref name="item"/> is not the same type as the current instance.</exception>
		public override void Merge(HistoryItemBase item)
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

			var data = item as ExtremaValueData;

			if (data == null)
			{
				throw new ArgumentException("The item is not an instance of ExtremaValueData class.", "item");
			}

			// Merge overwrites both values with the other item's values rather than taking the
			// lower and higher of the two.
			this.Minimum = data.Minimum;
			this.Maximum = data.Maximum;
		}

		#endregion
	}
}
