using System;
using System.Xml;
using System.Xml.Serialization;
using Braroren.Framework.Serialization.GenericSerialization;
using Newtonsoft.Json;

namespace Braroren.Open.Common.Http.BusinessObjects
{
    /// <summary>
    /// Model that represent a tariff
    /// </summary>
    [Serializable]
    public class TariffHttpBO :
        IHttpBO
    {
        /// <summary>
        /// A tariff with its cost and consumption as doubles written as attributes. The serializer
        /// field is never read here and, lacking XmlIgnore, has no effect on output because
        /// XmlSerializer only writes public members.
        /// </summary>
        [JsonProperty("Id")]
        [XmlAttribute("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Name of the tariff
        /// </summary>
        [XmlAttribute("Name")]
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// Cost of the tariff used
        /// </summary>
        [XmlAttribute("Cost")]
        [JsonProperty("Cost")]
        public double Cost { get; set; }

        /// <summary>
        /// Consumption of the tariff used
        /// </summary>
        [XmlAttribute("Consumption")]
        [JsonProperty("Consumption")]
        public double Consumption { get; set; }

        /// <summary>
        /// Used for string serialization
        /// </summary>
        InvariantCultureStringSerializer m_Serializer = new InvariantCultureStringSerializer();
    }
}
