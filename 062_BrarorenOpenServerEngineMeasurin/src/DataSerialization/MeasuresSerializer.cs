/*
 * Holds one measure's history as an in-memory XML tree, built by CreateMeasure or loaded from
 * bytes, extended by AddDataToXml and written back as ASCII by GetMeasuresData. Appending expects
 * measures in time order: GetDay looks only at the last month and last day, so an earlier date
 * opens a new month or day element instead of joining the existing one. GetLastMeasureAttributes
 * and RemoveDataNewerThan read the same tree and need it to exist, since they use m_Measure
 * without a null check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using log4net;

namespace Braroren.Open.Server.Engine.MeasuringEngine.DataSerialization
{
    /// <summary>
    /// Keeps one measure's history as XML, as the clients read it: a root with "id" and "dT" (value
    /// type) attributes holding one "Mo" element per month (d="MM/yyyy"), each holding one "D" element
    /// per day (d = day of month, plus the measures' day attributes such as min and max) whose text is
    /// "seconds|value;" per measure.
    /// </summary>
    internal class MeasuresSerializer
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core.MeasuringEngine");

        private static String ROOT_NODE = "M";
        private static String MONTH_NODE = "Mo";
        private static String DAY_NODE = "D";

        private static String ID_ATTRIBUTE = "id";
        private static String DATATYPE_ATTRIBUTE = "dT";
        private static String DATE_ATTRIBUTE = "d";

        /// <summary>
        /// Null until the byte constructor or a CreateMeasure call with valid arguments sets it;
        /// while null, AddDataToXml does nothing and GetMeasuresData returns null.
        /// </summary>
        private XElement m_Measure;

        internal MeasuresSerializer()
        {
        }

        /// <summary>
        /// The bytes must be ASCII XML as written by GetMeasuresData.
        /// </summary>
        internal MeasuresSerializer(Byte[] measureData)
        {
            m_Measure = XElement.Load(new StringReader(Encoding.ASCII.GetString(measureData)));
        }

        /// <summary>
        /// Builds the history of a measure from measures in time order.
        /// </summary>
        internal void CreateMeasure(Int32 measureId, List<Measure> measures)
        {
            // A non-positive id or a null or empty list builds nothing and leaves any earlier tree
            // in place.
            if (measureId > 0 && measures != null && measures.Count > 0)
            {
                Type type = measures[0].EntryType ?? typeof(Double);
                m_Measure = new XElement(ROOT_NODE,
                    new XAttribute(ID_ATTRIBUTE, measureId),
                    new XAttribute(DATATYPE_ATTRIBUTE, type.FullName + ", " + type.Assembly.GetName().Name));
                AddDataToXml(measures);
            }
        }

        /// <summary>
        /// Appends measures in time order after the last stored one.
        /// </summary>
        internal void AddDataToXml(List<Measure> measures)
        {
            if (m_Measure == null || measures == null)
            {
                return;
            }
            try
            {
                measures.ForEach(measure =>
                {
                    // The day is created even for a measure with no value and no attributes,
                    // leaving an empty D element.
                    XElement day = GetDay(measure.Date);
                    if (measure.Value != null)
                    {
                        // Example: a measure at 14:30:05 with value 21.5 appends "52205|21.5;" to
                        // the day's text, since 14×3600 + 30×60 + 5 = 52205.
                        day.Value = day.Value + SerializerTools.GetNumberOfSecondsForTheDay(measure.Date) + "|" + SerializerTools.FormatData(measure.Value) + ";";
                    }
                    if (measure.EntryAttributes != null)
                    {
                        foreach (KeyValuePair<XAttribute, SpecificAttributeOperation> entry in measure.EntryAttributes)
                        {
                            ApplyAttribute(day, entry.Key, entry.Value);
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // An exception stops the loop; measures already handled stay in the tree and the
                // error is only logged.
                logger.Error("MeasuresSerializer.AddDataToXml", ex);
            }
        }

        public Byte[] GetMeasuresData()
        {
            if (m_Measure == null)
            {
                return null;
            }
            TextWriter writer = new StringWriter();
            m_Measure.Save(writer);
            // Encoding.ASCII writes any character above 127 as "?".
            return Encoding.ASCII.GetBytes(writer.ToString());
        }

        /// <summary>
        /// Attributes of the last stored day and the date of its last measure (MinValue when none).
        /// </summary>
        internal List<XAttribute> GetLastMeasureAttributes(out DateTime date)
        {
            date = DateTime.MinValue;
            XElement month = m_Measure.Elements(MONTH_NODE).LastOrDefault();
            XElement day = month != null ? month.Elements(DAY_NODE).LastOrDefault() : null;
            if (day == null)
            {
                return new List<XAttribute>();
            }
            DateTime dayDate = GetDayDate(month, day);
            // Example: the text "3600|1;7200|2;" gives the last sample "7200|2", so date becomes
            // that day at 02:00; an empty day text gives the day at midnight.
            string last = day.Value.TrimEnd(';').Split(';').Last();
            date = dayDate.AddSeconds(last.Length > 0 ? int.Parse(last.Split('|')[0], CultureInfo.InvariantCulture) : 0);
            return day.Attributes().Where(attribute => attribute.Name != DATE_ATTRIBUTE).ToList();
        }

        /// <summary>
        /// Removes the measures dated at or after the given time; returns true if any were removed.
        /// </summary>
        internal bool RemoveDataNewerThan(DateTime dateTime)
        {
            bool removed = false;
            // ToList takes a snapshot of the elements so days and months can be removed while
            // looping.
            foreach (XElement month in m_Measure.Elements(MONTH_NODE).ToList())
            {
                foreach (XElement day in month.Elements(DAY_NODE).ToList())
                {
                    DateTime dayDate = GetDayDate(month, day);
                    string[] samples = day.Value.TrimEnd(';').Split(';');
                    StringBuilder kept = new StringBuilder();
                    foreach (string sample in samples.Where(s => s.Length > 0))
                    {
                        // The test is strict, so a sample dated exactly at dateTime is removed
                        // too.
                        if (dayDate.AddSeconds(int.Parse(sample.Split('|')[0], CultureInfo.InvariantCulture)) < dateTime)
                        {
                            kept.Append(sample).Append(';');
                        }
                        else
                        {
                            removed = true;
                        }
                    }
                    // A day left without samples is removed with its attributes, even if it held
                    // attributes only.
                    if (kept.Length == 0)
                    {
                        day.Remove();
                    }
                    else
                    {
                        day.Value = kept.ToString();
                    }
                }
                if (!month.HasElements)
                {
                    month.Remove();
                }
            }
            return removed;
        }

        private XElement GetDay(DateTime date)
        {
            string monthText = date.ToString("MM/yyyy", CultureInfo.InvariantCulture);
            XElement month = m_Measure.Elements(MONTH_NODE).LastOrDefault();
            // Example: a date in March gives "03/" plus the year; if the last month's text
            // differs, a new Mo element is appended.
            if (month == null || month.Attribute(DATE_ATTRIBUTE).Value != monthText)
            {
                month = new XElement(MONTH_NODE, new XAttribute(DATE_ATTRIBUTE, monthText));
                m_Measure.Add(month);
            }
            // Day numbers carry no leading zero, for example "7", matching what GetDayDate parses.
            string dayText = date.Day.ToString(CultureInfo.InvariantCulture);
            XElement day = month.Elements(DAY_NODE).LastOrDefault();
            if (day == null || day.Attribute(DATE_ATTRIBUTE).Value != dayText)
            {
                day = new XElement(DAY_NODE, new XAttribute(DATE_ATTRIBUTE, dayText));
                month.Add(day);
            }
            return day;
        }

        private static DateTime GetDayDate(XElement month, XElement day)
        {
            DateTime monthDate = DateTime.ParseExact(month.Attribute(DATE_ATTRIBUTE).Value, "MM/yyyy", CultureInfo.InvariantCulture);
            // Example: day "7" adds 6 days to the first of the month, giving the 7th at midnight.
            return monthDate.AddDays(int.Parse(day.Attribute(DATE_ATTRIBUTE).Value, CultureInfo.InvariantCulture) - 1);
        }

        private static void ApplyAttribute(XElement day, XAttribute attribute, SpecificAttributeOperation operation)
        {
            XAttribute existing = day.Attribute(attribute.Name);
            // A missing attribute, Replace or None stores the new value as given; other operations
            // combine it numerically with the existing one.
            if (existing == null || operation == SpecificAttributeOperation.Replace || operation == SpecificAttributeOperation.None)
            {
                day.SetAttributeValue(attribute.Name, attribute.Value);
                return;
            }
            // Both values must parse as invariant-culture doubles; a FormatException here reaches
            // the catch in AddDataToXml and is logged.
            double current = double.Parse(existing.Value, CultureInfo.InvariantCulture);
            double value = double.Parse(attribute.Value, CultureInfo.InvariantCulture);
            // Example: an existing "10" with an Addition of "2.5" becomes "12.5"; an operation the
            // switch does not match keeps the value, rewritten in invariant form.
            switch (operation)
            {
                case SpecificAttributeOperation.Addition: current += value; break;
                case SpecificAttributeOperation.Substraction: current -= value; break;
                case SpecificAttributeOperation.Mulplication: current *= value; break;
                case SpecificAttributeOperation.Division: current /= value; break;
            }
            day.SetAttributeValue(attribute.Name, current.ToString(CultureInfo.InvariantCulture));
        }
    }
}
