/*
 * Holds one history entry: a date with an energy amount and a cost. The properties only store
 * values, so Cost is not derived from Energy here, and all three start at their type defaults.
 */
using System;
using System.Xml.Serialization;

namespace Braroren.Open.Server.Devices.AbstractDevices.ADataContract
{
    public class EnergyHistoryData
    {
        #region fields

        private DateTime m_Date;
        private double m_Energy;
        private double m_Cost;

        #endregion

        #region properties

        public DateTime Date
        {
            get { return m_Date;}
            set { m_Date = value; }
        }

        public Double Energy
        {
            get { return m_Energy; }
            set { m_Energy = value; }
        }

        public Double Cost
        {
            get { return m_Cost; }
            set { m_Cost = value; }
        }
        #endregion
    }
}
