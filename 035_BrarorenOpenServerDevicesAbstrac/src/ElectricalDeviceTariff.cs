/*
 * Records an energy amount together with a flag and two tariff ids. The sole constructor requires
 * all four values, but each property can still be set afterwards.
 */
using System.Xml.Serialization;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ElectricalDeviceTariff
    {
        public ElectricalDeviceTariff(bool isDomoveaTariff, int domoveaTariffId, int tariffId, double energy)
        {
            IsDomoveaTariff = isDomoveaTariff;
            DomoveaTariffId = domoveaTariffId;
            TariffId = tariffId;
            Energy = energy;
        }

        public bool IsDomoveaTariff { get; set; }

        public int DomoveaTariffId { get; set; }

        public int TariffId { get; set; }

        public double Energy { get; set; }
    }
}
