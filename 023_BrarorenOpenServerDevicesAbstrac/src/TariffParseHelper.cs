/*
 * Parses tariff XML into a map from the moments a cost changes to the new cost, optionally
 * returning the root's id. The public Parse walks each CC element under the root and each D
 * element inside it, taking the day from the d attribute and handing the element's text to
 * ParseTariffData. That method splits the text on semicolons and lets ParseCostChange turn each
 * "seconds|cost" pair into an entry keyed by day plus offset. Results are merged across days and
 * rebuilt in ascending time order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADevices
{
    /// <summary>
    /// This helper is used to parse tariff date from xml string.
    /// </summary>
    internal class TariffParseHelper
    {
        private const string ID_ATTRIBUTE = "id";
        private const string DATE_ATTRIBUTE = "d";

        private const string COST_CHANGES_NODE = "CC";
        private const string DAY_NODE = "D";

        /// <summary>
        /// Parse the tariff data content.
        /// </summary>
        /// <param name="xml">xml content</param>
        /// <returns>dictionary with cost changements date and new cost</returns>
        public static Dictionary<DateTime, double> Parse(string xml)
        {
            // The id is read into this local and discarded; callers that need it use the overload
            // with the out parameter.
            string tariffId;

            return Parse(xml, out tariffId);
        }

        /// <summary>
        /// Parse the tariff data content.
        /// </summary>
        /// <param name="xml">xml content</param>
        /// <param name="tariffId">tariff id extracted from xml</param>
        /// <returns>dictionary with cost changements date and new cost</returns>
        public static Dictionary<DateTime, double> Parse(string xml, out string tariffId)
        {
            // tariffId stays empty when the input is blank, the document has no root, or the root
            // lacks an id attribute.
            tariffId = string.Empty;
            if (string.IsNullOrEmpty(xml))
            {
                return null;
            }

            var changes = new Dictionary<DateTime, double>();

            // Malformed XML throws here, not a null result; only null or empty input returns null.
            XDocument doc = XDocument.Parse(xml);

            if (doc.Root != null)
            {
                XAttribute xid = doc.Root.Attribute(ID_ATTRIBUTE);
                if (xid != null)
                {
                    tariffId = xid.Value;
                }

                var monthNodes = doc.Root.Elements(COST_CHANGES_NODE);
                monthNodes.ToList().ForEach(monthElement =>
                {
                    var dayNodes = monthElement.Elements(DAY_NODE);
                    dayNodes.ToList().ForEach(dayElt =>
                    {
                        // A D element without a d attribute keeps DateTime.MinValue, so its
                        // offsets count from that value; a d value not in dd/MM/yyyy form throws.
                        DateTime dayDate = DateTime.MinValue;
                        var dateAttribute = dayElt.Attribute(DATE_ATTRIBUTE);
                        if (dateAttribute != null)
                        {
                            dayDate = DateTime.ParseExact(dateAttribute.Value, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        }
                        var content = dayElt.Value;

                        // A D element with empty text makes ParseTariffData throw
                        // ArgumentNullException, which aborts the whole parse.
                        var costChanges = ParseTariffData(dayDate, content);
                        // Add throws if two days produce the same instant, unlike the overwrite
                        // that happens within one day.
                        costChanges.ToList().ForEach(x => changes.Add(x.Key, x.Value));
                    });
                });
            }

            return changes.OrderBy(item => item.Key).ToDictionary(source => source.Key, source => source.Value);
        }

        private static Dictionary<DateTime, double> ParseTariffData(DateTime dayDate, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                throw new ArgumentNullException("content");
            }

            Dictionary<DateTime, double> costChanges = new Dictionary<DateTime, double>();

            // Empty pieces, such as after a trailing semicolon, are filtered out below rather than
            // reported.
            var items = content.Split(';');

            items.Where(s => !string.IsNullOrEmpty(s)).ToList().ForEach(sample => { ParseCostChange(costChanges, dayDate, sample); });

            return costChanges.OrderBy(item => item.Key).ToDictionary(source => source.Key, source => source.Value);
        }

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
            var tokens = sample.Split('|');

            // A sample without exactly one '|' is skipped silently.
            if (tokens.Length != 2)
            {
                return;
            }
            int secondsOffset = 0;
            double cost = 0.0;

            try
            {
                // The offset uses the current culture while the cost uses the invariant one;
                // either parse failing drops only this sample.
                secondsOffset = int.Parse(tokens[0]);
                cost = double.Parse(tokens[1], NumberFormatInfo.InvariantInfo);
            }
            catch (Exception)
            {
                return;
            }

            // For example, "3600|0.15" on day D records cost 0.15 at D plus one hour; a negative
            // offset lands on an earlier day.
            var costChangeDate = dayDate.AddSeconds(secondsOffset);
            if (costChanges.ContainsKey(costChangeDate))
            {
                // A repeated instant within one day keeps the cost from the later sample.
                costChanges[costChangeDate] = cost;
            }
            else
            {
                costChanges.Add(costChangeDate, cost);
            }
        }
    }
}
