using System;
using Braroren.Evtarix.Business.History.Model.History;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Braroren.Domovea.Business.History.Model.History
{
    /// <summary>
    /// Representing a subscription (Box) in history.
    /// </summary>
    public class HistorySubscriptionItem : HistoryItemBase
    {
        /// <summary>
        /// Format date used for serialization/deserialization.
        /// </summary>
        private const string TariffChangeDateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Initializes a new instance of the <see cref="HistorySubscriptionItem"/> class.
        /// </summary>
        /// <param name="subscription">The subscription.</param>
        /// <exception cref="System.ArgumentNullException">subscription</exception>
        public HistorySubscriptionItem(SubscriptionItem subscription)
        {
            if (subscription == null)
            {
                throw new ArgumentNullException("subscription");
            }

            // Only ids are copied, so this history record does not hold references to the tariff
            // objects.
            SubscriptionId = subscription.Id;
            // CurrentTariff must not be null here, otherwise reading its Id throws.
            CurrentTariffId = subscription.CurrentTariff.Id;
            // The tariff changes are copied into a new dictionary keyed by change date. Later
            // edits to the subscription do not show up in this record.
            TariffChanges = subscription.TariffChanges.ToDictionary(change => change.Key, change => change.Value.Id);
        }

        /// <summary>
        /// Gets the subscription id.
        /// </summary>
        /// <value>The subscription id.</value>
        public int SubscriptionId { get; private set; }

        /// <summary>
        /// Gets the id of the current tariff.
        /// </summary>
        /// <value>The tariff id.</value>
        public int CurrentTariffId { get; private set; }

        /// <summary>
        /// Gets the dictionary of tariff change.
        /// </summary>
        /// <value>The dictionary of tariff change.</value>
        public IDictionary<DateTime, int> TariffChanges { get; private set; }

        /// <summary>
        /// Return the content of the item in the intern format.
        /// </summary>
        /// <returns>
        /// A string representing in the intern format the content of the item.
        /// </returns>
        public override string Serialize()
        {
            // The root element is named "tariff" even though it describes a subscription;
            // Deserialize looks up that same name.
            var datas = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement(
                    "tariff",
                    new XAttribute("id", SubscriptionId),
                    new XAttribute("currentTariff", CurrentTariffId),
                    new XElement(
                        "tariffChanges",
                        new XAttribute("count", TariffChanges.Count),
                        TariffChanges.Select(ChangeToXml))
            ));

            return datas.ToString(SaveOptions.None);
        }

        /// <summary>
        /// Creates xml element which represents a tariff change.
        /// </summary>
        /// <param name="tariffChange">The tariff change dictionary entry.</param>
        /// <returns>The xml expression of the tariff change.</returns>
        private static XElement ChangeToXml(KeyValuePair<DateTime, int> tariffChange)
        {
            return new XElement(
                "tariffChange",
                new XAttribute("date", tariffChange.Key.ToString(TariffChangeDateFormat, CultureInfo.InvariantCulture)),
                new XAttribute("value", tariffChange.Value.ToString(CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Fill the item content with the interne serialized datas.
        /// </summary>
        /// <param name="datas">The serialized datas.</param>
        public override void Deserialize(string datas)
        {
            if (string.IsNullOrEmpty(datas))
            {
                throw new ArgumentNullException("datas");
            }

            var xmlData = XDocument.Parse(datas);
            if (xmlData.Root == null)
            {
                throw new ArgumentException("The datas does not contains a root XML element", "datas");
            }

            var tariffElement = xmlData.Element("tariff");
            if (tariffElement == null)
            {
                throw new ArgumentException("The XML is not valid for the subscription", "datas");
            }

            var idAttribute = tariffElement.Attribute("id");
            // Despite its name, this variable holds the currentTariff attribute, not a cost.
            var costAttribute = tariffElement.Attribute("currentTariff");
            if (idAttribute == null || costAttribute == null)
            {
                throw new ArgumentException("The XML is malformed", "datas");
            }

            var subscriptionId = int.Parse(idAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            // This rejects data saved for another subscription rather than loading it into the
            // wrong item.
            if (subscriptionId != SubscriptionId)
            {
                throw new ArgumentException("The XML does not contains the datas for the item", "datas");
            }

            CurrentTariffId = int.Parse(costAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);

            // Get the subscription changes of this item
            var tariffChangesElement = tariffElement.Element("tariffChanges");
            if (tariffChangesElement == null)
            {
                throw new ArgumentException("The XML is malformed", "datas");
            }

            var countAttribute = tariffChangesElement.Attribute("count");
            if (countAttribute == null)
            {
                throw new ArgumentException("The XML is malformed", "datas");
            }

            var tariffChangesCount = int.Parse(countAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);

            // Descendants never returns null; a missing list is caught by the count comparison
            // instead.
            var elements = tariffChangesElement.Descendants("tariffChange");
            if (elements == null)
            {
                throw new ArgumentException("The XML is malformed", "datas");
            }

            // A SortedDictionary keeps the changes in date order. Add throws on a duplicate date.
            TariffChanges = new SortedDictionary<DateTime, int>();
            elements.Select(ChangeToXml).ToList().ForEach(TariffChanges.Add);
            // A mismatch between the count attribute and the number of parsed entries fails the
            // whole load. For example, count="2" with three tariffChange elements throws.
            if (TariffChanges.Count != tariffChangesCount)
            {
                throw new ArgumentException("The XML is malformed", "datas");
            }
        }

        /// <summary>
        /// Creates a tariff change dictionary entry with the xml element representing a tariff change.
        /// </summary>
        /// <param name="element">The xml element representing the tariff change.</param>
        /// <returns>The dictionary entry of the tariff change.</returns>
        private static KeyValuePair<DateTime, int> ChangeToXml(XElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (element.Name.LocalName != "tariffChange")
            {
                throw new ArgumentException("The XML element has not the good name 'tariffChange'", "element");
            }

            var date = element.Attribute("date");
            if (date == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'date'", "element");
            }

            var formatedDate = DateTime.ParseExact(date.Value, TariffChangeDateFormat, CultureInfo.InvariantCulture);

            var value = element.Attribute("value");
            if (value == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'value'", "element");
            }

            // An empty value attribute makes int.Parse throw, so an empty tariff id is never
            // stored.
            var formatedValue = int.Parse(value.Value, CultureInfo.InvariantCulture);

            return new KeyValuePair<DateTime, int>(formatedDate, formatedValue);
        }

        /// <summary>
        /// Determines if an item can be merged with this item.
        /// </summary>
        /// <param name="item">The item to check.</param>
        /// <returns>True if the item can be merged, false else.</returns>
        public override bool CanMerged(HistoryItemBase item)
        {
            // Subscription records are never merged; each one fully replaces the previous one.
            return false;
        }

        /// <summary>
        /// Merges a specific item to this item.
        /// </summary>
        /// <param name="item">The item to merge with this item.</param>
        /// <exception cref="System.NotSupportedException">merge is not supported</exception>
        public override void Merge(HistoryItemBase item)
        {
            throw new NotSupportedException();
        }
    }
}
