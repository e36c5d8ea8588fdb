/*
 * Turns a subscription XML document into a time-ordered map from instant to tariff level. The root
 * may carry an id attribute, which is returned through the out parameter. Each TC child holds D
 * elements whose d attribute gives the day as dd/MM/yyyy and whose text lists samples separated by
 * semicolons. Parse walks every D element, ParseSubscriptionData splits its text, and
 * ParseTariffChange turns each seconds|level sample into an entry at the day start plus those
 * seconds.
 */
namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    public static class SubscriptionParseHelper
    {
        #region Constants

        private const string ID_ATTRIBUTE = "id";
        private const string DATE_ATTRIBUTE = "d";
        private const string TARIFF_CHANGES_NODE = "TC";
        private const string DAY_NODE = "D";

        #endregion

        #region Public methods

        /// <summary>
        /// Overload for callers that do not need the subscription id; it discards it.
        /// </summary>
        public static Dictionary<DateTime, int> Parse(string xml)
        {
            string subscriptionId;
            return Parse(xml, out subscriptionId);
        }

        public static Dictionary<DateTime, int> Parse(string xml, out string subscriptionId)
        {
            // The id is reset first, so callers see an empty string when the input is empty or the
            // root has no id attribute.
            subscriptionId = string.Empty;
            if (string.IsNullOrEmpty(xml))
            {
                // Empty or null input yields null, not an empty dictionary.
                return null;
            }
            var changes = new Dictionary<DateTime, int>();
            // XDocument.Parse throws on malformed XML, and nothing in this method catches it.
            var doc = XDocument.Parse(xml);
            if (doc.Root != null)
            {
                var attribute = doc.Root.Attribute(ID_ATTRIBUTE);
                if (attribute != null)
                {
                    subscriptionId = attribute.Value;
                }

                var monthElements = doc.Root.Elements(TARIFF_CHANGES_NODE);
                var elements = monthElements.ToList();
                elements.ForEach(
                    monthElement =>
                        {
                            var dayElements = monthElement.Elements(DAY_NODE);
                            dayElements.ToList().ForEach(
                                dayElt =>
                                    {
                                        // A D element without a d attribute is treated as starting
                                        // at DateTime.MinValue. A d value not in dd/MM/yyyy format
                                        // makes ParseExact throw out of Parse.
                                        var dayDate = DateTime.MinValue;
                                        var day = dayElt.Attribute(DATE_ATTRIBUTE);
                                        if (day != null)
                                        {
                                            dayDate = DateTime.ParseExact(
                                                day.Value, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                                        }
                                        var content = dayElt.Value;

                                        var levelPerDay = ParseSubscriptionData(dayDate, content);
                                        // Duplicates within one day have already been merged, but
                                        // Add throws if two D elements produce the same instant,
                                        // for example two elements with the same date and a sample
                                        // at the same second.
                                        levelPerDay.ToList().ForEach(x => changes.Add(x.Key, x.Value));
                                    });
                        });
            }

            // Entries are inserted again in ascending time order.
            return changes.OrderBy(item => item.Key).ToDictionary(source => source.Key, source => source.Value);
        }

        #endregion

        #region Private methods

        private static Dictionary<DateTime, int> ParseSubscriptionData(DateTime dayDate, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                return new Dictionary<DateTime, int>();
            }

            var tariffChanges = new Dictionary<DateTime, int>();
            const char SEPARATOR = ';';
            var splittedContent = content.Split(SEPARATOR);
            // Empty pieces, such as the one after a trailing semicolon, are dropped. Example: the
            // content 0|1;3600|2; maps the day's 00:00 to level 1 and 01:00 to level 2.
            splittedContent.Where(s => !string.IsNullOrEmpty(s)).ToList().ForEach(sample => ParseTariffChange(tariffChanges, dayDate, sample));

            return tariffChanges.OrderBy(item => item.Key).ToDictionary(source => source.Key, source => source.Value);
        }

        /// <summary>
        /// Parses a Tariff Change sample.
        /// </summary>
        /// <param name="tariffChanges">Dictionary of tariff changes where the sample must be added.</param>
        /// <param name="dayDate">Current day</param>
        /// <param name="sample">Tariff change sample</param>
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

            const char SEPARATOR = '|';
            var splittedSample = sample.Split(SEPARATOR);
            // Samples without exactly one | are skipped silently.
            if (splittedSample.Length != 2)
            {
                return;
            }

            var timeInSeconds = 0;
            var level = 0;
            try
            {
                // If either part is not an integer, the whole sample is skipped. Negative seconds
                // are accepted and place the change before the day start.
                timeInSeconds = int.Parse(splittedSample[0]);
                level = int.Parse(splittedSample[1]);
            }
            catch (Exception)
            {
                return;
            }

            var time = dayDate.AddSeconds(timeInSeconds);
            // Within one day the last sample for a given time wins, unlike the cross-day merge in
            // Parse, which throws.
            if (tariffChanges.ContainsKey(time))
            {
                tariffChanges[time] = level; // replace (last wins)
            }
            else
            {
                tariffChanges.Add(time, level);
            }
        }

        #endregion
    }
}
