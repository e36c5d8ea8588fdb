using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Helpers.Calendar;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Model.WithTariff
{
    /// <summary>
    /// Manage the content of an history item representing a month with tariffs.
    /// </summary>
    public class HistoryMonthItemWithTariff : HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>
    {
        /// <summary>
        /// Begin date format for serialization and deserialization.
        /// </summary>
        private const string BeginDateFormat = "yyyy-MM";

        /// <summary>
        /// Value date format for serialization and deserialization.
        /// </summary>
        private const string ValueDateFormat = "MM";

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryMonthItemWithTariff" /> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        public HistoryMonthItemWithTariff(Model.History.Measure measure, DateTime beginDate)
            : base(measure, beginDate, HistoryPeriod.Month, measure.CurrentSubscription)
        {
            // The day list starts empty, so IsDataComplete stays false until one day item per
            // calendar day has been added.
            Values = new List<HistoryDayItemWithTariff>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryMonthItemWithTariff" /> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="period">The period.</param>
        public HistoryMonthItemWithTariff(Model.History.Measure measure, DateTime beginDate, HistoryPeriod period)
            : base(measure, beginDate, period, measure.CurrentSubscription)
        {
            Values = new List<HistoryDayItemWithTariff>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryMonthItemWithTariff" /> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="subscription">The history subscription.</param>
        public HistoryMonthItemWithTariff(Model.History.Measure measure, DateTime beginDate, SubscriptionItem subscription)
            : base(measure, beginDate, HistoryPeriod.Month, subscription)
        {
            Values = new List<HistoryDayItemWithTariff>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryMonthItemWithTariff" /> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="subscription">The history subscription.</param>
        /// <param name="values">The values of this item.</param>
        public HistoryMonthItemWithTariff(Model.History.Measure measure, DateTime beginDate, SubscriptionItem subscription, IList<HistoryDayItemWithTariff> values)
            : base(measure, beginDate, HistoryPeriod.Month, subscription, values)
        {
        }

        /// <summary>
        /// Gets a value indicating whether [data complete].
        /// </summary>
        /// <value><c>true</c> if [data complete]; otherwise, <c>false</c>.</value>
        public override bool IsDataComplete
        {
            get
            {
                // A null list counts as incomplete rather than throwing, so the check is safe on
                // an item whose values were never set.
                if (Values == null)
                {
                    return false;
                }

                // The count must equal the days of BeginDate's month, 31 for January and 28 or 29
                // for February, and every day must itself be complete. A duplicate day can make up
                // for a missing one in this count.
                if (Values.Count() == CalendarHelper.DaysInMonth(BeginDate))
                {
                    return Values.All(day => day.IsDataComplete);
                }

                return false;
            }
        }

        /// <summary>
        /// Compute the value of this item using the item values (day).
        /// </summary>
        /// <returns>The value computed with the values.</returns>
        protected override double ComputeValue()
        {
            // The month value is built by Calculator from the daily values rather than by plain
            // addition, so how days combine depends on the measure's calculator. Only the day
            // items' Value is read here, despite the lambda name.
            return Calculator.GetValue(Values.Select(month => month.Value));
        }

        /// <summary>
        /// Search a value of this item using a date to search.
        /// If no item is found or no date to search, the method return a new item instantiated with default values.
        /// </summary>
        /// <param name="date">The date to search.</param>
        /// <returns>The item.</returns>
        protected override HistoryDayItemWithTariff FindItem(DateTime date)
        {
            // SingleOrDefault throws if two days share the same BeginDate, so the day list must
            // hold at most one item per date.
            var item = Values.SingleOrDefault(day => day.BeginDate == date);

            // A missing day yields a fresh default item that is not added to Values, so edits to
            // it are not kept in this month.
            return item ?? (new HistoryDayItemWithTariff(Measure, date));
        }

        /// <summary>
        /// Fill the list of consumption/cost value of each tariff in {HistoryTariffDataItem}.
        /// </summary>
        protected override void FillCostsByTariffs()
        {
            // Only tariffs already present in CostByTariffs are refilled; a tariff that appears
            // only in the days gets no entry here.
            CostByTariffs.ToList().ForEach(item =>
            {
                // Tariff cost is a plain sum of daily costs, while the tariff value goes through
                // Calculator, the same as the month value.
                item.Cost = Values.Select(day => day.GetCostByTariff(item.TariffId)).Sum();
                item.Value = Calculator.GetValue(Values.Select(day => day.GetValueByTariff(item.TariffId)));
            });
        }

        /// <summary>
        /// Return the object as an xml element with content of this item.
        /// </summary>
        /// <returns>
        /// The xml element.
        /// </returns>
        /// <remarks>
        /// Xml content with main information:
        /// <code>
        /// &lt;month m="1" value="333" cost="14.663178"&gt;
        ///     &lt;data tariff="3" value="1296" cost="78.42"/&gt;
        /// &lt;/month&gt;
        /// </code>
        /// </remarks>
        public XElement AsXml()
        {
            // Only the month number is written, so the year must come from the enclosing document
            // when this element is read back. The day children are not included, only the
            // per-tariff data.
            return new XElement(
                "month",
                new XAttribute("m", BeginDate.ToString(ValueDateFormat, CultureInfo.InvariantCulture)),
                new XAttribute("value", Calculator.Serialize(Value)),
                new XAttribute("cost", Cost.ToString(CostFormat, CultureInfo.InvariantCulture)),
                DataByTariffAsXml());
        }

        /// <summary>
        /// Fill this item with the content of an xml element.
        /// </summary>
        /// <param name="element">The xml element.</param>
        /// <param name="isTariffDataInvalid">True if the tariff data must be computed again.</param>
        /// <remarks>
        /// Xml content with main information:
        /// <code>
        /// &lt;month m="1" value="333" cost="14.663178"&gt;
        ///     &lt;data tariff="3" value="1296" cost="78.42"/&gt;
        /// &lt;/month&gt;
        /// </code>
        /// </remarks>
        public void FromXml(XElement element, bool isTariffDataInvalid)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(element, "element");
            if (element.Name.LocalName != "month")
            {
                throw new ArgumentException("The XML element has not the good name 'month'", "element");
            }

            var monthAttribute = element.Attribute("m");
            if (monthAttribute == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'm'", "element");
            }

            // Only the month is taken from the element; the year is kept from the current
            // BeginDate, so that year must be set before this call. A month outside 1 to 12 makes
            // the DateTime constructor throw.
            var month = int.Parse(monthAttribute.Value, CultureInfo.InvariantCulture);
            BeginDate = new DateTime(BeginDate.Year, month, 1);
            // EndDate is recomputed from the new BeginDate so that the two stay consistent, which
            // CanMerged relies on.
            EndDate = Utils.HistoryPeriodHelper.GetEndDate(BeginDate, HistoryPeriod);

            var valueAttribute = element.Attribute("value");
            if (valueAttribute == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'value'", "element");
            }

            Value = Calculator.Deserialize(valueAttribute.Value);

            var costAttribute = element.Attribute("cost");
            if (costAttribute == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'cost'", "element");
            }

            // A leading sign is allowed, so a negative cost such as "-3.5" parses.
            Cost = double.Parse(costAttribute.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);

            // When the stored tariff data is flagged invalid, the per-tariff figures are rebuilt
            // from the day items instead of being read from XML. This requires Values to be loaded
            // already.
            if (isTariffDataInvalid)
            {
                FillCostsByTariffs();
            }
            else
            {
                // Descendants returns every nested element, not only the direct data children.
                var dataByTariffElements = element.Descendants();
                DataByTariffFromXml(dataByTariffElements);
            }

            // Validation runs last, after the dates, value, cost and tariff data have all been
            // set.
            Validate();
        }

        /// <summary>
        /// Return the content of the item in the intern format.
        /// </summary>
        /// <returns>
        /// A string representing in the intern format the content of the item.
        /// </returns>
        public override string Serialize()
        {
            // The root element name is the lower-case measure type, and Deserialize looks up that
            // same name, so both sides must keep it in step.
            var datas = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement(
                    Measure.Type.ToString().ToLower(),
                    new XAttribute("measure", Measure.Id),
                    new XAttribute("subscription", Subscription.Id),
                    new XAttribute("period", HistoryPeriod.ToString()),
                    new XAttribute("date", BeginDate.ToString(BeginDateFormat, CultureInfo.InvariantCulture)),
                    new XAttribute("value", Calculator.Serialize(Value)),
                    new XAttribute("cost", Cost.ToString(CostFormat, CultureInfo.InvariantCulture)),
                    Values.OrderBy(day => day.BeginDate).Select(day => day.AsXml(false))));

            return datas.ToString(SaveOptions.None);
        }

        /// <summary>
        /// Fill the item content with the interne serialized datas.
        /// </summary>
        /// <param name="data">The serialized datas.</param>
        public override void Deserialize(string data)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(data, "data");

            var xmlData = XDocument.Parse(data);
            if (xmlData.Root == null)
            {
                throw new ArgumentException("The data does not contains a root XML element", "data");
            }

            var measureElement = xmlData.Element(Measure.Type.ToString().ToLower());
            if (measureElement == null)
            {
                throw new ArgumentException("The XML is not valid for the measure type", "data");
            }

            // The invalid flag is optional and defaults to false; when present it must parse as
            // "true" or "false", otherwise bool.Parse throws.
            var isDataInvalid = false;
            var invalidDataAttribute = measureElement.Attribute(InvalidXmlAttribute);
            if (invalidDataAttribute != null)
            {
                isDataInvalid = bool.Parse(invalidDataAttribute.Value);
            }

            var measureAttribute = measureElement.Attribute("measure");
            var subscriptionAttribute = measureElement.Attribute("subscription");
            var periodAttribute = measureElement.Attribute("period");
            if (measureAttribute == null || subscriptionAttribute == null || periodAttribute == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            var measureId = int.Parse(measureAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            var subscriptionId = int.Parse(subscriptionAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            var period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), periodAttribute.Value, false);
            // This rejects data written for another measure, subscription or period rather than
            // loading it into the wrong item.
            if (Measure.Id != measureId || Subscription.Id != subscriptionId || HistoryPeriod != period)
            {
                throw new ArgumentException("The XML does not contains the data for the item", "data");
            }

            // Get the date and value of the item
            var dateAttribute = measureElement.Attribute("date");
            if (dateAttribute == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            // The stored date has the "yyyy-MM" format, so BeginDate always falls on the first of
            // the month. Each day's FromXml then reads its date relative to this value.
            BeginDate = DateTime.ParseExact(dateAttribute.Value, BeginDateFormat, CultureInfo.InvariantCulture);

            var valueAttribute = measureElement.Attribute("value");
            var costAttribute = measureElement.Attribute("cost");
            if (valueAttribute == null || costAttribute == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            double value = Calculator.Deserialize(valueAttribute.Value);
            double cost = double.Parse(costAttribute.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
            SetValueAndCost(value, cost);

            // Get the children(day) content of this item
            var dayElements = measureElement.Descendants("day");
            // Descendants never returns null, so a document with no day elements gets through and
            // leaves an empty day list.
            if (dayElements == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            // This query is lazy; the day items are built and FromXml runs only when SetValues
            // enumerates it.
            var items = dayElements.Select(dayElement =>
            {
                // Each day starts from the month's BeginDate; its actual date is expected to come
                // from the day element.
                var dayItem = new HistoryDayItemWithTariff(Measure, BeginDate, Subscription);
                dayItem.FromXml(dayElement, isDataInvalid);
                return dayItem;
            });
            SetValues(items);
        }

        /// <summary>
        /// Determines if an item can be merged with this item.
        /// </summary>
        /// <param name="item">The item to check.</param>
        /// <returns>True if the item can be merged, false else.</returns>
        /// <exception cref="System.ArgumentNullException">item can't be null</exception>
        public override bool CanMerged(HistoryItemBase item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            var monthItem = item as HistoryMonthItemWithTariff;
            if (monthItem == null)
            {
                return false;
            }

            // Only month items covering exactly the same begin and end dates can be merged; any
            // other item type returns false instead of throwing.
            return (monthItem.BeginDate == BeginDate) && (monthItem.EndDate == EndDate);
        }

        /// <summary>
        /// Merges a specific item to this item.
        /// </summary>
        /// <param name="item">The item to merge with this item.</param>
        /// <exception cref="System.ArgumentNullException">item can't be null</exception>
        public override void Merge(HistoryItemBase item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            var monthItem = item as HistoryMonthItemWithTariff;
            if (monthItem == null)
            {
                // Unlike CanMerged, Merge rejects other item types with an exception.
                throw new ArgumentException("The item is not an instance of HistoryMonthItemWithTariff class.", "item");
            }

            Merge(monthItem);
        }
    }
}
