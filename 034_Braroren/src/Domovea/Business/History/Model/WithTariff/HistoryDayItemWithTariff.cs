using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Model.WithTariff
{
	/// <summary>
	/// Day history value container.
	/// </summary>
	public class HistoryDayItemWithTariff : HistoryPeriodItemWithTariffBase<HistoryHourItemWithTariff>
	{
		/// <summary>
		/// The date format.
		/// </summary>
		private const string BeginDateFormat = "yyyy-MM-dd";

		/// <summary>
		/// The date day format.
		/// </summary>
		private const string DateDayFormat = "dd";

		/// <summary>
		/// The date month format.
		/// </summary>
		private const string OptionalDateMonthFormat = "MM";

		/// <summary>
		/// The date year format.
		/// </summary>
		private const string OptionalDateYearFormat = "yyyy";

		/// <summary>
		/// Initializes a new instance of the <see cref="HistoryDayItemWithTariff"/> class.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="beginDate">The begin date.</param>
		public HistoryDayItemWithTariff(Model.History.Measure measure, DateTime beginDate)
			: this(measure, beginDate, measure.CurrentSubscription)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HistoryDayItemWithTariff"/> class.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="beginDate">The begin date.</param>
		/// <param name="subscription">The subscription.</param>
		public HistoryDayItemWithTariff(Model.History.Measure measure, DateTime beginDate, SubscriptionItem subscription)
			: base(measure, beginDate, HistoryPeriod.Day, subscription)
		{
			Values = new List<HistoryHourItemWithTariff>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HistoryDayItemWithTariff"/> class.
		/// </summary>
		/// <param name="measure">The measure.</param>
		/// <param name="beginDate">The begin date.</param>
		/// <param name="subscription">The subscription.</param>
		/// <param name="values">The values.</param>
		public HistoryDayItemWithTariff(Model.History.Measure measure, DateTime beginDate, SubscriptionItem subscription, IList<HistoryHourItemWithTariff> values)
			: base(measure, beginDate, HistoryPeriod.Day, subscription, values)
		{
		}

		#region IHistoryItem members

		/// <summary>
		/// Gets a value indicating whether this instance contains all the required data for the current period.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if this instance is data complete; otherwise, <c>false</c>.
		/// </value>
		public override bool IsDataComplete
		{
			get
			{
				if (Values == null)
				{
					return false;
				}

				// A day counts as complete only with exactly 24 hour items, so a day with a
				// daylight saving change (23 or 25 hours) never reports complete.
				return Values.Count == 24;
			}
		}

		#endregion IHistoryItem members

		/// <summary>
		/// Computes the value for the history item.
		/// </summary>
		/// <returns>The computed value.</returns>
		protected override double ComputeValue()
		{
			return Calculator.GetValue(Values.Select(hour => hour.Value));
		}

		/// <summary>
		/// Finds the item at the specified date in the Values collection property. If no item is found, a new item is created but not added to the collection.
		/// </summary>
		/// <param name="date">The date.</param>
		/// <returns>The item at the specified date or a new item.</returns>
		protected override HistoryHourItemWithTariff FindItem(DateTime date)
		{
			// SingleOrDefault throws if two hours share the same BeginDate, so Values must never
			// hold duplicate hours.
			HistoryHourItemWithTariff item = Values.SingleOrDefault(i => i.BeginDate == date);

			return item ?? new HistoryHourItemWithTariff(Measure, date);
		}

		#region Manage tariffs

		/// <summary>
		/// Fills the costs by tariffs according to the values.
		/// </summary>
		protected override void FillCostsByTariffs()
		{
			CostByTariffs.ToList().ForEach(item =>
			                               {
				                               // Costs add up directly; quantities go through
				                               // Calculator, which decides how the measure
				                               // combines.
				                               item.Cost = Values.Select(day => day.GetCostByTariff(item.TariffId)).Sum();
				                               item.Value = Calculator.GetValue(Values.Select(day => day.GetValueByTariff(item.TariffId)));
			                               });
		}

		#endregion Manage tariffs

		#region Serialization

		/// <summary>
		/// Returns an XML element that represents the current instance.
		/// </summary>
		/// <returns>
		/// An XML element that represents the current instance.
		/// </returns>
		public XElement AsXml(bool withMonthAndYear = false)
		{
			// A null attribute is skipped by LINQ to XML, so 'm' and 'y' only appear when
			// withMonthAndYear is true.
			var document = new XElement("day",
				new XAttribute("d", BeginDate.ToString(DateDayFormat, CultureInfo.InvariantCulture)),
				withMonthAndYear ? new XAttribute("m", BeginDate.ToString(OptionalDateMonthFormat, CultureInfo.InvariantCulture)) : null,
				withMonthAndYear ? new XAttribute("y", BeginDate.ToString(OptionalDateYearFormat, CultureInfo.InvariantCulture)) : null,
				 new XAttribute("value", Calculator.Serialize(Value)),
				 new XAttribute("cost", Cost.ToString(CostFormat, CultureInfo.InvariantCulture)),
				 DataByTariffAsXml());

			return document;
		}

		/// <summary>
		/// From the XML DOM element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="isTariffDataInvalid"></param>
		public void FromXml(XElement element, bool isTariffDataInvalid)
		{
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			if (element.Name.LocalName != "day")
			{
				throw new ArgumentException("The XML element has not the good name 'day'", "element");
			}

			XAttribute day = element.Attribute("d");
			if (day == null)
			{
				throw new ArgumentException("The XML element has not the attribute 'd'", "element");
			}
			// Parsed as a plain integer, so "5" and "05" both work; a day outside the month makes
			// the DateTime constructor throw.
			int d = int.Parse(day.Value, CultureInfo.InvariantCulture);

			XAttribute month = element.Attribute("m");
			XAttribute year = element.Attribute("y");
			// Month and year must come together; either alone would mix a parsed part with a part
			// kept from the current BeginDate.
			if ((month != null && year == null) || (month == null && year != null))
			{
				throw new ArgumentException("The XML element has not the attribute 'm' or 'y'", "element");
			}
			int m = BeginDate.Month;
			if (month != null)
			{
				m = int.Parse(month.Value, CultureInfo.InvariantCulture);
			}
			int y = BeginDate.Year;
			if (year != null)
			{
				y = int.Parse(year.Value, CultureInfo.InvariantCulture);
			}
			// Without 'm' and 'y' the month and year are kept from the BeginDate set at
			// construction, so the item must already sit in the right month before this call; e.g.
			// d="05" on an item begun 2020-03-01 gives 2020-03-05.
			BeginDate = new DateTime(y, m, d);
			EndDate = HistoryPeriodHelper.GetEndDate(BeginDate, HistoryPeriod);

			XAttribute value = element.Attribute("value");
			if (value == null)
			{
				throw new ArgumentException("The XML element has not the attribute 'value'", "element");
			}
			Value = Calculator.Deserialize(value.Value);

			XAttribute cost = element.Attribute("cost");
			if (cost == null)
			{
				throw new ArgumentException("The XML element has not the attribute 'cost'", "element");
			}
			// A leading sign is allowed, so a negative cost parses; AsXml writes the cost
			// with the invariant culture so this round-trips.
			Cost = double.Parse(cost.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);

			// When the tariff data is flagged invalid, the per-tariff figures are rebuilt from the
			// hour values instead of being read from the XML.
			if (isTariffDataInvalid)
			{
				FillCostsByTariffs();
			}
			else
			{
				// Descendants also returns the nested hour elements and their children, not only
				// the tariff data of this day.
				var dataElements = element.Descendants();
				DataByTariffFromXml(dataElements);
			}

			// Runs after all fields and tariff data are set, so it checks the item as a whole.
			Validate();
		}

		/// <summary>
		/// Serializes the current instance to a <see cref="string"/>.
		/// </summary>
		/// <returns>
		/// The serialization of the current instance as the <see cref="string"/> data.
		/// </returns>
		public override string Serialize()
		{
			var document = new XDocument(new XDeclaration("1.0", "utf-8", null),
				new XElement(Measure.Type.ToString().ToLower(),
					new XAttribute("measure", Measure.Id),
					new XAttribute("isComplete", IsDataComplete),
					new XAttribute("subscription", Subscription.Id),
					new XAttribute("period", HistoryPeriod.ToString()),
					new XAttribute("date", BeginDate.ToString(BeginDateFormat, CultureInfo.InvariantCulture)),
					new XAttribute("value", Calculator.Serialize(Value)),
					new XAttribute("cost", Cost.ToString(CostFormat, CultureInfo.InvariantCulture)),
					from hour in Values.OrderBy(hour => hour.BeginDate) select hour.AsXml()));

			return document.ToString(SaveOptions.None);
		}

		/// <summary>
		/// Deserializes the specified data and initializes the current instance.
		/// </summary>
		/// <param name="data">The serialized data.</param>
		public override void Deserialize(string data)
		{
			ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(data, "data");

			var document = XDocument.Parse(data);
			if (document.Root == null)
			{
				throw new ArgumentException("The data does not contains a root XML element", "data");
			}

			// Looks up the root by the lowercased measure type, matching the element name written
			// by Serialize.
			var dayElement = document.Element(Measure.Type.ToString().ToLower());
			if (dayElement == null)
			{
				throw new ArgumentException("The XML is not valid for the measure type", "data");
			}

			// The invalid flag is optional; when absent the tariff data in the XML is used as is.
			bool isDataInvalid = false;
			var invalidAttribute = dayElement.Attribute(InvalidXmlAttribute);
			if (invalidAttribute != null)
			{
				isDataInvalid = bool.Parse(invalidAttribute.Value);
			}

			var measure = dayElement.Attribute("measure");
			var subscription = dayElement.Attribute("subscription");
			var period = dayElement.Attribute("period");
			if (measure == null || subscription == null || period == null)
			{
				throw new ArgumentException("The XML is malformed", "data");
			}
			int measureId = int.Parse(measure.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
			int subscriptionId = int.Parse(subscription.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
			HistoryPeriod historyPeriod = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), period.Value, false);

			// Rejects data saved for another measure, subscription or period rather than loading
			// it into this item.
			if (Measure.Id != measureId || Subscription.Id != subscriptionId || HistoryPeriod != historyPeriod)
			{
				throw new ArgumentException("The XML does not contains the data for the item", "data");
			}

			var date = dayElement.Attribute("date");
			if (date == null)
			{
				throw new ArgumentException("The XML is malformed", "data");
			}
			BeginDate = DateTime.ParseExact(date.Value, BeginDateFormat, CultureInfo.InvariantCulture);

			var values = dayElement.Attribute("value");
			var costs = dayElement.Attribute("cost");
			if (values == null || costs == null)
			{
				throw new ArgumentException("The XML is malformed", "data");
			}
			double deserializedValues = Calculator.Deserialize(values.Value);
			double deserializedCosts = double.Parse(costs.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
			SetValueAndCost(deserializedValues, deserializedCosts);

			// Descendants never returns null, so an XML with no hours leads to an empty Values
			// list, not an exception.
			var hours = dayElement.Descendants("hour");
			if (hours == null)
			{
				throw new ArgumentException("The XML is malformed", "data");
			}

			// Each hour starts at midnight of the day; its FromXml then adds the hour offset. This
			// Select is lazy and runs only when SetValues enumerates it.
			var values2 = hours.Select(hourElement =>
			                           {
				                           HistoryHourItemWithTariff hour = new HistoryHourItemWithTariff(Measure, BeginDate, Subscription);
				                           hour.FromXml(hourElement, isDataInvalid);
				                           return hour;
			                           });
			SetValues(values2);

			// The returned values are not stored here; the stored value and cost come from
			// SetValueAndCost.
			ComputeValue();
			ComputeCost();
		}

		#endregion Serialization

		#region Merge

		/// <summary>
		/// Determines whether the item can be merged with another item.
		/// </summary>
		/// <param name="item">The source item to test the merge.</param>
		/// <returns><value>true</value> if this instance can be merged with the specified item; otherwise, <value>false</value>.</returns>
		public override bool CanMerged(Model.History.HistoryItemBase item)
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

			HistoryDayItemWithTariff historyItem = item as HistoryDayItemWithTariff;
			if (historyItem == null)
			{
				return false;
			}

			// Only another day item with the same begin and end can merge; other types give false
			// instead of throwing.
			return historyItem.BeginDate == BeginDate && historyItem.EndDate == EndDate;
		}

		/// <summary>
		/// Merges the owner item with the specified const item.
		/// </summary>
		/// <param name="item">The data source.</param>
		/// <exception cref="T:System.ArgumentException">The item is not an instance of HistoryDayItemWithTariff&lt;T&gt; class.</exception>
		public override void Merge(Model.History.HistoryItemBase item)
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

			HistoryDayItemWithTariff historyItem = item as HistoryDayItemWithTariff;
			if (historyItem == null)
			{
				// Unlike CanMerged, a wrong type here throws, so callers should check CanMerged
				// first.
				throw new ArgumentException("The item is not an instance of HistoryDayItemWithTariff<T> class.", "item");
			}

			Merge(historyItem);
		}

		#endregion Merge
	}
}
