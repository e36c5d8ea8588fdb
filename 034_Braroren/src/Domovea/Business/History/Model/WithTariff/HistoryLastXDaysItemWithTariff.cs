using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Evtarix.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils.Extrema;
using Braroren.Domovea.Business.History.Utils.Fluid;
using Braroren.Domovea.Helpers.Calendar;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Localization;

namespace Braroren.Domovea.Business.History.Model.WithTariff
{
    /// <summary>
    /// Class that represent the last x days item item (7 or 30), stacked by day, but not stacked by hour
    /// </summary>
    public class HistoryLastXDaysItemWithTariff : HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>
    {
        private const string BeginDateFormat = "yyyy-MM-dd";

        /// <summary>
        /// Initializes a new instance of the HistoryLastXDaysItemWithTariff class. This class represents the statistics of the Last 30 days.
        /// each value is stored by day
        /// </summary>
        /// <param name="measure">The measure corresponding to this item</param>
        /// <param name="beginDate">The begin date of the period represented by this item</param>
        /// <param name="period">The period presented by this item</param>
        public HistoryLastXDaysItemWithTariff(Measure measure, DateTime beginDate, HistoryPeriod period)
            : base(measure, beginDate, period, measure.CurrentSubscription)
        {
            // Only Last30Days gives 30 days; every other period, Day or Month included, falls back
            // to 7, so this constructor is meant for the two last-X-days periods only.
            if (period == HistoryPeriod.Last30Days)
            {
                this.NumberOfDays = 30;
            }
            else
            {
                this.NumberOfDays = 7;
            }

            // Starts empty so that IsDataComplete, ComputeValue and FindItem can enumerate Values
            // without a null check.
            this.Values = new List<HistoryDayItemWithTariff>();
        }

        /// <summary>
        /// Initializes a new instance of the HistoryLastXDaysItemWithTariff class. This class represents the statistics of the Last 30 days.
        /// each value is stored by day
        /// </summary>
        /// <param name="measure">The measure corresponding to this item</param>
        /// <param name="beginDate">The begin date of the period represented by this item</param>
        /// <param name="period">The period presented by this item</param>
        /// <param name="subscription">The subscription to the tariff</param>
        public HistoryLastXDaysItemWithTariff(Measure measure, DateTime beginDate, HistoryPeriod period, SubscriptionItem subscription)
            : base(measure, beginDate, period, subscription)
        {
            // This overload leaves NumberOfDays at 0 until a caller sets it, so IsDataComplete is
            // true only for an empty list and CanMerged works on 0-day periods.
            this.Values = new List<HistoryDayItemWithTariff>();
        }

        /// <summary>
        /// Initializes a new instance of the HistoryLastXDaysItemWithTariff class. This class represents the statistics of the Last 30 days.
        /// each value is stored by day
        /// </summary>
        /// <param name="measure">The measure corresponding to this item</param>
        /// <param name="beginDate">The begin date of the period represented by this item</param>
        /// <param name="period">The period presented by this item</param>
        /// <param name="subscription">The subscription to the tariff</param>
        /// <param name="values">The values for this item (to be stacked)</param>
        public HistoryLastXDaysItemWithTariff(Measure measure, DateTime beginDate, HistoryPeriod period, SubscriptionItem subscription, IList<HistoryDayItemWithTariff> values)
            : base(measure, beginDate, period, subscription, values)
        {
        }

        /// <summary>
        /// Gets or sets the number of days
        /// </summary>
        public int NumberOfDays { get; set; }

        /// <summary>
        /// Gets a value that indicates if the item contains complete data
        /// </summary>
        public override bool IsDataComplete
        {
            get
            {
                // With the values-taking constructor a null list may reach here; treat it as
                // incomplete rather than throwing.
                if (this.Values == null)
                {
                    return false;
                }

                // Completeness needs exactly one day item per day of the period, e.g. 7 for
                // Last7Days, and each of those days complete as well; a missing or extra day makes
                // the period incomplete.
                if (this.Values.Count() == this.NumberOfDays)
                {
                    return this.Values.All(day => day.IsDataComplete);
                }

                return false;
            }
        }

        /// <summary>
        /// Compute the value corresponding to this item using the child items value
        /// </summary>
        /// <returns>The computed value</returns>
        protected override double ComputeValue()
        {
            // The calculator decides how the days combine: a fluid calculator sums them, a speed
            // calculator averages them and yields NaN when there are no days.
            return this.Calculator.GetValue(this.Values.Select(month => month.Value));
        }

        /// <summary>
        /// Find the child item corresponding to the date
        /// </summary>
        /// <param name="date">The date to find</param>
        /// <returns>The item found or a new item corresponding to the date</returns>
        protected override HistoryDayItemWithTariff FindItem(DateTime date)
        {
            // SingleOrDefault throws if two day items share a begin date, so Values must hold at
            // most one item per day.
            var item = this.Values.SingleOrDefault(item1 => item1.BeginDate == date);
            // A missing day is returned as a fresh item and is not added to Values here.
            return item ?? new HistoryDayItemWithTariff(this.Measure, date);
        }

        /// <summary>
        /// Compute the cost and the value of each tariff
        /// </summary>
        protected override void FillCostsByTariffs()
        {
            // ToList snapshots the tariff entries before each one's Cost and Value are
            // overwritten.
            this.CostByTariffs.ToList().ForEach(item =>
            {
                // Costs are always summed per tariff, whatever calculator the measure uses, while
                // the value goes through the calculator.
                item.Cost = this.Values.Select(day => day.GetCostByTariff(item.TariffId)).Sum();
                item.Value = this.Calculator.GetValue(this.Values.Select(day => day.GetValueByTariff(item.TariffId)));
            });
        }

        /// <summary>
        /// Serialize this item
        /// </summary>
        /// <returns>An empty string cause this item can't be stored</returns>
        public override string Serialize()
        {
            // Nothing is written for this period item, so Deserialize is fed the XML of one stored
            // day, not anything produced here.
            return string.Empty;
        }

        /// <summary>
        /// Hydrate this item using a serialized data
        /// </summary>
        /// <param name="data">The data we need to hydrate this item</param>
        public override void Deserialize(string data)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(data, "data");

            var document = XDocument.Parse(data);
            if (document.Root == null)
            {
                throw new ArgumentException("The data does not contains a root XML element", "data");
            }

            // The element is looked up directly under the document, not under the root, so it
            // matches only when the root itself is named after the lowercased measure type.
            var element = document.Element(this.Measure.Type.ToString().ToLower());
            if (element == null)
            {
                throw new ArgumentException("The XML is not valid for the measure type", "data");
            }

            var invalidAttribute = element.Attribute(InvalidXmlAttribute);
            if (invalidAttribute != null)
            {
                // The parse result is discarded; only a non-boolean value has an effect, by
                // throwing FormatException.
                bool.Parse(invalidAttribute.Value);
            }

            var xMeasure = element.Attribute("measure");
            var xSubscription = element.Attribute("subscription");
            var xPeriod = element.Attribute("period");

            if (xMeasure == null || xSubscription == null || xPeriod == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            var measureId = int.Parse(xMeasure.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            var subscriptionId = int.Parse(xSubscription.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            var period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), xPeriod.Value, false);
            // The stored element must belong to this measure and subscription and describe a
            // single Day; any other period is rejected because each call adds one day.
            if (this.Measure.Id != measureId || this.Subscription.Id != subscriptionId || period != HistoryPeriod.Day)
            {
                throw new ArgumentException("The XML does not contains the data for the item", "data");
            }

            var xDate = element.Attribute("date");
            if (xDate == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            // The date must match the format exactly, e.g. "2014-03-09"; a time part or another
            // layout throws FormatException.
            var date = DateTime.ParseExact(xDate.Value, BeginDateFormat, CultureInfo.InvariantCulture);
            var day = new HistoryDayItemWithTariff(this.Measure, date);
            // The whole element is passed on, so the day item parses the same attributes again.
            day.Deserialize(element.ToString());

            // Values is copied and set back through SetValues instead of being appended to in
            // place; calling this twice with the same day adds a second item for that date, which
            // later makes FindItem throw.
            var items = this.Values.ToList();
            items.Add(day);

            this.SetValues(items);
        }

        /// <summary>
        /// Detects if the specified item can be merged into this item
        /// </summary>
        /// <param name="item">The item to merge</param>
        /// <returns>A value that indicates if the items can be merged</returns>
        public override bool CanMerged(HistoryItemBase item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            var lastXDaysItem = item as HistoryLastXDaysItemWithTariff;

            if (lastXDaysItem == null)
            {
                return false;
            }

            // Both periods are mapped to period indexes counted from today with this item's
            // length, so the comparison uses this item's NumberOfDays even when the other item's
            // differs.
            var domoveaDay = CalendarHelper.GetXDaysPeriodIndex(DateTime.Now.Date, this.BeginDate, this.NumberOfDays);
            var domoveaEndDateOfThePeriod = CalendarHelper.GetXDaysPeriodIndex(DateTime.Now.Date, this.EndDate, this.NumberOfDays);
            var itemDate = CalendarHelper.GetXDaysPeriodIndex(DateTime.Now.Date, lastXDaysItem.BeginDate, this.NumberOfDays);
            var itemEndDateOfThePeriod = CalendarHelper.GetXDaysPeriodIndex(DateTime.Now.Date, lastXDaysItem.EndDate, this.NumberOfDays);

            // Items merge only when both their begin and end dates fall in the same indexes, i.e.
            // they cover the same rolling window.
            return domoveaDay == itemDate && domoveaEndDateOfThePeriod == itemEndDateOfThePeriod;
        }

        /// <summary>
        /// Merge an item into this item
        /// Should be used jointly with the CanMerged method
        /// </summary>
        /// <param name="item">The item to merge</param>
        public override void Merge(HistoryItemBase item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            var lastXDaysItem = item as HistoryLastXDaysItemWithTariff;

            if (lastXDaysItem == null)
            {
                // Unlike CanMerged, which returns false for a foreign type, Merge throws, so
                // callers are expected to check CanMerged first.
                throw new ArgumentException("The item is not an instance of HistoryLastXDaysItemWithTariff class.", "item");
            }

            // The typed argument selects the base-class overload, not this method again, so there
            // is no recursion.
            this.Merge(lastXDaysItem);
        }
    }
}
