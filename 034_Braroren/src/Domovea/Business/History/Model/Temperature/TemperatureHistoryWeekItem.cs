using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;

namespace Braroren.Domovea.Business.History.Model.Temperature
{
    /// <summary>
    /// The <see cref="TemperatureHistoryWeekItem"/> represents a temperature history item that contains the temperature value for a week.
    /// </summary>
    public class TemperatureHistoryWeekItem : HistoryPeriodItemBase<double, TemperatureHistoryDayItem>
    {
        #region Fields

        /// <summary>
        /// The date attribute keeps the full day, so the week's start day survives a round trip;
        /// Deserialize parses it back with this same format.
        /// </summary>
        private const string BeginDateFormat = "yyyy-MM-dd";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureHistoryWeekItem"/> class.
        /// </summary>
        /// <param name="measure">The <see cref="Measure"/> of the item.</param>
        /// <param name="beginDate">The beginning <see cref="DateTime"/> of the period.</param>
        public TemperatureHistoryWeekItem(Measure measure, DateTime beginDate)
            : base(measure, beginDate, HistoryPeriod.Week)
        {
            // The list starts empty, so FindItem and ComputeValue can run before any day is added,
            // and the extrema fall back to the calculator default.
            Values = new List<TemperatureHistoryDayItem>();
            Min = Calculator.DefaultValue;
            Max = Calculator.DefaultValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureHistoryWeekItem"/> class.
        /// </summary>
        /// <param name="measure">The <see cref="Measure"/> of the item.</param>
        /// <param name="beginDate">The beginning <see cref="DateTime"/> of the period.</param>
        /// <param name="values">The values for the period.</param>
        public TemperatureHistoryWeekItem(Measure measure, DateTime beginDate, IList<TemperatureHistoryDayItem> values)
            : base(measure, beginDate, HistoryPeriod.Week, values)
        {
            // The base constructor only stores the values, so Min and Max must be derived from the
            // days here or they would stay at zero.
            ComputeExtremas();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the minimal temperature for the history.
        /// </summary>
        public double Min { get; private set; }
        /// <summary>
        /// Gets the maximal temperature for the history.
        /// </summary>
        public double Max { get; private set; }
        /// <summary>
        /// Gets a value indicating whether the history data are complete for this period.
        /// </summary>
        public override bool IsDataComplete
        {
            get
            {
                if (Values == null)
                {
                    return false;
                }

                // A week counts as complete only with exactly seven day items; fewer days, or
                // more, count as partial data.
                return Values.Count() == 7;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Computes the extremas for the week.
        /// </summary>
        private void ComputeExtremas()
        {
            // An empty or null list yields the calculator default rather than letting Min() throw
            // on an empty sequence. The extrema come from the days' own extrema, so days holding
            // minima 12.5 and 9.0 give a week minimum of 9.0.
            Min = Values == null || Values.Count == 0 ? Calculator.DefaultValue : Values.Select(day => day.Min).Min();
            Max = Values == null || Values.Count == 0 ? Calculator.DefaultValue : Values.Select(day => day.Max).Max();
        }

        /// <summary>
        /// Sets the specified <see cref="TemperatureHistoryDayItem"/> as the only items in the collection.
        /// Extremas are recompute after the collection update.
        /// </summary>
        /// <param name="items">The items that will represent the collection.</param>
        public override void SetValues(IEnumerable<TemperatureHistoryDayItem> items)
        {
            // Extrema are recomputed after the base replaces the collection; reversing the order
            // would compute them from the old days.
            base.SetValues(items);
            ComputeExtremas();
        }

        /// <summary>
        /// Computes the item value.
        /// </summary>
        /// <returns>Returns the item value.</returns>
        protected override double ComputeValue()
        {
            // The week value is aggregated from the day values only, never from the days' extrema.
            return Calculator.GetValue(Values.Select(day => day.Value));
        }

        /// <summary>
        /// Finds the item for the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="date">The date used to find the item.</param>
        /// <returns>Returns the item corresponding to the specified date, or a new item for that date.</returns>
        protected override TemperatureHistoryDayItem FindItem(DateTime date)
        {
            // SingleOrDefault throws if two days share a begin date, so the list must hold at most
            // one item per date.
            var day = Values.SingleOrDefault(item => item.BeginDate == date);
            return day ?? new TemperatureHistoryDayItem(Measure, date);
        }

        /// <summary>
        /// Serialize the <see cref="TemperatureHistoryWeekItem"/> in a string.
        /// </summary>
        /// <returns>
        /// Returns the string that represents the serialized <see cref="TemperatureHistoryWeekItem"/>.
        /// </returns>
        public override string Serialize()
        {
            // The root element name comes from the measure type in lower case, and Deserialize
            // looks for the same name, so both sides must stay in step.
            var doc = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement(Measure.Type.ToString().ToLower(),
                    new XAttribute("measure", Measure.Id),
                    new XAttribute("period", HistoryPeriod.ToString()),
                    new XAttribute("date", BeginDate.ToString(BeginDateFormat, CultureInfo.InvariantCulture)),
                    new XAttribute("value", Calculator.Serialize(Value)),
                    from day in Values.OrderBy(day => day.BeginDate)
                    select day.AsXml(true)));
            return doc.ToString();
        }

        /// <summary>
        /// Deserialize the string in parameter in the <see cref="TemperatureHistoryWeekItem"/>.
        /// </summary>
        /// <param name="data">The string representing a serialized <see cref="TemperatureHistoryWeekItem"/>.</param>
        /// <exception cref="System.ArgumentNullException">If the parameter <paramref name="data"/> is null or empty.</exception>
        /// <exception cref="System.ArgumentException">
        /// The string <paramref name="data"/> has not the good format.
        /// - Root element does not exists.
        /// </exception>
        /// <exception cref="System.ArgumentException">The XML does not contains the attributes expected by the deserialization.</exception>
        /// <exception cref="System.ArgumentException">The XML data for the measure type is invalid.</exception>
        /// <exception cref="System.FormatException">The XML is malformed.</exception>
        public override void Deserialize(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                throw new ArgumentNullException("data");
            }

            // XDocument.Parse throws an XmlException on malformed text before any of the checks
            // below run.
            XDocument doc = XDocument.Parse(data);
            if (doc.Root == null)
            {
                throw new ArgumentException("The data does not contains a root XML element", "data");
            }

            var element = doc.Element(Measure.Type.ToString().ToLower());
            if (element == null)
            {
                throw new ArgumentException("The XML is not valid for the measure type", "data");
            }

            var measureAtt = element.Attribute("measure");
            var periodAtt = element.Attribute("period");
            if (measureAtt == null || periodAtt == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            int measure = int.Parse(measureAtt.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            // Period names are matched case-sensitively, so the text must match an enum member
            // exactly as Serialize writes it.
            var period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), periodAtt.Value, false);
            // Data for another measure or period is rejected, so one item never takes on another
            // item's history.
            if (Measure.Id != measure || HistoryPeriod != period)
            {
                throw new ArgumentException("The XML does not contains the data for the item", "data");
            }

            var dateAtt = element.Attribute("date");
            if (dateAtt == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            BeginDate = DateTime.ParseExact(dateAtt.Value, BeginDateFormat, CultureInfo.InvariantCulture);

            var valueAtt = element.Attribute("value");
            if (valueAtt == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            Value = Calculator.Deserialize(valueAtt.Value);

            // Descendants never returns null, so this check never fires; an XML text with no day
            // elements gives an empty week.
            var weekElements = element.Descendants("day");
            if (weekElements == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            // Each day is built with the week start date before FromXml fills it, and the query
            // runs lazily inside SetValues.
            var values = weekElements.Select<XElement, TemperatureHistoryDayItem>(dayElement =>
            {
                var day = new TemperatureHistoryDayItem(Measure, BeginDate);
                day.FromXml(dayElement);
                return day;
            });

            // SetValues is used instead of a plain assignment so the extrema follow the loaded
            // days.
            SetValues(values);
        }

        /// <summary>
        /// Determines whether the specified <see cref="HistoryItemBase"/> can be merged with the instance.
        ///  Both items must be week items with the same beginning date and measure.
        /// </summary>
        /// <param name="item">The <see cref="HistoryItemBase"/> to compare with the instance.</param>
        /// <returns>Returns <c>true</c> if both item can be merged; otherwise returns <c>false</c>.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// The parameter <paramref name="item"/> is null.
        /// </exception>
        public override bool CanMerged(HistoryItemBase item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            var weekItem = item as TemperatureHistoryWeekItem;
            if (weekItem == null)
            {
                return false;
            }

            // Measure is compared with ==, which is reference equality unless Measure overloads
            // it.
            return weekItem.BeginDate == BeginDate && weekItem.Measure == Measure;
        }

        /// <summary>
        /// Merges the specified item with the instance.
        /// </summary>
        /// <param name="item">The <see cref="HistoryItemBase"/> to merge with the instance.</param>
        /// <exception cref="System.ArgumentNullException">The parameter <paramref name="item"/> is null.</exception>
        /// <exception cref="System.ArgumentException">The parameter <paramref name="item"/> is not an instance of a week item.</exception>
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

            // This calls the typed base overload; the cast above makes sure a foreign item type
            // never reaches it.
            Merge(weekItem);
        }

        #endregion
    }
}
