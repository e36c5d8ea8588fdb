using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// Model that represent a subscription
    /// </summary>
    [Serializable]
    public class SubscriptionHttpBO :
        IHttpBO
    {
        /// <summary>
        /// Identification of the subscription. Both the Tariffs wrapper element and each tariff
        /// item are named Tariffs in XML, so readers must expect the repeated name.
        /// </summary>
        [XmlAttribute("Id")]
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Tariffs of the subscription
        /// </summary>
        [XmlArray("Tariffs")]
        [XmlArrayItem("Tariffs")]
        [JsonProperty("Tariffs")]
        public List<TariffHttpBO> Tariffs { get; set; }
    }
}
