/*
 * Turns an XML extrema history document into per-day items that hold min/max samples. Parse reads
 * the id and type attributes of the root, walks each month element and its day elements, and reads
 * the day number and the daily min/max attributes. It then hands each day's text to ParseDayData,
 * which splits the text into samples keyed by seconds into the day. All numbers are parsed with
 * the invariant culture, and samples that do not match the expected shape are skipped without
 * error.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Domovea.Business.History.Model.Extrema;
using Braroren.Domovea.Business.History.Model.History;

using Xml = System.Xml.Linq;

namespace Braroren.Domovea.Communication.History.Helpers
{
    /// <summary>
    /// Helper class to parse measure to extrema data
    /// </summary>
    public static class ExtremaMeasureParseHelper
    {
        /// <summary>
        /// The root carries id and dT, month elements Mo carry d as MM/yyyy, and day elements D
        /// carry d as a day number plus min and max.
        /// </summary>
        private const string IdAttribute = "id";
        private const string DatatypeAttribute = "dT";
        private const string DateAttribute = "d";
        private const string MinAttribute = "min";
        private const string MaxAttribute = "max";

        private const string MonthNode = "Mo";
        private const string DayNode = "D";

        /// <summary>
        /// Parse a <see cref="string"/> measure value into <see cref="IList{ExtremaHistoryDayItem}"/>
        /// </summary>
        /// <param name="measure"><see cref="Measure"/></param>
        /// <param name="xml">Xml data</param>
        /// <param name="historyItemId">History id</param>
        /// <returns>The extrema history day item list</returns>
        public static IList<ExtremaHistoryDayItem> Parse(Measure measure, string xml, out string historyItemId)
        {
            if (String.IsNullOrEmpty(xml))
            {
                // Null and empty input both throw ArgumentNullException.
                throw new ArgumentNullException("xml");
            }

            // Stays empty when the root has no id attribute.
            historyItemId = string.Empty;

            var samples = new List<ExtremaHistoryDayItem>();

            var document = Xml.XDocument.Parse(xml);
            if (document.Root != null)
            {
                Type dataType = null;
                var idAttribute = document.Root.Attribute(IdAttribute);
                if (idAttribute != null)
                {
                    historyItemId = idAttribute.Value;
                }
                var dataTypeAttribute = document.Root.Attribute(DatatypeAttribute);
                if (dataTypeAttribute != null)
                {
                    // Resolved by name with Type.GetType, which returns null for an unknown name.
                    dataType = Type.GetType(dataTypeAttribute.Value);
                }
                var monthElements = document.Root.Elements(MonthNode);
                monthElements.ToList().ForEach(monthElement =>
                {
                    // A month without a d attribute keeps MinValue, January of year 1, for all its
                    // days.
                    var monthDate = DateTime.MinValue;
                    var monthDateAttribute = monthElement.Attribute(DateAttribute);
                    if (monthDateAttribute != null)
                    {
                        // ParseExact rejects any other shape: "3/2013" throws, while "03/2013"
                        // gives 1 March 2013.
                        monthDate = DateTime.ParseExact(monthDateAttribute.Value, "MM/yyyy", CultureInfo.InvariantCulture);
                    }
                    var dayElements = monthElement.Elements(DayNode);

                    dayElements.ToList().ForEach(dayElt =>
                    {
                        // -1 when the attribute is absent, and TryParse leaves 0 on unparsable
                        // text; either value makes the DateTime constructor in ParseDayData throw.
                        int day = -1;
                        var dayAttribute = dayElt.Attribute(DateAttribute);
                        if (dayAttribute != null)
                        {
                            int.TryParse(dayAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out day);
                        }

                        // NaN marks a missing daily min or max; a present but unparsable value
                        // becomes 0, since TryParse sets its out argument to 0 on failure.
                        double min = double.NaN;
                        double max = double.NaN;
                        var minAttribute = dayElt.Attribute(MinAttribute);
                        if (minAttribute != null)
                        {
                            // Only a sign and a decimal point are accepted, so "1e3" or "1,000"
                            // fail to parse.
                            double.TryParse(minAttribute.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out min);
                        }
                        var maxAttribute = dayElt.Attribute(MaxAttribute);
                        if (maxAttribute != null)
                        {
                            double.TryParse(maxAttribute.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out max);
                        }
                        // Concatenated text of the day element, holding its sample list.
                        string content = dayElt.Value;

                        var day_Data = ParseDayData(measure, monthDate, day, content, min, max, dataType);
                        samples.Add(day_Data);
                    });
                });
            }
            return samples;
        }

        /// <summary>
        /// Parse a <see cref="string"/> measure value into <see cref="IList{ExtremaValueData}"/>
        /// </summary>
        /// <param name="measure"><see cref="Measure"/></param>
        /// <param name="monthDate">Month start date</param>
        /// <param name="day">Day of month</param>
        /// <param name="content">Data</param>
        /// <param name="min">Minimum</param>
        /// <param name="max">Maximum</param>
        /// <param name="dataType">Value type</param>
        /// <returns>The extrema day datas</returns>
        private static ExtremaHistoryDayItem ParseDayData(Measure measure, DateTime monthDate, int day, string content, double min, double max, Type dataType)
        {
            if (measure == null)
            {
                throw new ArgumentNullException("measure");
            }

            // Throws ArgumentOutOfRangeException when day lies outside the month, for example 31
            // in a 30-day month.
            var dayDate = new DateTime(monthDate.Year, monthDate.Month, day);

            var hourDatas = new Dictionary<int, ExtremaValueData>();
            // Samples are separated by ';' and each has the form seconds|[min/max], so
            // "3600|[18.5/21.0]" yields a sample at 01:00 with min 18.5 and max 21.0.
            var samples = content.Split(';');
            samples.ToList().ForEach(sample =>
            {
                var mesurevalue = sample.Split('|');
                // Any piece without exactly one '|', such as the empty piece after a trailing ';',
                // is skipped.
                if (mesurevalue.Length == 2)
                {
                    var sec = 0;
                    if (int.TryParse(mesurevalue[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out sec))
                    {
                        double minValue, maxValue;
                        // Brackets are stripped wherever they occur, not only at the ends, before
                        // the value is split on '/'.
                        string[] halfHourly = mesurevalue[1].Replace("[", string.Empty).Replace("]", string.Empty).Split('/');
                        if (halfHourly.Length == 2)
                        {
                            if (double.TryParse(halfHourly[0], NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out minValue)
                                && double.TryParse(halfHourly[1], NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out maxValue))
                            {
                                // Seconds are an offset from midnight of dayDate, so 90000 lands
                                // at 01:00 on the following day.
                                var time = dayDate.AddSeconds(sec);
                                var hourData = new ExtremaValueData(time, minValue, maxValue);
                                // A repeated offset keeps the later sample, so each second appears
                                // once.
                                if (hourDatas.ContainsKey(sec))
                                {
                                    hourDatas[sec] = hourData;
                                }
                                else
                                {
                                    hourDatas.Add(sec, hourData);
                                }
                            }
                        }
                    }
                }
            });
            // No sort is applied; the items follow the order of the dictionary's Values.
            return new ExtremaHistoryDayItem(measure, dayDate, hourDatas.Values.ToList());
        }
    }
}
