namespace Braroren.Domovea.Communication.History.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Braroren.Domovea.Helpers.Exceptions;
    using Braroren.Domovea.Infrastructure.Common;
    using Braroren.Domovea.Infrastructure.Interfaces;

    using CommonServiceLocator;

    using System.Xml.Linq;

    /// <summary>
    /// Parses the tariff changes of a subscription.
    /// </summary>
    public static class SubscriptionParseHelper
    {
        /// <summary>
        /// The id attribute
        /// </summary>
        private const string IdAttribute = "id";

        /// <summary>
        /// The date attribute
        /// </summary>
        private const string DateAttribute = "d";

        /// <summary>
        /// The tariff changes node
        /// </summary>
        private const string TariffChangesNode = "TC";

        /// <summary>
        /// Day node in a XML format
        /// </summary>
        private const string DayNode = "D";

        /// <summary>
        /// Parses the specified file path
        /// </summary>
        /// <param name="xml">The XML file.</param>
        /// <returns>The dictionary containing the changes</returns>
        public static SortedDictionary<DateTime, int> Parse(string xml)
        {
            string st;
            // The subscription id is discarded here.
            return Parse(xml, out st);
        }

        /// <summary>
        /// Parses the specified file path
        /// </summary>
        /// <param name="xml">The XML file.</param>
        /// <param name="subscriptionId">The subscription id.</param>
        /// <returns>The dictionary containing the changes</returns>
        public static SortedDictionary<DateTime, int> Parse(string xml, out string subscriptionId)
        {
            subscriptionId = string.Empty;

            if (string.IsNullOrEmpty(xml))
            {
                // Empty input gives null rather than an empty dictionary, so callers must check
                // for null.
                return null;
            }

            // The result is sorted by instant, so callers can look up the tariff in force at any
            // time.
            var changes = new SortedDictionary<DateTime, int>();

            var document = XDocument.Parse(xml);
            if (document.Root != null)
            {
                // We will retrieve the history item ID
                XAttribute idAttribute = document.Root.Attribute(IdAttribute);
                if (idAttribute != null)
                {
                    subscriptionId = idAttribute.Value;
                }

                // We retrieve the tariff change elements
                IEnumerable<XElement> tariffChangesElt = document.Root.Elements(TariffChangesNode);

                // We iterate the tariff change elements
                tariffChangesElt.ToList().ForEach(monthElement =>
                    {
                        IEnumerable<XElement> dayElements = monthElement.Elements(DayNode);
                        dayElements.ToList().ForEach(dayElt =>
                        {
                            // A day without a date attribute keeps MinValue, so its changes are
                            // placed on 1 January of year 1.
                            DateTime dayDate = DateTime.MinValue;
                            XAttribute dayAttribute = dayElt.Attribute(DateAttribute);
                            if (dayAttribute != null)
                            {
                                // The day date is stored as "dd/MM/yyyy"; a bad format throws
                                // FormatException, which is not caught here.
                                dayDate = DateTime.ParseExact(dayAttribute.Value, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                            }

                            string dayContent = dayElt.Value;
                            Dictionary<DateTime, int> dayChanges = ParseSubscriptionData(dayDate, dayContent);
                            dayChanges.ToList().ForEach(x =>
                                {
                                    // When the same instant appears more than once, the later day
                                    // element overwrites the earlier one.
                                    if (changes.ContainsKey(x.Key))
                                    {
                                        changes[x.Key] = x.Value;
                                    }
                                    else
                                    {
                                        changes.Add(x.Key, x.Value);
                                    }
                                });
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
        private static Dictionary<DateTime, int> ParseSubscriptionData(DateTime dayDate, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                // An empty day is logged and yields no changes instead of failing.
                ServiceLocator.Current.GetInstance<ILoggerService>().Info("try to parse a tariff change but the content is empty");
                return new Dictionary<DateTime, int>();
            }

            var tariffChanges = new Dictionary<DateTime, int>();

            // Empty entries are removed, so a trailing ';' never reaches ParseTariffChange and its
            // empty-sample check.
            string[] samples = content.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
            samples.ToList().ForEach(sample => ParseTariffChange(tariffChanges, dayDate, sample));

            return tariffChanges;
        }

        /// <summary>
        /// Parses the tariff change.
        /// </summary>
        /// <param name="tariffChanges">The tariff changes.</param>
        /// <param name="dayDate">The day date.</param>
        /// <param name="sample">The sample.</param>
        private static void ParseTariffChange(IDictionary<DateTime, int> tariffChanges, DateTime dayDate, string sample)
        {
            if (tariffChanges == null)
            {
                throw new ArgumentNullException("tariffChanges");
            }

            if (string.IsNullOrEmpty(sample))
            {
                throw new ArgumentNullException("sample");
            }

            string[] s = sample.Split(new[] { '|' });
            // Samples without exactly one '|', or with a non-integer offset or tariff, are skipped
            // silently.
            if (s.Length != 2)
            {
                // We will skip this sample
                return;
            }

            int offset;
            int tariff;
            if (!int.TryParse(s[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out offset)
                || !int.TryParse(s[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out tariff))
            {
                return;
            }

            // The offset is seconds from midnight; 3600 means 01:00 on that day.
            DateTime eventDate = dayDate.AddSeconds(offset);
            if (tariffChanges.ContainsKey(eventDate))
            {
                tariffChanges[eventDate] = tariff;
            }
            else
            {
                tariffChanges.Add(eventDate, tariff);
            }
        }
    }
}
