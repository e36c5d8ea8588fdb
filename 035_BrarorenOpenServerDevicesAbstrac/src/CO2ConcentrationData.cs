/*
 * Holds one CO2 reading as two numeric values plus a threshold state. Each sits in a private field
 * behind a plain get/set property.
 */
using System.Xml.Serialization;
using Braroren.Open.Common.Enumerations;



namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class CO2ConcentrationData
    {
        #region fields

        private double m_CO2Concentration;
        private double m_CO2ConcentrationPPM;
        private CO2ThresholdState m_CO2Threshold;

        #endregion

        #region properties

        public double CO2Concentration
        {
            get { return m_CO2Concentration; }
            set { m_CO2Concentration = value; }
        }

        public double CO2ConcentrationPPM
        {
            get { return m_CO2ConcentrationPPM; }
            set { m_CO2ConcentrationPPM = value; }
        }

        public CO2ThresholdState CO2Threshold
        {
            get { return m_CO2Threshold; }
            set { m_CO2Threshold = value; }
        }

        #endregion

        #region constructor

        public CO2ConcentrationData()
        {
        }

        /// <summary>
        /// Stores each argument unchanged, and neither concentration value is derived from the
        /// other. The parameterless constructor leaves both values at 0 and the threshold at its
        /// enum default.
        /// </summary>
        public CO2ConcentrationData(double concentration, double concentrationPPM, CO2ThresholdState Threshold)
        {
            m_CO2Concentration = concentration;
            m_CO2ConcentrationPPM = concentrationPPM;
            m_CO2Threshold = Threshold;
        }

        #endregion
    }
}
