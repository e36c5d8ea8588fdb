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
    /// The <see cref="TemperatureHistoryYearItem"/> represents a temperature history item that contains the temperature value for a year.
    /// </summary>
    public class TemperatureHistoryYearItem : HistoryPeriodItemBase<double, TemperatureHistoryMonthItem>
    {
        #region Fields

        /// <summary>
        /// Only the year is stored, so Deserialize rebuilds the begin date as 1 January of that
        /// year; any other start date set in code is lost on a round trip.
        /// </summary>
        private const string BeginDateFormat = "yyyy";

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureHistoryYearItem"/> class.
        /// </summary>
        /// <param name="measure">The <see cref="Measure"/> of the item.</param>
        /// <param name="beginDate">The beginning <see cref="DateTime"/> of the period.</param>
        public TemperatureHistoryYearItem(Measure measure, DateTime beginDate)
            : base(measure, beginDate, HistoryPeriod.Year)
        {
            // The list starts empty, so the item can be used before any month is added, with the
            // extrema at the calculator default.
            Values = new List<TemperatureHistoryMonthItem>();
            Min = Calculator.DefaultValue;
            Max = Calculator.DefaultValue;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureHistoryYearItem"/> class.
        /// </summary>
        /// <param name="measure">The <see cref="Measure"/> of the item.</param>
        /// <param name="beginDate">The beginning <see cref="DateTime"/> of the period.</param>
        /// <param name="values">The values for the period.</param>
        public TemperatureHistoryYearItem(Measure measure, DateTime beginDate, IList<TemperatureHistoryMonthItem> values)
            : base(measure, beginDate, HistoryPeriod.Year, values)
        {
            // The base constructor only stores the values, so Min and Max are derived from the
            // months here.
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

                // A year counts as complete only with exactly twelve month items.
                return Values.Count() == 12;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Computes the extremas for the year.
        /// </summary>
        private void ComputeExtremas()
        {
            // An empty or null list yields the calculator default rather than letting Min() throw.
            // Months with maxima 18 and 31 give a year maximum of 31.
            Min = Values == null || Values.Count == 0 ? Calculator.DefaultValue : Values.Select(month => month.Min).Min();
            Max = Values == null || Values.Count == 0 ? Calculator.DefaultValue : Values.Select(month => month.Max).Max();
        }

        /// <summary>
        /// Sets the specified <see cref="TemperatureHistoryMonthItem"/> as the only items in the collection.
        /// Extremas are recompute after the collection update.
        /// </summary>
        /// <param name="items">The items that will represent the collection.</param>
        public override void SetValues(IEnumerable<TemperatureHistoryMonthItem> items)
        {
            // Extrema are recomputed after the base replaces the collection, so they reflect the
            // new months.
            base.SetValues(items);
            ComputeExtremas();
        }

        /// <summary>
        /// Computes the item value.
        /// </summary>
        /// <returns>Returns the item value.</returns>
        protected override double ComputeValue()
        {
            // The year value is aggregated from the month values, not from the months' extrema.
            return Calculator.GetValue(Values.Select(month => month.Value));
        }

        /// <summary>
        /// Finds the item for the specified <see cref="DateTime"/>.
        /// </summary>
        /// <param name="date">The date used to find the item.</param>
        /// <returns>Returns the item corresponding to the specified date, or a new item for that date.</returns>
        protected override TemperatureHistoryMonthItem FindItem(DateTime date)
        {
            // SingleOrDefault throws if two months share a begin date, so at most one item per
            // month may be held.
            var day = Values.SingleOrDefault(item => item.BeginDate == date);
            return day ?? new TemperatureHistoryMonthItem(Measure, date);
        }

        /// <summary>
        /// Serialize the <see cref="TemperatureHistoryYearItem"/> in a string.
        /// </summary>
        /// <returns>
        /// Returns the string that represents the serialized <see cref="TemperatureHistoryYearItem"/>.
        /// </returns>
        public override string Serialize()
        {
            // The root element name must match the one Deserialize looks up, which is the measure
            // type in lower case.
            var doc = new XDocument(new XDeclaration("1.0", "utf-8", null), new XElement(Measure.Type.ToString().ToLower(),
                    new XAttribute("measure", Measure.Id),
                    new XAttribute("period", HistoryPeriod.ToString()),
                    new XAttribute("date", BeginDate.ToString(BeginDateFormat, CultureInfo.InvariantCulture)),
                    new XAttribute("value", Calculator.Serialize(Value)),
                    from month in Values.OrderBy(month => month.BeginDate)
                    select month.AsXml()));
            return doc.ToString();
        }

        /// <summary>
        /// Deserialize the string in parameter in the <see cref="TemperatureHistoryYearItem"/>.
        /// </summary>
        /// <param name="data">The string representing a serialized <see cref="TemperatureHistoryYearItem"/>.</param>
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
            // Period names are matched case-sensitively against the enum.
            var period = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), periodAtt.Value, false);
            // Data for another measure or period is rejected before any state changes.
            if (Measure.Id != measure || HistoryPeriod != period)
            {
                throw new ArgumentException("The XML does not contains the data for the item", "data");
            }

            var dateAtt = element.Attribute("date");
            if (dateAtt == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            // The year is parsed as a plain integer and the date rebuilt, because the attribute
            // holds only "yyyy".
            int year = int.Parse(dateAtt.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            BeginDate = new DateTime(year, 1, 1);

            var valueAtt = element.Attribute("value");
            if (valueAtt == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            Value = Calculator.Deserialize(valueAtt.Value);

            // The year reader collects "months" elements, while Serialize writes whatever AsXml
            // produces, so both names must agree for month data to load. Descendants never returns
            // null, so the check below never fires.
            var weekElements = element.Descendants("months");
            if (weekElements == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            // Each month is built with the year start date before FromXml fills it; the query runs
            // lazily inside SetValues.
            var values = weekElements.Select<XElement, TemperatureHistoryMonthItem>(dayElement =>
            {
                var month = new TemperatureHistoryMonthItem(Measure, BeginDate);
                month.FromXml(dayElement);
                return month;
            });

            // SetValues is used so the extrema are recomputed from the loaded months.
            SetValues(values);
        }

        /// <summary>
        /// Determines whether the specified <see cref="HistoryItemBase"/> can be merged with the instance.
        ///  Both items must be year items with the same beginning date and measure.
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

            var yearItem = item as TemperatureHistoryYearItem;
            if (yearItem == null)
            {
                return false;
            }

            // Measure is compared with ==, which is reference equality unless Measure overloads
            // it.
            return yearItem.BeginDate == BeginDate && yearItem.Measure == Measure;
        }

        /// <summary>
        /// Merges the specified item with the instance.
        /// </summary>
        /// <param name="item">The <see cref="HistoryItemBase"/> to merge with the instance.</param>
        /// <exception cref="System.ArgumentNullException">The parameter <paramref name="item"/> is null.</exception>
        /// <exception cref="System.ArgumentException">The parameter <paramref name="item"/> is not an instance of a year item.</exception>
        public override void Merge(HistoryItemBase item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            var yearItem = item as TemperatureHistoryYearItem;
            if (yearItem == null)
            {
                throw new ArgumentException("The item is not an instance of TemperatureHistoryYearItem class.", "item");
            }

            // This calls the typed base overload; only week-to-week or year-to-year merges get
            // this far.
            Merge(yearItem);
        }

        #endregion
    }
}
