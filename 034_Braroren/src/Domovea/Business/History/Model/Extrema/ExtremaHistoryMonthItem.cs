using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Helpers.Calendar;

namespace Braroren.Domovea.Business.History.Model.Extrema
{
    /// <summary>
    /// Represents an month item containing extrema values (min and max) .
    /// </summary>
    /// <remarks>
    /// In the context of the month item we necessarily work with a group of days items. The days items are not necessarily sequential in time.
    /// You can found a day 1 in the week 1 and a day 7 in the week 5.
    /// </remarks>
    public class ExtremaHistoryMonthItem : HistoryPeriodItemBase<double, ExtremaHistoryDayItem>
    {
        #region Fields

        // Date formats
        private const string BeginDateFormat = "yyyy-MM";
        private const string ValueDateFormat = "MM";

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtremaHistoryMonthItem"/> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        public ExtremaHistoryMonthItem(Measure measure, DateTime beginDate)
            : base(measure, beginDate, HistoryPeriod.Month)
        {
            // Month starts with no days, so Min and Max start as NaN rather than
            // Calculator.DefaultValue.
            this.Values = new List<ExtremaHistoryDayItem>();
            this.Min = double.NaN;
            this.Max = double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtremaHistoryMonthItem"/> class.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="beginDate">The begin date.</param>
        /// <param name="values">The values.</param>
        public ExtremaHistoryMonthItem(Measure measure, DateTime beginDate, IList<ExtremaHistoryDayItem> values)
            : base(measure, beginDate, HistoryPeriod.Month, values)
        {
            // Computes the minimum and maximum values
            ComputeExtremas();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the minimum values.
        /// </summary>
        /// <value>The minimum value.</value>
        public double Min { get; private set; }

        /// <summary>
        /// Gets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
        public double Max { get; private set; }

        /// <summary>
        /// Gets a value indicating whether all expected data are available for this period.
        /// </summary>
        /// <value>True if all expected data are available; False otherwise.</value>
        public override bool IsDataComplete
        {
            // Counts items, not distinct dates, so a day stored twice still counts toward
            // completeness.
            get 
            {
                // A null list means the days were never set, so the period is reported as
                // incomplete rather than throwing.
                if (this.Values == null)
                    return false;

                // Check if the entire month as been generated (meaning all days in the month are returned)
                return (this.Values.Count() == CalendarHelper.DaysInMonth(this.BeginDate));
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        ///  Computes the minimum and maximum values from the day values.
        /// </summary>
        private void ComputeExtremas()
        {
            // Prepare the data: catch all data not null
            var notNullValues = this.Values.Where((value) => !double.IsNaN(value.Value)).ToList();

            // Get the min and max values from the day items that have values
            var notNullMin = notNullValues.Count > 0 ? notNullValues.Min((val) => val.Value) : double.NaN;
            // Days whose Value is NaN are left out here, so a month with some empty days still
            // gets extrema from the days that have data.
            var notNullMax = notNullValues.Count > 0 ? notNullValues.Max((val) => val.Value) : double.NaN;

            // Get the absolute min and max values from the day (extremums that never being null).
            Min = (this.Values == null || this.Values.Count == 0) ? Calculator.DefaultValue : Math.Min(notNullMin, this.Values.Min((day) => day.Min));
            // Math.Min and Math.Max return NaN when either argument is NaN, so if every day Value
            // is NaN these become NaN even when the day Min or Max values are set. An empty or
            // null list gives Calculator.DefaultValue instead.
            Max = (this.Values == null || this.Values.Count == 0) ? Calculator.DefaultValue : Math.Max(notNullMax, this.Values.Max((day) => day.Max));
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
            ComputeExtremas();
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
            // Every day Value goes to Calculator, including NaN ones, so how empty days affect the
            // average is decided there.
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
            // BeginDate, so Values must hold at most one item per date.
            var value = this.Values.SingleOrDefault(item => item.BeginDate.Equals(date));

            // The new empty day is returned but not added to Values, so the counts in
            // IsDataComplete and ComputeExtremas do not change.
            return value ?? new ExtremaHistoryDayItem(this.Measure, date);
        }

        /// <summary>
        /// Converts this item in a XML element.
        /// </summary>
        /// <returns>The serialized item as a XElement object.</returns>
        public XElement AsXml()
        {
            // Only the month number is written, not the year or the days. A reader must already
            // know the year, because FromXml keeps the year of the current BeginDate.
            var monthElement = new XElement("month",
                                    new XAttribute("m", this.BeginDate.ToString(ValueDateFormat, CultureInfo.InvariantCulture)),
                                    new XAttribute("min", Calculator.Serialize(this.Min)),
                                    new XAttribute("max", Calculator.Serialize(this.Max)),
                                    new XAttribute("value", Calculator.Serialize(this.Value)));
            // The element has no day children, so FromXml cannot rebuild Values from it.
            return monthElement;
        }

        /// <summary>
        /// Sets item from data contained in the specified XML element.
        /// </summary>
        /// <param name="element">XML element containing item data.</param>
        public void FromXml(XElement element)
        {
            // Checks run before any field is written, so a missing attribute found later leaves
            // BeginDate or Min already changed.
            if (element == null)
                throw new ArgumentNullException("element");

            // The name comparison uses LocalName only, so an element named month in any XML
            // namespace is accepted.
            if (!element.Name.LocalName.Equals("month"))
                throw new ArgumentException("The XML element has not the good name 'month'", "element");

            // Get the month
            var monthAttribute = element.Attribute("m");

            // The month attribute is required because BeginDate is rebuilt from it.
            if (monthAttribute == null)
                throw new ArgumentException("The XML element has not the attribute 'm'", "element");

            // Parse the month and build the begin date
            int month = int.Parse(monthAttribute.Value, CultureInfo.InvariantCulture);
            // The year comes from the existing BeginDate and the day is always 1. For example,
            // "03" on an item dated in some year gives day 1 of March in that same year. int.Parse
            // throws FormatException on non-numeric text, and a value outside 1 to 12 makes the
            // DateTime constructor throw ArgumentOutOfRangeException.
            this.BeginDate = new DateTime(this.BeginDate.Year, month, 1);
            // EndDate is recomputed here because it depends on the BeginDate that was just
            // rebuilt.
            this.EndDate = HistoryPeriodHelper.GetEndDate(this.BeginDate, this.HistoryPeriod);

            // Gets the min, max and value attributes
            var minAttribute = element.Attribute("min");

            if (minAttribute == null)
                throw new ArgumentException("The XML element has not the attribute 'min'", "element");

            // Min, Max and Value are set directly and Values is left untouched, so ComputeExtremas
            // is not run and these numbers need not match the stored days.
            this.Min = Calculator.Deserialize(minAttribute.Value);

            var maxAttribute = element.Attribute("max");

            if (maxAttribute == null)
                throw new ArgumentException("The XML element has not the attribute 'max'", "element");

            this.Max = Calculator.Deserialize(maxAttribute.Value);

            var valueAttribute = element.Attribute("value");

            if (valueAttribute == null)
                throw new ArgumentException("The XML element has not the attribute 'value'", "element");

            this.Value = Calculator.Deserialize(valueAttribute.Value);
        }

        /// <summary>
        /// Serializes the history item content to its XML representation.
        /// </summary>
        /// <returns>
        /// An XML string representing the item.
        /// </returns>
        public override string Serialize()
        {
            // The root element name is the lowercased measure type, and Deserialize looks for the
            // same name. Month Min and Max are not written at root level. They are rebuilt from
            // the days on reading.
            XDocument document = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement(this.Measure.Type.ToString().ToLower(),
                    new XAttribute("measure", this.Measure.Id),
                    new XAttribute("period", this.HistoryPeriod.ToString()),
                    new XAttribute("date", this.BeginDate.ToString(BeginDateFormat, CultureInfo.InvariantCulture)),
                    new XAttribute("value", Calculator.Serialize(this.Value)),
                    from day in this.Values.OrderBy((day) => day.BeginDate)
                    select day.AsXml(false)));

            // Serialize the item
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

            // ToLower uses the current culture, so the expected root name is built the same way as
            // in Serialize.
            if (root == null)
                throw new ArgumentException("The XML is not valid for the measure type", "data");

            var measureAttribute = root.Attribute("measure");
            var periodAttribute = root.Attribute("period");

            if (measureAttribute == null || periodAttribute == null)
                throw new ArgumentException("The XML is malformed", "data");

            // Check if the xml is for the measure
            int measureId = int.Parse(measureAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            // The period name is matched case-sensitively. An unknown name makes Enum.Parse throw
            // ArgumentException.
            HistoryPeriod period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), periodAttribute.Value, false);

            // This rejects data for another measure or period before any field of this item is
            // changed.
            if (this.Measure.Id != measureId || this.HistoryPeriod != period)
                throw new ArgumentException("The XML does not contains the data for the item", "data");

            // Get the begin date and the value
            var dateAttribute = root.Attribute("date");

            if (dateAttribute == null)
                throw new ArgumentException("The XML is malformed", "data");

            // The format "yyyy-MM" gives day 1 of the month at midnight. Text in any other shape
            // throws FormatException.
            this.BeginDate = DateTime.ParseExact(dateAttribute.Value, BeginDateFormat, CultureInfo.InvariantCulture);

            var valueAttribute = root.Attribute("value");

            if (valueAttribute == null)
                throw new ArgumentException("The XML is malformed", "data");

            // Value is read here, but SetValues below may also touch it through the base class.
            this.Value = Calculator.Deserialize(valueAttribute.Value);

            // Get the day elements
            var dayElements = root.Descendants("day");

            if (dayElements == null)
                throw new ArgumentException("The XML is malformed", "data");

            // Select is lazy, so each day is built only when SetValues enumerates the sequence.
            // Each day starts at the month BeginDate and FromXml then reads its own data.
            // Descendants also finds day elements nested at any depth.
            var days = dayElements.Select(dayElement =>
            {
                var day = new ExtremaHistoryDayItem(this.Measure, this.BeginDate);
                day.FromXml(dayElement);
                return day;
            });

            // Set the items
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
            // A null argument throws instead of returning false, unlike an argument of another
            // type.
            if (item == null)
                throw new ArgumentNullException("item");

            // Try to convert the item
            var itemMonth = item as ExtremaHistoryMonthItem;

            // Any item that is not a month item, including a week item with the same dates, is
            // never mergeable.
            if (itemMonth == null)
                return false;

            // Same item
            return (itemMonth.BeginDate == this.BeginDate && itemMonth.Measure == this.Measure);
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
        /// If the item is not an instance of <see cref="ExtremaHistoryMonthItem"/> class.
        /// </exception>
        public override void Merge(HistoryItemBase item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            // Try to convert the item
            var itemMonth = item as ExtremaHistoryMonthItem;

            // Merge throws for the wrong type where CanMerged returns false, so callers should
            // check CanMerged first.
            if (itemMonth == null)
                throw new ArgumentException("The item is not an instance of ExtremaHistoryMonthItem class.", "item");

            // Computes the merge
            this.Merge(itemMonth);
        }
        #endregion
    }
}
