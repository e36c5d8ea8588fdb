namespace Braroren.Domovea.Communication.History.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Braroren.Domovea.Business.History.Model.History;
    using Braroren.Domovea.Business.History.Model.WithTariff;
    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Infrastructure.Common;
    using Braroren.Domovea.Infrastructure.Interfaces;

    using CommonServiceLocator;

    using System.Xml.Linq;

    /// <summary>
    ///  Parses the energy measure history content.
    /// </summary>
    public static class EnergyMeasureParseHelper
    {
        /// <summary>
        /// The id attribute
        /// </summary>
        private const string IdAttribute = "id";

        /// <summary>
        /// The datatype attribute
        /// </summary>
        private const string DatatypeAttribute = "dT";

        /// <summary>
        /// The date attribute
        /// </summary>
        private const string DateAttribute = "d";

        /// <summary>
        /// Month node in XML format
        /// </summary>
        private const string MonthNode = "Mo";

        /// <summary>
        /// Day node in a XML format
        /// </summary>
        private const string DayNode = "D";

        /// <summary>
        /// Parse the specified history content and returns a list of History Day Item.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="xml">The history content.</param>
        /// <param name="historyItemId">The history item ID.</param>
        /// <returns>
        /// The parsed data in a list of History Day Item
        /// </returns>
        public static IList<HistoryDayItemWithTariff> Parse(Measure measure, string xml, out string historyItemId)
        {
            // Only a null or empty string is rejected here; malformed XML still throws from
            // XDocument.Parse below and is not caught.
            ThrowHelper.TryIfNullOrEmptyThrowArgumentNullException(xml, "xml");

            // The id stays empty when the root has no id attribute, so callers see an empty string
            // rather than null.
            historyItemId = string.Empty;

            var samples = new List<HistoryDayItemWithTariff>();

            var document = XDocument.Parse(xml);

            if (document.Root != null)
            {
                // We will retrieve the history item ID
                XAttribute idAttribute = document.Root.Attribute(IdAttribute);
                if (idAttribute != null)
                {
                    historyItemId = idAttribute.Value;
                }

                // We retrieve the datatype of the history item
                Type dataType = null;
                XAttribute dTAttribute = document.Root.Attribute(DatatypeAttribute);
                if (dTAttribute != null)
                {
                    // Type.GetType returns null for a name it cannot resolve, and a null type
                    // makes every day fail the check in ParseDayEnergyData.
                    dataType = Type.GetType(dTAttribute.Value);
                }

                // We retrieve the month elements
                IEnumerable<XElement> monthElements = document.Root.Elements(MonthNode);

                // We iterate the month elements
                monthElements.ToList().ForEach(monthElement =>
                {
                    // A month without a date attribute keeps MinValue, so its days are built in
                    // January of year 1.
                    DateTime monthDate = DateTime.MinValue;
                    XAttribute monthDateAtt = monthElement.Attribute(DateAttribute);
                    if (monthDateAtt != null)
                    {
                        // We have to reset the format of the date, as it is normalize  see HDV-629
                        monthDate = DateTime.ParseExact(monthDateAtt.Value, "MM/yyyy", CultureInfo.InvariantCulture);
                    }

                    // We retrieve the day elements
                    IEnumerable<XElement> dayElements = monthElement.Elements(DayNode);

                    // We iterate over day elements
                    dayElements.ToList().ForEach(dayElt =>
                    {
                        // A missing or unparsable day leaves -1 or 0, which makes the DateTime
                        // constructor throw; that day is then dropped by the catch below.
                        int day = -1;
                        XAttribute dayAttribute = dayElt.Attribute(DateAttribute);
                        if (dayAttribute != null)
                        {
                            int.TryParse(dayAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out day);
                        }

                        string dayContent = dayElt.Value;

                        // Any failure for one day, such as a bad day number or a data type other
                        // than double, drops only that day and parsing goes on with the next one.
                        try
                        {
                            // We convert the XML language into a list of History Day Item
                            HistoryDayItemWithTariff energyData = ParseDayEnergyData(measure, monthDate, day, dayContent, dataType);
                            samples.Add(energyData);
                        }
                        catch (Exception)
                        {
                        }
                    });
                });
            }

            return samples;
        }

        /// <summary>
        /// Parses the specified history content and returns a list of History Day Item.
        /// </summary>
        /// <param name="measure">The measure.</param>
        /// <param name="monthDate">The month date.</param>
        /// <param name="day">The day.</param>
        /// <param name="content">The content.</param>
        /// <param name="dataType">Type of the data.</param>
        /// <returns>
        /// The day item
        /// </returns>
        private static HistoryDayItemWithTariff ParseDayEnergyData(Measure measure, DateTime monthDate, int day, string content, Type dataType)
        {
            DateTime dayDate;
            ThrowHelper.TryIfNullThrowArgumentNullException(measure, "measure");
            // The data type must be exactly System.Double; any other type, or none, throws.
            ThrowHelper.TryIfNullThrowArgumentNullException(dataType, "dataType");

            if (dataType != typeof(double))
            {
                throw new ArgumentException("The provided data type is not System.Double", "dataType");
            }

            // Throws ArgumentOutOfRangeException when the day is not valid for the month, for
            // example day 31 in a 30-day month.
            dayDate = new DateTime(monthDate.Year, monthDate.Month, day);

            var energyDatas = new Dictionary<DateTime, double>();
            // Each sample is "secondsFromMidnight|value", and samples are separated by ';'.
            string[] samples = content.Split(new[] { ';' });
            samples.ToList().ForEach(sample =>
                {
                    string[] s = sample.Split(new[] { '|' });
                    // Empty pieces, such as the one after a trailing ';', and pieces without
                    // exactly one '|' are skipped.
                    if (s.Length != 2)
                    {
                        // We will skip this sample
                        return;
                    }

                    int offset;
                    double energyData;
                    if (int.TryParse(s[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out offset)
                        && double.TryParse(s[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out energyData))
                    {
                        // An offset of 3700 gives 01:01:40 on the day; an offset of 86400 or more
                        // rolls into the following day.
                        DateTime eventDate = dayDate.AddSeconds(offset);
                        // When an instant appears twice, the last sample wins.
                        if (energyDatas.ContainsKey(eventDate))
                        {
                            energyDatas[eventDate] = energyData;
                        }
                        else
                        {
                            energyDatas.Add(eventDate, energyData);
                        }
                    }
                });

            var energyHourItems = new List<HistoryHourItemWithTariff>();
            // Readings are keyed by the start of their hour, so 01:01:40 falls into the 01:00
            // group; orderby keeps the hours in time order.
            var energyDataGroupedByHour = from energyData in energyDatas
                                          orderby energyData.Key
                                          group energyData by energyData.Key.Date.AddHours(energyData.Key.Hour);
            var groupedEnergies = energyDataGroupedByHour.ToDictionary(
                group => group.Key,
                group => group.ToDictionary(pair => pair.Key, pair => pair.Value));
            groupedEnergies.ToList().ForEach(hourItem =>
                {
                    // Every hour is priced with the measure's current subscription, not the
                    // subscription that was in force at that time.
                    var hourItemWithTariff = new HistoryHourItemWithTariff(measure, hourItem.Key, measure.CurrentSubscription, hourItem.Value);
                    energyHourItems.Add(hourItemWithTariff);
                });

            var dataHourItem = new HistoryDayItemWithTariff(measure, dayDate, measure.CurrentSubscription, energyHourItems);
            return dataHourItem;
        }
    }
}
