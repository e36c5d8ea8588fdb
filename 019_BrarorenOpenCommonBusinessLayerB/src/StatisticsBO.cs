/*
 * Immutable usage record for a device: a count, a last-used time and an optional URN. All four
 * values are fixed by the constructors, since every property is read-only.
 */
using System;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    public class StatisticsBO
    {
        #region Private Member
        int m_Count;
        int m_DeviceID;
        DateTime m_LastUsed;
        string m_Urn;
        #endregion

        #region Public Properties
        public int Count
        {
            get { return m_Count; }
        }
        public int DeviceID
        {
            get { return m_DeviceID; }
        }
        public DateTime LastUsed
        {
            get { return m_LastUsed; }
        }
        public string Urn
        {
            get { return m_Urn; }
        } 
        #endregion

        #region Constructor
        /// <summary>
        /// Chains to the three-argument constructor first, then sets the URN.
        /// </summary>
        public StatisticsBO(int deviceID, int count, DateTime lastUsed, string urn)
            : this(deviceID, count, lastUsed)
        {
            m_Urn = urn;
        }

        /// <summary>
        /// Leaves the URN null; callers that need it must use the four-argument overload.
        /// </summary>
        public StatisticsBO(int deviceID, int count, DateTime lastUsed)
        {
            m_DeviceID = deviceID;
            m_Count = count;
            m_LastUsed = lastUsed;
        }
        #endregion
    }
}
