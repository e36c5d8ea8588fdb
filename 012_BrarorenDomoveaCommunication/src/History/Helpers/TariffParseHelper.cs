namespace Braroren.Domovea.Communication.History.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Helpers.Serialization;
    using Braroren.Domovea.Infrastructure.Common;
    using Braroren.Domovea.Infrastructure.Interfaces;

    using CommonServiceLocator;

    using System.Xml.Linq;

    /// <summary>
    /// Generates and parses the cost changes of a tariff.
    /// </summary>
    public static class TariffParseHelper
    {
        /// <summary>
        /// The cost date format
        /// </summary>
        private const string CostDateFormat = "dd/MM/yyyy";

        /// <summary>
        /// The id attribute
        /// </summary>
        private const string IdAttribute = "id";

        /// <summary>
        /// The date attribute
        /// </summary>
        private const string DateAttribute = "d";

        /// <summary>
        /// The cost changes node
        /// </summary>
        private const string CostChangesNode = "CC";

        /// <summary>
        /// Day node in a XML format
        /// </summary>
        private const string DayNode = "D";

        /// <summary>
        /// The tariff node
        /// </summary>
        private const string TariffNode = "T";

        /// <summary>
        /// The cost changes separator
        /// </summary>
        private const string CostChangesSeparator = ";";

        /// <summary>
        /// The cost change format
        /// </summary>
        private const string CostChangeFormat = "{0}|{1}";

        /// <summary>
        /// Generates the specified tlist of cost changes into a XML file
        /// </summary>
        /// <param name="tariffId">The tariff id.</param>
        /// <param name="costChanges">The list of cost changes.</param>
        /// <returns>The generated XML file.</returns>
        public static string Generate(int tariffId, SortedList<DateTime, double> costChanges)
        {
            // An empty list is allowed and produces an empty CC element.
            if (costChanges == null)
            {
                throw new ArgumentNullException("costChanges");
            }

            // Generate the XML document
            XDocument document = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement(
                    TariffNode,
                    new XAttribute(IdAttribute, tariffId.ToString(CultureInfo.InvariantCulture)),
                    new XElement(
                        CostChangesNode,
                        costChanges
                            .GroupBy(change => change.Key.Date)
                            .Select(GenerateDay))));

            return document.ToString();
        }

        /// <summary>
        /// Generates a bill day.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <returns>The day element</returns>
        private static XElement GenerateDay(IGrouping<DateTime, KeyValuePair<DateTime, double>> group)
        {
            if (group == null)
            {
                throw new ArgumentNullException("group");
            }

            return new XElement(
                DayNode,
                new XAttribute(DateAttribute, group.Key.ToString(CostDateFormat, DateTimeFormatInfo.InvariantInfo)),
                GenerateCostChanges(group.AsEnumerable()));
        }

        /// <summary>
        /// Generates the history data for all bill days.
        /// </summary>
        /// <param name="costChanges">The cost changes.</param>
        /// <returns>The generated history data</returns>
        private static string GenerateCostChanges(IEnumerable<KeyValuePair<DateTime, double>> costChanges)
        {
            if (costChanges == null)
            {
                throw new ArgumentNullException("costChanges");
            }

            var content = SerializationHelper.Serialize(costChanges, change => {
                // TotalSeconds can have a fraction, for example "3600.5", which int.TryParse in
                // ParseCostChange rejects, so only the whole seconds are written; whole seconds
                // round-trip.
                var changeTimeFromMidnight = ((int)change.Key.TimeOfDay.TotalSeconds).ToString(CultureInfo.InvariantCulture);
                // The invariant culture keeps '.' as the decimal mark, so the value reads back the
                // same on any machine locale.
                var changeValue = change.Value.ToString(CultureInfo.InvariantCulture);
                return string.Format(CostChangeFormat, changeTimeFromMidnight, changeValue);
            }, CostChangesSeparator);
            
            return content;
        }

        /// <summary>
        /// Parses the specified file path
        /// </summary>
        /// <param name="xml">The XML file.</param>
        /// <returns>The dictionary containing the changes</returns>
        public static SortedDictionary<DateTime, double> Parse(string xml)
        {
            string st;
            return Parse(xml, out st);
        }

        /// <summary>
        /// Parses the specified file path
        /// </summary>
        /// <param name="xml">The XML file.</param>
        /// <param name="tariffId">The tariff id.</param>
        /// <returns>The dictionary containing the changes</returns>
        public static SortedDictionary<DateTime, double> Parse(string xml, out string tariffId)
        {
            tariffId = string.Empty;

            if (string.IsNullOrEmpty(xml))
            {
                // Empty input gives null rather than an empty dictionary.
                return null;
            }

            var changes = new SortedDictionary<DateTime, double>();

            var document = XDocument.Parse(xml);
            if (document.Root != null)
            {
                // We will retrieve the history item ID
                XAttribute idAttribute = document.Root.Attribute(IdAttribute);
                if (idAttribute != null)
                {
                    tariffId = idAttribute.Value;
                }

                // We retrieve the cost change elements
                IEnumerable<XElement> costChangesElt = document.Root.Elements(CostChangesNode);

                // We iterate the cost change elements
                costChangesElt.ToList().ForEach(monthElement =>
                                                    {
                                                        IEnumerable<XElement> dayElements = monthElement.Elements(DayNode);
                                                        dayElements.ToList().ForEach(dayElt =>
                                                        {
                                                            // A day without a date attribute keeps MinValue, so
                                                            // its costs are placed on 1 January of year 1.
                                                            DateTime dayDate = DateTime.MinValue;
                                                            XAttribute dayAttribute = dayElt.Attribute(DateAttribute);
                                                            if (dayAttribute != null)
                                                            {
                                                                dayDate = DateTime.ParseExact(dayAttribute.Value, CostDateFormat, CultureInfo.InvariantCulture);
                                                            }

                                                            string dayContent = dayElt.Value;
                                                            // Empty days are skipped here because
                                                            // ParseTariffData throws on empty content.
                                                            if (!string.IsNullOrEmpty(dayContent))
                                                            {
                                                                Dictionary<DateTime, double> dayChanges = ParseTariffData(dayDate, dayContent);
                                                                dayChanges.ToList().ForEach(x =>
                                                                                                {
                                                                                                    // When an instant repeats across day elements, the
                                                                                                    // last one read wins.
                                                                                                    if (changes.ContainsKey(x.Key))
                                                                                                    {
                                                                                                        changes[x.Key] = x.Value;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        changes.Add(x.Key, x.Value);
                                                                                                    }
                                                                                                });
                                                            }
                                                        });
                                                    });
            }

            return changes;
        }

        /// <summary>
        /// Parses the history content and returns a list of History Day Item.
        /// </summary>
        /// <param name="dayDate">The day date.</param>
        /// <param name="content">The content.</param>
        /// <returns>The day item</returns>
        private static Dictionary<DateTime, double> ParseTariffData(DateTime dayDate, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                throw new ArgumentNullException("content");
            }

            var costChanges = new Dictionary<DateTime, double>();

            // Empty entries are removed so that ParseCostChange never receives an empty sample,
            // which it would throw on.
            string[] samples = content.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            samples.ToList().ForEach(sample => ParseCostChange(costChanges, dayDate, sample));

            return costChanges;
        }

        /// <summary>
        /// Parses the cost change.
        /// </summary>
        /// <param name="costChanges">The cost changes.</param>
        /// <param name="dayDate">The day date.</param>
        /// <param name="sample">The sample.</param>
        private static void ParseCostChange(IDictionary<DateTime, double> costChanges, DateTime dayDate, string sample)
        {
            if (costChanges == null)
            {
                throw new ArgumentNullException("costChanges");
            }

            if (string.IsNullOrEmpty(sample))
            {
                throw new ArgumentNullException("sample");
            }

            string[] s = sample.Split(new[] { '|' });
            if (s.Length != 2)
            {
                // We will skip this sample
                return;
            }

            int costChangeSecondsFromMidnight;
            double cost;
            if (!int.TryParse(s[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out costChangeSecondsFromMidnight)
                || !double.TryParse(s[1], NumberStyles.Currency, CultureInfo.InvariantCulture, out cost))
            {
                return;
            }

            // 3600 seconds gives 01:00 on the day, matching the TimeOfDay seconds written by
            // GenerateCostChanges.
            DateTime eventDate = dayDate.AddSeconds(costChangeSecondsFromMidnight);
            if (costChanges.ContainsKey(eventDate))
            {
                costChanges[eventDate] = cost;
            }
            else
            {
                costChanges.Add(eventDate, cost);
            }
        }
    }
}
