using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using Braroren.Domovea.Business.History.Enums;
using Braroren.Domovea.Business.History.Model.History;
using Braroren.Domovea.Business.History.Utils;
using Braroren.Domovea.Helpers.Calendar;

namespace Braroren.Domovea.Business.History.Model.Temperature
{
    /// <summary>
    /// Represent the temperature history item for a month.
    /// </summary>
    public class TemperatureHistoryMonthItem : HistoryPeriodItemBase<double, TemperatureHistoryDayItem>
    {
        #region fields

        /// <summary>
        /// The format of the beginning date of the month.
        /// </summary>
        private const string BeginDateFormat = "yyyy-MM";

        /// <summary>
        /// The format of the month in the serialized node.
        /// </summary>
        private const string ValueDateFormat = "MM";

        #endregion fields

        #region constructor

        /// <summary>
        /// The constructor of the <see cref="TemperatureHistoryMonthItem"/> class.
        /// </summary>
        /// <param name="measure">The measure of the item.</param>
        /// <param name="beginDate">The beginning date of the item.</param>
        public TemperatureHistoryMonthItem(Measure measure, DateTime beginDate) : base(measure, beginDate, HistoryPeriod.Month)
        {
            // An empty month has NaN extremes until SetValues or the values constructor computes
            // them.
            Values = new List<TemperatureHistoryDayItem>();
            Min = double.NaN;
            Max = double.NaN;
        }

        /// <summary>
        /// The constructor of the <see cref="TemperatureHistoryMonthItem"/> class.
        /// </summary>
        /// <param name="measure">The measure of the item.</param>
        /// <param name="beginDate">The beginning date of the item.</param>
        /// <param name="values">The values for the item.</param>
        public TemperatureHistoryMonthItem(Measure measure, DateTime beginDate, IList<TemperatureHistoryDayItem> values) : base(measure, beginDate, HistoryPeriod.Month, values)
        {
            ComputeExtremas();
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

                // A month is complete only when it holds one entry for each calendar day, for
                // example 29 for February in a leap year.
                return Values.Count() == CalendarHelper.DaysInMonth(BeginDate);
            }
        }
        #endregion properties

        #region methods

        /// <summary>
        /// Computes the extremas of the item.
        /// </summary>
        private void ComputeExtremas()
        {
            // The extremes use both each day's value and each day's own Min and Max. Days whose
            // value is NaN are left out of the first part only.
            List<TemperatureHistoryDayItem> temperatures = Values.Where(value => !double.IsNaN(value.Value)).ToList();
            double min = temperatures.Count > 0 ? temperatures.Min(val => val.Value) : double.NaN;
            double max = temperatures.Count > 0 ? temperatures.Max(val => val.Value) : double.NaN;
            // Math.Min and Math.Max return NaN if either argument is NaN, so one day with a NaN
            // Min or Max makes the month's extreme NaN. When there are no days,
            // Calculator.DefaultValue is used instead of NaN.
            Min = (Values == null || Values.Count == 0) ?
                    Calculator.DefaultValue :
                    Math.Min(min, Values.Select(day => day.Min).Min());
            Max = (Values == null || Values.Count == 0) ?
                    Calculator.DefaultValue :
                    Math.Max(max, Values.Select(day => day.Max).Max());
        }

        /// <summary>
        /// Initializes the <see cref="Values"/> property.
        /// </summary>
        /// <param name="items">The values to be assigned.</param>
        public override void SetValues(IEnumerable<TemperatureHistoryDayItem> items)
        {
            // The extremes are recomputed after every replacement of Values, so they always follow
            // the current days.
            base.SetValues(items);
            ComputeExtremas();
        }

        /// <summary>
        /// Computes the value of the item.
        /// </summary>
        /// <returns>The computed value.</returns>
        protected override double ComputeValue()
        {
            // The month's value is built from every day's value, NaN days included, and Calculator
            // decides how to treat them.
            return Calculator.GetValue(Values.Select(day => day.Value));
        }

        /// <summary>
        /// Finds the item corresponding to the given date.
        /// This method is used in the indexer.
        /// </summary>
        /// <param name="date">The date for which we are looking for an item.</param>
        /// <returns>The corresponding item.</returns>
        protected override TemperatureHistoryDayItem FindItem(DateTime date)
        {
            // SingleOrDefault throws if two days share a BeginDate, so merges must not produce
            // duplicate days.
            TemperatureHistoryDayItem found = Values.SingleOrDefault(item => item.BeginDate == date);
            return found ?? new TemperatureHistoryDayItem(Measure, date);
        }

        /// <summary>
        /// Serializes the item to a node.
        /// </summary>
        /// <returns>A node.</returns>
        public XElement AsXml()
        {
            return new XElement("month", 
                new XAttribute("m", BeginDate.ToString(ValueDateFormat, CultureInfo.InvariantCulture)),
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
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (element.Name.LocalName != "month")
            {
                throw new ArgumentException("The XML element has not the good name 'month'", "element");
            }

            XAttribute monthattr = element.Attribute("m");
            if (monthattr == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'm'", "element");
            }

            int month = int.Parse(monthattr.Value, CultureInfo.InvariantCulture);
            // Only the month is read from the node; the year is kept from the current BeginDate,
            // so the item must already hold the right year.
            BeginDate = new DateTime(BeginDate.Year, month, 1);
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
            // Unlike the day item, min and max are not written here; they are worked out again
            // from the days when the item is loaded.
            XDocument doc = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement(Measure.Type.ToString().ToLower(),
                    new XAttribute("measure", Measure.Id),
                    new XAttribute("period", HistoryPeriod.ToString()),
                    new XAttribute("date", BeginDate.ToString(BeginDateFormat, CultureInfo.InvariantCulture)),
                    new XAttribute("value", Calculator.Serialize(Value)),
                    Values.OrderBy(day => day.BeginDate).Select(day => day.AsXml(false))));
            return doc.ToString(SaveOptions.None);
        }

        /// <summary>
        /// Initializes the item with the given serialization.
        /// </summary>
        /// <param name="data">The serialization containing the data of the item.</param>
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
            HistoryPeriod histoPeriod = (HistoryPeriod)Enum.Parse(typeof(HistoryPeriod), period.Value, false);
            if (Measure.Id != meas || HistoryPeriod != histoPeriod)
            {
                throw new ArgumentException("The XML does not contains the data for the item", "data");
            }

            XAttribute date = parentElement.Attribute("date");
            if (date == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            // After this point BeginDate is the first of the stored month, which each day below
            // uses to get its month and year.
            BeginDate = DateTime.ParseExact(date.Value, BeginDateFormat, CultureInfo.InvariantCulture);
            XAttribute value = parentElement.Attribute("value");
            if (value == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            Value = Calculator.Deserialize(value.Value);
            var days = parentElement.Descendants("day");
            if (days == null)
            {
                throw new ArgumentException("The XML is malformed", "data");
            }

            IEnumerable<TemperatureHistoryDayItem> temperatures = days.Select((XElement dayElement) =>
            {
                // Each day is built with the month's BeginDate so that its FromXml takes month and
                // year from it when the node has no m and y.
                TemperatureHistoryDayItem day = new TemperatureHistoryDayItem(Measure, BeginDate);
                day.FromXml(dayElement);
                return day;
            });
            // SetValues enumerates the lazy selection, and a malformed day node throws at that
            // point rather than earlier.
            SetValues(temperatures);
        }

        /// <summary>
        /// Checks if the given item can be merge with the current.
        /// </summary>
        /// <param name="item">The item to be merged.</param>
        /// <returns>True if the two items are identical, false otherwise.</returns>
        public override bool CanMerged(HistoryItemBase item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            TemperatureHistoryMonthItem temperatureItem = item as TemperatureHistoryMonthItem;
            if (temperatureItem == null)
            {
                return false;
            }

            // Two months can be merged only when they share BeginDate and Measure; any other item
            // type gives false rather than throwing.
            return temperatureItem.BeginDate == BeginDate && temperatureItem.Measure == Measure;
        }

        /// <summary>
        /// Merges the given item into the current temperature item.
        /// </summary>
        /// <param name="item">The item to be merged.</param>
        public override void Merge(HistoryItemBase item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            TemperatureHistoryMonthItem temperatureItem = item as TemperatureHistoryMonthItem;
            if (temperatureItem == null)
            {
                throw new ArgumentException("The item is not an instance of TemperatureHistoryMonthItem class.", "item");
            }

            Merge(temperatureItem);
        }

        #endregion methods
    }
}
