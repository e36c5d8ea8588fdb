using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;

namespace Braroren.Domovea.Business.History.Model.Extrema
{
    /// <summary>
    /// Represents a weekly history item containing day history items.
    /// </summary>
    /// <remarks>
    /// In the context of the week item we necessarily work with a group of days items.
    /// </remarks>
    public class ExtremaHistoryWeekItem : HistoryPeriodItemBase<double, ExtremaHistoryDayItem>
    {
        #region Fields

        // Date formats
        private const string BeginDateFormat = "yyyy-MM-dd";

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtremaHistoryWeekItem"/> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        public ExtremaHistoryWeekItem(Measure measure, DateTime beginDate)
            : base(measure, beginDate, HistoryPeriod.Week)
        {
           // Unlike the month item, the week item starts its empty Min and Max at
           // Calculator.DefaultValue instead of NaN.
           this.Values = new List<ExtremaHistoryDayItem>();
           this.Min = Calculator.DefaultValue;
           this.Max = Calculator.DefaultValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtremaHistoryWeekItem"/> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="values">The values.</param>
        public ExtremaHistoryWeekItem(Measure measure, DateTime beginDate, IList<ExtremaHistoryDayItem> values)
            : base(measure, beginDate, HistoryPeriod.Week, values)
        {
            // Computes the min and max values
            this.ComputeExtremas();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the minimum values.
        /// </summary>
        public double Min { get; private set; }

        /// <summary>
        /// Gets the maximum value.
        /// </summary>
        public double Max { get; private set; }

        /// <summary>
        /// Gets a value indicating whether all expected data are available for this period.
        /// </summary>
        /// <value>True if all expected data are available; False otherwise.</value>
        public override bool IsDataComplete
        {
            // Completeness means exactly seven items. Duplicate dates would count toward the
            // seven.
            get
            {
                // A null list reports incomplete rather than throwing.
                if (this.Values == null)
                    return false;

                // Check if the entire week as been generated (meaning all days in the week are returned)
                return (this.Values.Count() == 7);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        ///  Computes the minimum and maximum values from the day values.
        /// </summary>
        private void ComputeExtremas()
        {
            // Get the absolute min and max values from the day (extremums that never being null).
            Min = (this.Values == null || this.Values.Count == 0) ? Calculator.DefaultValue : this.Values.Min((day) => day.Min);
            // Only day Min and Max are used here, unlike the month item, which also takes the day
            // Value into account. An empty or null list gives Calculator.DefaultValue.
            Max = (this.Values == null || this.Values.Count == 0) ? Calculator.DefaultValue : this.Values.Max((day) => day.Max);
        }


        #endregion
        #region Public Methods

        /// <summary>
        /// Sets the specified collection of day data items.
        /// </summary>
        /// <param name="items">The day item items.</param>
        public override void SetValues(IEnumerable<ExtremaHistoryDayItem> items)
        {
            // Set the items
            base.SetValues(items);

            // Computes the min et max
            this.ComputeExtremas();
        }

        /// <summary>
        /// Computes the item value.
        /// </summary>
        /// <remarks>
        /// This method computes the average value of the condensated values.
        /// </remarks>
        /// <returns>The value.</returns>
        protected override double ComputeValue()
        {
            // Every day Value goes to Calculator, including NaN ones.
            return Calculator.GetValue(this.Values.Select(day => day.Value));
        }

        /// <summary>
        /// Looks for the day item for the specified date.
        /// </summary>
        /// <param name="date">The search date.</param>
        /// <returns>
        /// The corresponding day item.
        /// </returns>
        protected override ExtremaHistoryDayItem FindItem(DateTime date)
        {
            // SingleOrDefault throws InvalidOperationException if two days share the same
            // BeginDate.
            var value = this.Values.SingleOrDefault(item => item.BeginDate.Equals(date));

            // The placeholder day is not added to Values.
            return value ?? new ExtremaHistoryDayItem(this.Measure, date);
        }

        /// <summary>
        /// Serializes the history item content to its XML representation.
        /// </summary>
        /// <returns>
        /// An XML string representing the item.
        /// </returns>
        public override string Serialize()
        {
            // Unlike the month item, the week writes Min and Max at root level and writes its days
            // with AsXml(true).
            XDocument document = new XDocument(
                    new XDeclaration("1.0", "utf-8", null),
                new XElement(this.Measure.Type.ToString().ToLower(),
                    new XAttribute("measure", this.Measure.Id),
                    new XAttribute("period", this.HistoryPeriod.ToString()),
                    new XAttribute("date", this.BeginDate.ToString(BeginDateFormat, CultureInfo.InvariantCulture)),
                    new XAttribute("value", Calculator.Serialize(this.Value)),
                    new XAttribute("min", Calculator.Serialize(this.Min)),
                    new XAttribute("max", Calculator.Serialize(this.Max)),
                    from day in this.Values.OrderBy((day) => day.BeginDate)
                    select day.AsXml(true)));

            // SaveOptions.None keeps the indentation in the output, but the XML declaration is not
            // part of the string that XDocument.ToString returns.
            return document.ToString(SaveOptions.None);
        }

        /// <summary>
        /// Deserializes the history item content from its XML serialized representation.
        /// </summary>
        /// <param name="data">An history item serialized in XML.</param>
        /// <exception cref="System.ArgumentException">
        /// If <paramref name="data" /> is not well formatted the XML.
        /// </exception>
        public override void Deserialize(string data)
        {
            // An empty string is rejected with ArgumentNullException, just like null.
            if (string.IsNullOrEmpty(data))
                throw new ArgumentNullException("data");

            // Parse the xml from the contentSent by the station
            XDocument doc = XDocument.Parse(data);

            // Check if the xml is well formated
            if (doc.Root == null)
                throw new ArgumentException("The data does not contains a root XML element", "data");

            // Get the root element corresponding to the measure type
            XElement root = doc.Element(this.Measure.Type.ToString().ToLower());

            // The root name must equal the lowercased measure type, which is built the same way as
            // in Serialize.
            if (root == null)
                throw new ArgumentException("The XML is not valid for the measure type", "data");

            var measureAttribute = root.Attribute("measure");
            var periodAttribute = root.Attribute("period");

            if (measureAttribute == null || periodAttribute == null)
                throw new ArgumentException("The XML is malformed", "data");

            // Check if the xml is for the measure
            int measureId = int.Parse(measureAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            // The period name is matched case-sensitively and must name a HistoryPeriod member.
            HistoryPeriod period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), periodAttribute.Value, false);

            // This rejects data for another measure or period before any field of this item
            // changes.
            if (this.Measure.Id != measureId || this.HistoryPeriod != period)
                throw new ArgumentException("The XML does not contains the data for the item", "data");

            // Get the begin date, the value, the minimum and maximum values
            var dateAttribute = root.Attribute("date");

            if (dateAttribute == null)
                throw new ArgumentException("The XML is malformed", "date");

            // The format "yyyy-MM-dd" keeps the exact start day of the week, at midnight.
            this.BeginDate = DateTime.ParseExact(dateAttribute.Value, BeginDateFormat, CultureInfo.InvariantCulture);

            var valueAttribute = root.Attribute("value");

            if (valueAttribute == null)
                throw new ArgumentException("The XML is malformed", "value");

            this.Value = Calculator.Deserialize(valueAttribute.Value);

            var minAttribute = root.Attribute("min");

            if (minAttribute == null)
                throw new ArgumentException("The XML is malformed", "min");

            // SetValues below calls ComputeExtremas, which always overwrites Min and Max from the
            // days. The values read here hold only until then.
            this.Min = Calculator.Deserialize(minAttribute.Value);

            var maxAttribute = root.Attribute("max");

            if (maxAttribute == null)
                throw new ArgumentException("The XML is malformed", "max");

            this.Max = Calculator.Deserialize(maxAttribute.Value);

            // Get the day elements
            var dayElements = root.Descendants("day");

            if (dayElements == null)
                throw new ArgumentException("The XML is malformed", "day");

            var days = dayElements.Select(dayElement =>
            {
                // Each day starts at the week BeginDate until FromXml reads its own data. Building
                // is deferred until SetValues enumerates the sequence.
                var day = new ExtremaHistoryDayItem(this.Measure, this.BeginDate);
                day.FromXml(dayElement);
                return day;
            });

            // Set the item
            this.SetValues(days);
        }

        /// <summary>
        /// Whether the specified item can be merged with this item.
        /// </summary>
        /// <remarks>
        /// Merging consists into merging the values of two items to get the maximum known data from the more data are known into this value.
        /// Values can be merged only if the the kind of history item is the same, if the begin date is the same
        /// and if the measure is the same.
        /// </remarks>
        /// <param name="item">The item.</param>
        /// <returns>
        /// True whether the specified item can be merged with this item ; false otherwise.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">If <paramref name="item"/> is null.</exception>
        public override bool CanMerged(HistoryItemBase item)
        {
            // A null argument throws, while an argument of another type returns false.
            if (item == null)
                throw new ArgumentNullException("item");

            // Try to convert the item
            var itemWeek = item as ExtremaHistoryWeekItem;

            // Only another week item can merge. A month item covering the same days is never
            // mergeable.
            if (itemWeek == null)
                return false;

            // Same item
            return (itemWeek.BeginDate == this.BeginDate && itemWeek.Measure == this.Measure);
        }

        /// <summary>
        /// Merges the specified item with this one.
        /// </summary>
        /// <remarks>
        /// Merging consists into merging the values of two items to get the maximum known data from the more data are known into this value.
        /// Values can be merged only if the the kind of history item is the same, if the begin date is the same
        /// and if the measure is the same.
        /// </remarks>
        /// <param name="item">The item.</param>
        /// <exception cref="System.ArgumentNullException">If <paramref name="item"/> is null.</exception>
        /// <exception cref="System.ArgumentException">
        /// If the item is not an instance of <see cref="ExtremaHistoryWeekItem"/> class.
        /// </exception>
        public override void Merge(HistoryItemBase item)
        {
            // Merge throws for the wrong type where CanMerged returns false, so callers should
            // check CanMerged first.
            if (item == null)
                throw new ArgumentNullException("item");

            // Try to convert the item
            var itemWeek = item as ExtremaHistoryWeekItem;

            if (itemWeek == null)
                throw new ArgumentException("The item is not an instance of SpeedHistoryWeekItem class.", "item");

            // Computes the merge
            this.Merge(itemWeek);
        }
        #endregion
    }
}
