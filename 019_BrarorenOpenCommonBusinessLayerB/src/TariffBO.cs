using System;

using Braroren.Open.Common.Enumerations;
using Braroren.Open.Common.BusinessLayer.XmlDevicesMetaData;

namespace Braroren.Open.Common.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// This class contains tariff information
    /// </summary>
    public class TariffBO : AObjectBO
    {
        #region Private Member
        ///<summary>
        /// Holds the ID of the tariff corresponding to the device
        ///</summary>
        private int m_DeviceTariffId;

        /// <summary>
        /// Holds the tariff cost
        /// </summary>
        private double m_Cost;

        /// <summary>
        /// Holds the subscription ID for the tariff
        /// </summary>
        private int m_SubscriptionId;

        /// <summary>
        /// Holds the size of that history in bytes
        /// </summary>
        private int m_HistorySize;

        /// <summary>
        /// Holds the history of the tariff
        /// </summary>
        private byte[] m_History;

        /// <summary>
        /// True if the tariff is already used.
        /// </summary>
        private bool m_IsUsed;

        #endregion Private Member

        #region Public Properties
        /// <summary>
        ///  Property to set and get the device tariff ID.
        /// </summary>
        public int DeviceTariffId
        {
            get { return m_DeviceTariffId; }
            set { m_DeviceTariffId = value; }
        }
        /// <summary>
        ///  Property to set and get the cost.
        /// </summary>
        public double Cost
        {
            get { return m_Cost; }
            set { m_Cost = value; }

        }
        /// <summary>
        /// Property to set and get the Subscription ID.
        /// </summary>
        public int SubscriptionId
        {
            get { return m_SubscriptionId; }
            set { m_SubscriptionId = value; }

        }
        /// <summary>
        /// Property to set and get the History Size.
        /// </summary>
        public int HistorySize
        {
            get { return m_HistorySize; }
            set { m_HistorySize = value; }

        }

        /// <summary>
        /// Property to set and get the History data
        /// </summary>
        public byte[] History
        {
            get { return m_History; }
            set { m_History = value; }

        }
        /// <summary>
        /// Property to set and get wether or not the tariff has at least one measure
        /// </summary>
        public bool IsUsed
        {
            get { return m_IsUsed; }
            set { m_IsUsed = value; }
        }
        #endregion Public Properties

        #region Constructor
        public TariffBO()
        {

        }
        /// <summary>
        /// Leaves History null; HistorySize may then be nonzero while no bytes are held.
        /// </summary>
        public TariffBO(int id, string name, double cost, int subscriptionId, int deviceTariffId, int historySize, bool isUsed)
            : this(id, name, cost, subscriptionId, deviceTariffId, historySize, null, isUsed)
        {
        }

        /// <summary>
        /// The base receives an empty icon, so Icon is never filled in here.
        /// </summary>
        public TariffBO(int id, string name, double cost, int subscriptionId, int deviceTarrifId, int historySize, byte[] history, bool isUsed)
            : base(id, name, String.Empty)
        {
            m_Cost = cost;
            // The array is stored as given, so changes made by the caller later are seen here too.
            m_History = history;
            m_SubscriptionId = subscriptionId;
            // HistorySize is never checked against History.Length; both are kept as supplied.
            m_HistorySize = historySize;
            m_DeviceTariffId = deviceTarrifId;
            m_IsUsed = isUsed;
        }
        #endregion Constructor
    }
}
