/*
 * Holds one electrical energy value as a double.
 */
using System.Xml.Serialization;


namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class ElectricalEnergyData
    {
        #region properties

        public double ElectricalEnergy { get; set; }

        #endregion

        #region constructor

        public ElectricalEnergyData()
        {
        }

        /// <summary>
        /// Stores the energy unchanged. The parameterless constructor leaves it at 0.
        /// </summary>
        public ElectricalEnergyData(double energy)
        {
            ElectricalEnergy = energy;
        }
        #endregion
    }
}
