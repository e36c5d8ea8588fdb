/*
 * Turns a temperature history XML document into one TemperatureHistoryDayItem per day element.
 * Parse reads the root's id and data-type attributes, walks each month element and each day
 * element inside it, and parses the day's own attributes. It then hands the day's text to
 * ParseTemperatureDayData, which splits it into timed samples. The data type read from the root is
 * checked once per day, so a document with no day elements returns an empty list whatever its root
 * declares.
 */
namespace Braroren.Domovea.Communication.History.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    using Braroren.Domovea.Business.History.Model.History;
    using Braroren.Domovea.Business.History.Model.Temperature;

    /// <summary>
    /// Helper class to handle temperature values content
    /// </summary>
    public static class TemperatureMeasureParseHelper
    {
        /// <summary>
        /// Attribute and element names of the history XML: the root carries id and dT, each Mo
        /// element a d of the form MM/yyyy, and each D element a d day number plus min and max.
        /// </summary>
        private const string IdAttribute = "id";
        private const string DatatypeAttribute = "dT";
        private const string DateAttribute = "d";
        private const string MinAttribute = "min";
        private const string MaxAttribute = "max";
        private const string MonthNode = "Mo";
        private const string DayNode = "D";

        /// <summary>
        /// Parse the xml value
        /// </summary>
        /// <param name="measure">the related measure</param>
        /// <param name="xml">The xml to parse</param>
        /// <param name="historyItemId">The history item id read from the xml</param>
        /// <returns>The history day items</returns>
        public static IList<TemperatureHistoryDayItem> Parse(Measure measure, String xml, out String historyItemId)
        {
            // Null and empty text are both rejected with ArgumentNullException, before the out
            // parameter has been assigned.
            if (String.IsNullOrEmpty(xml))
            {
                throw new ArgumentNullException("xml");
            }

            // Starts empty, so callers get String.Empty when the root has no id attribute.
            historyItemId = String.Empty;
            var samples = new List<TemperatureHistoryDayItem>();
            var doc = XDocument.Parse(xml);

            if (doc.Root != null)
            {
                Type dataType = null;

                XAttribute historyItemIdAttribute = doc.Root.Attribute(IdAttribute);
                if (historyItemIdAttribute != null)
                {
                    historyItemId = historyItemIdAttribute.Value;
                }

                XAttribute datatypeAttribute = doc.Root.Attribute(DatatypeAttribute);
                if (datatypeAttribute != null)
                {
                    // Type.GetType yields null for a name it cannot resolve, and the day parser
                    // then throws for it; only a name resolving to System.Double passes that
                    // check.
                    dataType = Type.GetType(datatypeAttribute.Value);
                }

                IEnumerable<XElement> monthElements = doc.Root.Elements(MonthNode);

                monthElements.ToList().ForEach(monthElement =>
                {
                    // A month without a d attribute stays at DateTime.MinValue, so its days are
                    // dated in January of year 1; a value not matching MM/yyyy makes ParseExact
                    // throw FormatException.
                    var monthDate = DateTime.MinValue;
                    XAttribute monthDateAttribute = monthElement.Attribute(DateAttribute);
                    if (monthDateAttribute != null)
                    {
                        monthDate = DateTime.ParseExact(monthDateAttribute.Value, "MM/yyyy", CultureInfo.InvariantCulture);
                    }

                    IEnumerable<XElement> dayNodes = monthElement.Elements(DayNode);

                    dayNodes.ToList().ForEach(dayElt =>
                    {
                        // The day stays -1 when the d attribute is absent, and TryParse sets it to
                        // 0 when parsing fails; either value makes the DateTime constructor in
                        // ParseTemperatureDayData throw ArgumentOutOfRangeException.
                        Int32 day = -1;
                        XAttribute dayAttr = dayElt.Attribute(DateAttribute);
                        if (dayAttr != null)
                        {
                            Int32.TryParse(dayAttr.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out day);
                        }

                        // NaN marks a missing bound, but a present value that fails TryParse
                        // becomes 0, since TryParse writes 0 on failure. The styles allow only a
                        // sign and the invariant '.', so '-3.5' parses while '1e2' or ' 3' do not.
                        Double min = Double.NaN;
                        XAttribute minAttr = dayElt.Attribute(MinAttribute);
                        if (minAttr != null)
                        {
                            Double.TryParse(minAttr.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out min);
                        }

                        Double max = Double.NaN;
                        XAttribute maxAttr = dayElt.Attribute(MaxAttribute);
                        if (maxAttr != null)
                        {
                            Double.TryParse(maxAttr.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out max);
                        }

                        // The element's text holds the day's samples, for example
                        // '3600|21.5;7200|22'.
                        var dayValue = dayElt.Value;

                        var dayTemperaturesContents = ParseTemperatureDayData(measure, monthDate, day, dayValue, min, max, dataType);

                        samples.Add(dayTemperaturesContents);
                    });
                });
            }

            return samples;
        }

        /// <summary>
        /// Builds one day item from the sample text; the measure and data-type checks repeat for
        /// every day, and the data type must be exactly typeof(Double).
        /// </summary>
        private static TemperatureHistoryDayItem ParseTemperatureDayData(Measure measure, DateTime monthDate, Int32 day, String content, Double min, Double max, Type dataType)
        {
            var hourTemperatureDatas = new Dictionary<Int32, TemperatureValueData>();

            if (measure == null)
            {
                throw new ArgumentNullException("measure");
            }

            if (dataType == null)
            {
                throw new ArgumentNullException("dataType");
            }

            if (dataType != typeof(Double))
            {
                throw new ArgumentException("The provided data type is not System.Double", "dataType");
            }

            // Throws ArgumentOutOfRangeException when the day does not exist in the month, such as
            // -1, 0, or 31 in April.
            DateTime dayDate = new DateTime(monthDate.Year, monthDate.Month, day);
            // Samples are separated by ';' and each has the form 'seconds|value'; an empty string
            // splits into one empty sample, which is skipped, giving a day with no values.
            var samples = content.Split(';');
            samples.ToList().ForEach(sample =>
            {
                var sampleParts = sample.Split('|');
                Int32 time;
                Double value;
                // A sample without exactly one '|' is dropped without error, as is one whose
                // seconds or value does not parse.
                if (sampleParts.Length != 2)
                {
                    return;
                }

                if (!Int32.TryParse(sampleParts[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out time) || !Double.TryParse(sampleParts[1], NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out value))
                {
                    return;
                }

                // The first part is an offset in seconds from midnight of the day: '3600|21.5'
                // becomes 01:00 with 21.5, and an offset of 90000 falls at 01:00 on the next day.
                var valueDate = dayDate.AddSeconds(time);

                var temperatureValue = new TemperatureValueData(valueDate, value);
                // Keyed by the seconds offset, so when an offset repeats, only the last sample
                // read for it is kept.
                if (hourTemperatureDatas.ContainsKey(time))
                {
                    hourTemperatureDatas[time] = temperatureValue;
                }
                else
                {
                    hourTemperatureDatas.Add(time, temperatureValue);
                }
            });

            var datas = new TemperatureHistoryDayItem(measure, dayDate, hourTemperatureDatas.Values.ToList());
            return datas;
        }
    }
}
