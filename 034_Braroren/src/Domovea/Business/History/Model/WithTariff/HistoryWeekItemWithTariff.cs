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
    /// Provide the data for a week (history period) for a measure
    /// </summary>
    public class HistoryWeekItemWithTariff : HistoryPeriodItemWithTariffBase<HistoryDayItemWithTariff>
    {
        /// <summary>
        /// The format use for serialized the data of this class
        /// </summary>
        private const string BeginDateFormat = "yyyy-MM-dd";

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryWeekItemWithTariff" /> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="period">The period.</param>
        public HistoryWeekItemWithTariff(Measure measure, DateTime beginDate, HistoryPeriod period = HistoryPeriod.Week)
            : base(measure, beginDate, period, measure.CurrentSubscription)
        {
            // The period defaults to a week but can be overridden, while the subscription is
            // always the measure's current one.
            this.Values = new List<HistoryDayItemWithTariff>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryWeekItemWithTariff" /> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="subscription">The subscription.</param>
        /// <exception cref="System.InvalidOperationException">If the subscription is from another measure then the history item</exception>
        public HistoryWeekItemWithTariff(Measure measure, DateTime beginDate, SubscriptionItem subscription)
            : base(measure, beginDate, HistoryPeriod.Week, subscription)
        {
            this.Values = new List<HistoryDayItemWithTariff>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryWeekItemWithTariff" /> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="subscription">The subscription.</param>
        /// <param name="values">The values.</param>
        /// <exception cref="System.InvalidOperationException">If the subscription is from another measure then the history item</exception>
        public HistoryWeekItemWithTariff(Measure measure, DateTime beginDate, SubscriptionItem subscription, IList<HistoryDayItemWithTariff> values)
            : base(measure,beginDate,HistoryPeriod.Week,subscription,values)
        {

        }

        /// <summary>
        /// Gets a value indicating whether the value is cost or consumption data are complete.
        /// </summary>
        /// <value>
        ///   <c>true</c> if data are complete; otherwise, <c>false</c>.
        /// </value>
        public override bool IsDataComplete
        {
            get 
            { 
                // A week counts as complete only with exactly seven day items, each complete
                // itself; six complete days or eight items both give false.
                if(this.Values == null)
                    return false;

                // If all the days of week are complete then the week data are complete
                if (this.Values.Count == 7)
                    return this.Values.All(day => day.IsDataComplete);

                return false;
            }
        }

        /// <summary>
        /// Computes the global value for the week
        /// </summary>
        protected override double ComputeValue()
        {
            // Day values are combined by the measure's calculator, so a week is a sum for energy
            // but follows the calculator's own rule for other measure types.
            return this.Calculator.GetValue(
                this.Values.Select(month => month.Value));
        }

        /// <summary>
        /// Finds the item for a specific day
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns></returns>
        protected override HistoryDayItemWithTariff FindItem(DateTime date)
        {
            // SingleOrDefault throws if two days share the same begin date, so the list must hold
            // at most one item per day.
            var foundItem = this.Values.SingleOrDefault(item => item.BeginDate == date);

            // A missing day is returned as a fresh item that is not added to the list.
            return foundItem ?? new HistoryDayItemWithTariff(this.Measure, date);
        }

        /// <summary>
        /// Each tariff's cost is the plain sum of the day costs, while its value goes through the
        /// calculator like the week value.
        /// </summary>
        protected override void FillCostsByTariffs()
        {
            // Add the costs for the values of each day
            this.CostByTariffs.ToList().ForEach(item =>
                {
                    item.Cost = this.Values.Select(day => day.GetCostByTariff(item.TariffId)).Sum();

                    item.Value = this.Calculator.GetValue(this.Values
                            .Select(day => day.GetValueByTariff(item.TariffId)));
                });
        }

        /// <summary>
        /// Outputs this instance to serialized data string.
        /// </summary>
        /// <returns></returns>
        public override string Serialize()
        {
            var document = new XDocument(new XDeclaration("1.0", "utf-8", null),

                // Root element
                new XElement(Measure.Type.ToString().ToLower(),

                // Metadata
                new XAttribute("measure", this.Measure.Id),
                new XAttribute("subscription", this.Subscription.Id),
                new XAttribute("period", this.HistoryPeriod.ToString()),
                new XAttribute("date", this.BeginDate.ToString(BeginDateFormat, CultureInfo.InvariantCulture)),
                new XAttribute("value", this.Calculator.Serialize(this.Value)),
                new XAttribute("cost", this.Cost.ToString(CostFormat, CultureInfo.InvariantCulture)),
                
                // Day values of this week
                this.Values.OrderBy(day => day.BeginDate).Select(day => day.AsXml(withMonthAndYear: true))));

            return document.ToString(SaveOptions.None);
        }

        /// <summary>
        /// Deserializes the specified data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <exception cref="System.ArgumentNullException">If the data is null or empty</exception>
        /// <exception cref="System.ArgumentException">If the XML does not contains the data for the measure or if the XML does not match with his definition</exception>
        /// <exception cref="System.FormatException">If an error occur while parsing the data</exception>
        /// <see cref="Serialize()" />
        public override void Deserialize(string data)
        {
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(data, "data");

            // parse the XML data
            var document = XDocument.Parse(data);

            if (document.Root == null)
                throw new ArgumentException("The data does not contains a root XML element", "data");

            // The root element is named by the lower-case measure type, so data saved for another
            // measure type is rejected here.
            var root = document.Element(Measure.Type.ToString().ToLower());

            if (root == null)
                throw new ArgumentException("The XML is not valid for the measure type", "data");

            var isDataInvalid = false;

            var isInvalidAttribute = root.Attribute(InvalidXmlAttribute);

            // A missing invalid flag means the data is valid; a value other than true or false
            // makes bool.Parse throw a FormatException.
            if (isInvalidAttribute != null)
                isDataInvalid = bool.Parse(isInvalidAttribute.Value);

            // Retrieves the XML attributes for metadata
            var measureId = root.Attribute("measure");
            var subscriptionId = root.Attribute("subscription");
            var period = root.Attribute("period");

            // Checks the metadata
            if (measureId == null || subscriptionId == null || period == null)
                throw new ArgumentException("The XML is malformed", "data");

            // If the measure id or the period or the subscription id in the data are not equals for this 
            // measure
            var measure = int.Parse(measureId.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            var subscription = int.Parse(subscriptionId.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            var historyPeriod = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), period.Value);

            // The XML must match this item's measure, subscription and period; it cannot load data
            // for another item.
            if(this.Measure.Id != measure || this.Subscription.Id != subscription || this.HistoryPeriod != historyPeriod)
                throw new ArgumentException("The XML does not contains the data for the item","data");

            var date = root.Attribute("date");

            if(date == null)
                throw new ArgumentException("The XML is malformed","data");

            // Only the year, month and day are kept, so the begin date is always at midnight after
            // loading.
            this.BeginDate = DateTime.ParseExact(date.Value,BeginDateFormat,CultureInfo.InvariantCulture);

            var attributeValue = root.Attribute("value");
            var attributeCost = root.Attribute("cost");

            if(attributeValue == null || attributeCost == null)
                throw new ArgumentException("The XML is malformed", "data");

            // And store the values
            var value = this.Calculator.Deserialize(attributeValue.Value);
            // The cost accepts a leading sign, a decimal point and thousands separators, so an
            // exponent fails to parse.
            var cost = double.Parse(attributeCost.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.InvariantCulture);

            this.SetValueAndCost(value, cost);

            // Retrieves the values
            var dayElements = root.Descendants("day");

            // Descendants never returns null; a week with no day elements loads as an empty list.
            if(dayElements == null)
                throw new ArgumentException("The XML is malformed","data");

            // And added the values
            var values = dayElements.Select(dayElement =>
                {
                    // Each day starts from the week's begin date; its own date comes from its XML
                    // element.
                    var day = new HistoryDayItemWithTariff(this.Measure, this.BeginDate, this.Subscription);

                    // Get the values in the XML and clean the old values to retain only the good values
                    day.FromXml(dayElement, isDataInvalid);
                        
                    return day;
                });

            // Set values
            this.SetValues(values);
        }

        /// <summary>
        /// Determines whether this instance can merged the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>
        ///   <c>true</c> if this instance can merged the specified item; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">If item is null</exception>
        public override bool CanMerged(HistoryItemBase item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item,"item");

            var castedItem = item as HistoryWeekItemWithTariff;

            if(castedItem == null)
                return false;

            // If the begin and end date are the same values
            // I return true, because the item can merged with this  
            // instance
            return castedItem.BeginDate == this.BeginDate
                   && castedItem.EndDate == this.EndDate;
        }

        /// <summary>
        /// Merges the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <exception cref="System.ArgumentNullException">If item is null</exception>
        /// <exception cref="System.ArgumentException">If item is not an instance of <see cref="T:HistoryWeekItemWithTariff"/> class</exception>
        public override void Merge(HistoryItemBase item)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(item, "item");

            var castedItem = item as HistoryWeekItemWithTariff;

            if (castedItem == null)
                throw new ArgumentException("The item is not an instance of HistoryWeekItemWithTariff class.", "item");

            // This calls the base class overload taking the typed item.
            this.Merge(castedItem);
        }
    }
}
