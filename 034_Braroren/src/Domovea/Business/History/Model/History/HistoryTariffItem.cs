using System;
using Braroren.Evtarix.Business.History.Model.History;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Braroren.Domovea.Business.History.Model.History
{
    /// <summary>
    /// Represent a tariff for measure history.
    /// </summary>
    /// <requirements>
    ///   <ref name="Braroren.Specifications" version="1.0" location="Histo_Tarifs.pdf" />
    /// </requirements>
    public class HistoryTariffItem : HistoryItemBase
    {
        /// <summary>
        /// Format date used for serialization/deserialization.
        /// </summary>
        private const string CostChangeDateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Format value (cost) used for serialization/deserialization.
        /// </summary>
        private const string CostValueFormat = "N4";

        /// <summary>
        /// Initializes a new instance of the <see cref="HistoryTariffItem"/> class.
        /// </summary>
        /// <param name="tariff">The tariff.</param>
        /// <exception cref="System.ArgumentNullException">tariff</exception>
        public HistoryTariffItem(TariffItem tariff)
        {          
            if (tariff == null)
            {
                throw new ArgumentNullException("tariff");
            }

            TariffId = tariff.Id;
            SubscriptionId = tariff.SubscriptionId;
            CurrentCost = tariff.CurrentCost;
            // The dictionary reference is shared with the tariff until Deserialize replaces it
            // with a new sorted copy.
            CostChanges = tariff.CostChanges;
        }

        /// <summary>
        /// Gets the tariff id.
        /// </summary>
        /// <value>The tariff id.</value>
        public int TariffId { get; private set; }

        /// <summary>
        /// Gets the subscription id.
        /// </summary>
        /// <value>The subscription id.</value>
        public int SubscriptionId { get; private set; }

        /// <summary>
        /// Gets the current cost of the tariff.
        /// </summary>
        /// <value>The current cost.</value>
        public double CurrentCost { get; private set; }

        /// <summary>
        /// Gets the dictionary of cost change.
        /// </summary>
        /// <value>The dictionary of cost change.</value>
        public IDictionary<DateTime, double> CostChanges { get; private set; }

        /// <summary>
        /// Return the content of the item in the intern format.
        /// </summary>
        /// <returns>
        /// A string representing in the intern format the content of the item.
        /// </returns>
        public override string Serialize()
        {
            var datas = new XDocument(
                new XDeclaration("1.0", "utf-8", null),
                new XElement(
                    "tariff",
                    new XAttribute("id", TariffId),
                    new XAttribute("subscription", SubscriptionId),
                    new XAttribute("currentCost", CurrentCost.ToString(CostValueFormat, CultureInfo.InvariantCulture)),
                    new XElement(
                        "costChanges",
                        new XAttribute("count", CostChanges.Count),
                        CostChanges.Select(ChangeToXml))));

            return datas.ToString(SaveOptions.None);
        }

        /// <summary>
        /// Creates xml element which represents a cost change.
        /// </summary>
        /// <param name="costChange">The cost change dictionary entry.</param>
        /// <returns>The xml expression of the cost change.</returns>
        private static XElement ChangeToXml(KeyValuePair<DateTime, double> costChange)
        {
            return new XElement(
                "costChange",
                new XAttribute("date", costChange.Key.ToString(CostChangeDateFormat, CultureInfo.InvariantCulture)),
                new XAttribute("value", costChange.Value.ToString(CostValueFormat, CultureInfo.InvariantCulture)));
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
                throw new ArgumentException("The XML is not valid for the tariff", "datas");
            }

            var idAttribute = tariffElement.Attribute("id");
            var subscriptionAttribute = tariffElement.Attribute("subscription");
            var costAttribute = tariffElement.Attribute("currentCost");
            if (idAttribute == null || subscriptionAttribute == null || costAttribute == null)
            {
                throw new ArgumentException("The XML is malformed", "datas");
            }

            var tariffId = int.Parse(idAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            var subscriptionId = int.Parse(subscriptionAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);
            // Both the tariff and its subscription must match, so a tariff id reused under another
            // subscription is rejected.
            if (tariffId != TariffId || subscriptionId != SubscriptionId)
            {
                throw new ArgumentException("The XML does not contains the datas for the item", "datas");
            }

            // Currency style accepts the thousands separators produced by the N4 format.
            CurrentCost = double.Parse(costAttribute.Value, NumberStyles.Currency, CultureInfo.InvariantCulture);

            // Get the cost changes of this item
            var costChangesElement = tariffElement.Element("costChanges");
            if (costChangesElement == null)
            {
                throw new ArgumentException("The XML is malformed", "datas");
            }

            var countAttribute = costChangesElement.Attribute("count");
            if (countAttribute == null)
            {
                throw new ArgumentException("The XML is malformed", "datas");
            }

            var costChangesCount = int.Parse(countAttribute.Value, NumberStyles.Integer, CultureInfo.InvariantCulture);

            var elements = costChangesElement.Descendants("costChange");
            if (elements == null)
            {
                throw new ArgumentException("The XML is malformed", "datas");
            }

            // A SortedDictionary keeps changes in date order. A duplicate date throws on Add, and
            // a count mismatch rejects the data.
            CostChanges = new SortedDictionary<DateTime, double>();
            elements.Select(ChangeToXml).ToList().ForEach(CostChanges.Add);
            if (CostChanges.Count != costChangesCount)
            {
                throw new ArgumentException("The XML is malformed", "datas");
            }
        }

        /// <summary>
        /// Creates a cost change dictionary entry with the xml element representing a cost change.
        /// </summary>
        /// <param name="element">The xml element representing the cost change.</param>
        /// <returns>The dictionary entry of the cost change.</returns>
        private static KeyValuePair<DateTime, double> ChangeToXml(XElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            if (element.Name.LocalName != "costChange")
            {
                throw new ArgumentException("The XML element has not the good name 'costChange'", "element");
            }

            var date = element.Attribute("date");
            if (date == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'date'", "element");
            }

            var formatedDate = DateTime.ParseExact(date.Value, CostChangeDateFormat, CultureInfo.InvariantCulture);

            var value = element.Attribute("value");
            if (value == null)
            {
                throw new ArgumentException("The XML element has not the attribute 'value'", "element");
            }

            // The parsed value keeps only the four decimals that were written, so a serialize and
            // load cycle can change a cost slightly.
            var formatedValue = double.Parse(value.Value, NumberStyles.Currency, CultureInfo.InvariantCulture);

            return new KeyValuePair<DateTime, double>(formatedDate, formatedValue);
        }

        /// <summary>
        /// Determines if an item can be merged with this item.
        /// </summary>
        /// <param name="item">The item to check.</param>
        /// <returns>True if the item can be merged, false else.</returns>
        public override bool CanMerged(HistoryItemBase item)
        {
            // Tariff records are never merged; each one fully replaces the previous one.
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
