/*
 * Portal record of a tariff: its identity, name and cost, written as XML attributes, with the cost
 * kept as a double.
 */
using System.Xml.Serialization;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Tariff data exposed on the portal.
    /// </summary>
    public class PortalTariffBO : IConfigurationObject
    {
        public PortalTariffBO()
        { }

        public PortalTariffBO(int id, string name, double cost)
        {
            Id = id;
            Name = name;
            Cost = cost;
        }

        /// <summary>
        /// Copies ID, Name and Cost from the TariffBO. A null tariff throws before the body runs.
        /// </summary>
        public PortalTariffBO(TariffBO tariff)
            : this(tariff.ID, tariff.Name, tariff.Cost)
        {
        }

        [XmlAttribute]
        public int Id { get; set; }
        [XmlAttribute]
        public string Name { get; set; }
        [XmlAttribute]
        public double Cost { get; set; }
    }
}
