using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Helpers.Exceptions;

namespace Braroren.Domovea.Business.History.Model.Temperature
{
    /// <summary>
    /// Represents the temperature item for a day.
    /// </summary>
    public class TemperatureHistoryDayItem : HistoryPeriodItemBase<double, TemperatureValueData>
    {
        #region fields

        /// <summary>
        /// The beginning date to be serialized.
        /// </summary>
        private const string BeginDateFormat = "yyyy-MM-dd";

        /// <summary>
        /// The format for the day in the date.
        /// </summary>
        private const string DateDayFormat = "dd";

        /// <summary>
        /// The format for the month in the date.
        /// </summary>
        private const string OptionalDateMonthFormat = "MM";

        /// <summary>
        /// The format for the year in the date.
        /// </summary>
        private const string OptionalDateYearFormat = "yyyy";

        #endregion fields

        #region constructor

        /// <summary>
        /// The constructor of the <see cref="TemperatureHistoryDayItem"/> class.
        /// </summary>
        /// <param name="measure">The measure of the item.</param>
        /// <param name="beginDate">The beginning date of the item.</param>
        public TemperatureHistoryDayItem(Measure measure, DateTime beginDate) : base(measure, beginDate, HistoryPeriod.Day)
        {
            // Min and Max start as NaN so that ComputeValue returns NaN until real readings are
            // set, rather than an average built from zeros.
            Min = double.NaN;
            Max = double.NaN;
            Values = new List<TemperatureValueData>();
        }

        /// <summary>
        /// The constructor of the <see cref="TemperatureHistoryDayItem"/> class.
        /// </summary>
        /// <param name="measure">The measure of the item.</param>
        /// <param name="beginDate">The beginning date of the item.</param>
        /// <param name="min">The minimum value of the day.</param>
        /// <param name="max">The maximum value of the day.</param>
        /// <param name="values">The values for the item.</param>
        public TemperatureHistoryDayItem(Measure measure, DateTime beginDate, double min, double max, IList<TemperatureValueData> values) : base(measure, beginDate, HistoryPeriod.Day, values)
        {
            Min = min;
            Max = max;
        }

        /// <summary>
        /// The constructor of the <see cref="TemperatureHistoryDayItem"/> class.
        /// </summary>
        /// <param name="measure">The measure of the item.</param>
        /// <param name="beginDate">The beginning date of the item.</param>
        /// <param name="values">The values for the item.</param>
        public TemperatureHistoryDayItem(Measure measure, DateTime beginDate, IList<TemperatureValueData> values) : this(measure, beginDate, double.NaN, double.NaN, values)
        {
            // Min and Max are only recomputed when at least one hourly value is a number; if every
            // value is NaN, both stay at the NaN passed to the chained constructor.
            if (values.Count(t => !double.IsNaN(t.Value)) > 0)
            {
                List<TemperatureValueData> temperatures = values.ToList().FindAll(t => !double.IsNaN(t.Value) && !double.IsNaN(t.Value));
                // NaN values are filtered out first, because a NaN reaching Min or Max would make
                // the comparison meaningless.
                Min = temperatures.Count > 0 ? temperatures.Min(i => i.Value) : double.NaN;
                Max = temperatures.Count > 0 ? temperatures.Max(i => i.Value) : double.NaN;
            }
        }

        #endregion constructor

        #region properties

        /// <summary>
        /// Gets the minimum value.
        /// </summary>
        public double Min
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the maximum value.
        /// </summary>
        public double Max
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a value indicating whether the data of the item is complete.
        /// </summary>
        public override bool IsDataComplete
        {
            get
            {
                if (Values == null)
                {
                    return false;
                }

                // A day counts as complete only when it holds exactly 24 hourly entries; this
                // checks how many entries there are, not whether their values are NaN.
                return Values.Count == 24;
            }
        }

        #endregion properties

        #region method

        /// <summary>
        /// Computes the value of the item.
        /// </summary>
        /// <returns>The computed value.</returns>
        protected override double ComputeValue()
        {
            // The day's value is derived from its extremes, not from its hourly readings, so one
            // missing extreme makes the whole value NaN.
            if (double.IsNaN(Min) || double.IsNaN(Max))
            {
                return double.NaN;
            }

            return Calculator.GetAverage(Min, Max);
        }

        /// <summary>
        /// Finds the item corresponding to the given date.
        /// </summary>
        /// <param name="date">The date for which we are looking for an item.</param>
        /// <returns>The corresponding item.</returns>
        protected override TemperatureValueData FindItem(DateTime date)
        {
            // SingleOrDefault throws when two hourly entries share the same BeginDate, so Values
            // must never hold duplicate hours.
            TemperatureValueData found = Values.SingleOrDefault(item => item.BeginDate == date);
            // When an hour is absent, a NaN placeholder is returned and not stored, so lookups
            // never add to Values.
            return found ?? new TemperatureValueData(date, double.NaN);
        }

        /// <summary>
        /// Serializes the item to a node.
        /// </summary>
        /// <param name="withMonthAndYear">Indicates if the generated node must contain the month and year of the date.</param>
        /// <returns>A node.</returns>
        public XElement AsXml(bool withMonthAndYear = false)
        {
            // The m and y attributes are written together or not at all, and FromXml enforces that
            // same pairing.
            return new XElement("day",
                new XAttribute("d", BeginDate.ToString(DateDayFormat, CultureInfo.InvariantCulture)),
                withMonthAndYear ? new XAttribute("m", BeginDate.ToString(OptionalDateMonthFormat, CultureInfo.InvariantCulture)) : null,
                withMonthAndYear ? new XAttribute("y", BeginDate.ToString(OptionalDateYearFormat, CultureInfo.InvariantCulture)) : null,
                new XAttribute("min", Calculator.Serialize(Min)),
                new XAttribute("max", Calculator.Serialize(Max)),
                new XAttribute("value", Calculator.Serialize(Value)));
        }

        /// <summary>
        /// Initializes the item with the given node.
        /// </summary>
        /// <param name="element">The node containing the data of the item.</param>
        public void FromXml(XElement element)
        {
            element.TryIfNullThrowArgumentNullException("element");

            if (element.Name.LocalName != "day")
            {
                throw new ArgumentException("The XML element has not the good name 'day'", "element");
            }

            XAttribute dayattr = element.Attribute("d");
            if (dayattr == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'd'", "element");
            }

            // Day, month and year are parsed with the invariant culture to match how they are
            // written; a day outside the month's range makes the DateTime constructor below throw.
            int day = int.Parse(dayattr.Value, CultureInfo.InvariantCulture);
            XAttribute monthattr = element.Attribute("m");
            XAttribute yearattr = element.Attribute("y");
            if ((monthattr != null && yearattr == null) || (monthattr == null && yearattr != null))
            {
                throw new ArgumentException("The XML element has not the attribute 'm' or 'y'", "element");
            }

            // When the node carries no m and y, the month and year come from the current
            // BeginDate. The item must therefore be built with the right month before FromXml is
            // called, as the month item does.
            int month = BeginDate.Month;
            if (monthattr != null)
            {
                month = int.Parse(monthattr.Value, CultureInfo.InvariantCulture);
            }

            int year = BeginDate.Year;
            if (yearattr != null)
            {
                year = int.Parse(yearattr.Value, CultureInfo.InvariantCulture);
            }

            BeginDate = new DateTime(year, month, day);
            // EndDate is recomputed because BeginDate has just changed and the two must describe
            // the same period.
            EndDate = HistoryPeriodHelper.GetEndDate(BeginDate, HistoryPeriod);
            XAttribute minattr = element.Attribute("min");
            if (minattr == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'min'", "element");
            }

            Min = Calculator.Deserialize(minattr.Value);
            XAttribute maxattr = element.Attribute("max");
            if (maxattr == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'max'", "element");
            }

            Max = Calculator.Deserialize(maxattr.Value);
            XAttribute valueattr = element.Attribute("value");
            if (valueattr == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'value'", "element");
            }

            Value = Calculator.Deserialize(valueattr.Value);
        }

        /// <summary>
        /// Serializes the item to a string.
        /// </summary>
        /// <returns>The item serialized in a string.</returns>
        public override string Serialize()
        {
            // The root element is named after the lowercased measure type, and Deserialize looks
            // it up by that same name.
            XDocument doc = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement(Measure.Type.ToString().ToLower(),
                    new XAttribute("measure", Measure.Id),
                    new XAttribute("period", HistoryPeriod.ToString()),
                    new XAttribute("date", BeginDate.ToString(BeginDateFormat, CultureInfo.InvariantCulture)),
                    new XAttribute("min", Calculator.Serialize(Min)),
                    new XAttribute("max", Calculator.Serialize(Max)),
                    new XAttribute("value", Calculator.Serialize(Value)),
                    Values.OrderBy(hour => hour.BeginDate).Select(hour => hour.AsXml())));
            return doc.ToString(SaveOptions.None);
        }

        /// <summary>
        /// Initializes the item with the given serialization.
        /// </summary>
        /// <param name="data">The serialization containing the data of the item.</param>
        public override void Deserialize(string data)
        {
            data.TryIfNullOrEmptyThrowArgumentNullException("data");

            XDocument doc = XDocument.Parse(data);
            if (doc.Root == null)
            {
                throw new ArgumentException("The data does not contains a root XML element", "data");
            }

            // doc.Element finds only the root, so a root whose name does not match the measure
            // type is rejected here.
            XElement parentElement = doc.Element(Measure.Type.ToString().ToLower());
            if (parentElement == null)
            {
                throw new ArgumentException("The XML is not valid for the measure type", "data");
            }

            XAttribute measure = parentElement.Attribute("measure");
            XAttribute period = parentElement.Attribute("period");
            if (measure == null || period == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            int meas = int.Parse(measure.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            // Enum.Parse is case sensitive here and throws for an unknown period name, so the text
            // must match what HistoryPeriod.ToString produced.
            HistoryPeriod histoPeriod = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), period.Value, false);
            // Data belonging to another measure or another period is refused, so one item is never
            // filled with another's stored history.
            if (Measure.Id != meas || HistoryPeriod != histoPeriod)
            {
                throw new ArgumentException("The XML does not contains the data for the item", "data");
            }

            XAttribute date = parentElement.Attribute("date");
            if (date == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            BeginDate = DateTime.ParseExact(date.Value, BeginDateFormat, CultureInfo.InvariantCulture);
            XAttribute value = parentElement.Attribute("value");
            if (value == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            Value = Calculator.Deserialize(value.Value);
            XAttribute minimum = parentElement.Attribute("min");
            if (minimum == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            Min = Calculator.Deserialize(minimum.Value);
            XAttribute maximum = parentElement.Attribute("max");
            if (maximum == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            Max = Calculator.Deserialize(maximum.Value);
            var hours = parentElement.Descendants("hour");
            // Descendants never returns null; when there are no hour elements the sequence is
            // empty and Values is set empty.
            if (hours == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            // This selection is lazy, so FromXml runs only when SetValues enumerates it, and each
            // hour starts from the day's BeginDate.
            IEnumerable<TemperatureValueData> temperatures = hours.Select((XElement hourElement) =>
            {
                TemperatureValueData hour = new TemperatureValueData(BeginDate);
                hour.FromXml(hourElement);
                return hour;
            });
            SetValues(temperatures);
        }

        /// <summary>
        /// Checks if the given item can be merge with the current.
        /// </summary>
        /// <param name="item">The item to be merged.</param>
        /// <returns>True if the two items are identical, false otherwise.</returns>
        public override bool CanMerged(HistoryItemBase item)
        {
            item.TryIfNullThrowArgumentNullException("item");

            TemperatureHistoryDayItem temperatureItem = item as TemperatureHistoryDayItem;
            if (temperatureItem == null)
            {
                return false;
            }

            // Merging needs the same BeginDate and Measure; a different type is not an error here
            // and simply gives false.
            return temperatureItem.BeginDate == BeginDate && temperatureItem.Measure == Measure;
        }

        /// <summary>
        /// Merges the given item into the current temperature item.
        /// </summary>
        /// <param name="item">The item to be merged.</param>
        public override void Merge(HistoryItemBase item)
        {
            item.TryIfNullThrowArgumentNullException("item");

            TemperatureHistoryDayItem temperatureItem = item as TemperatureHistoryDayItem;
            if (temperatureItem == null)
            {
                throw new ArgumentException("The item is not an instance of TemperatureHistoryDayItem class.", "item");
            }

            // The call passes the typed item, so it resolves to the base class's merge and not
            // back into this override.
            Merge(temperatureItem);
        }
        #endregion method
    }
}
