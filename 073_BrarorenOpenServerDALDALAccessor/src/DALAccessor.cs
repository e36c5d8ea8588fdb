using System;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace Braroren.Open.Server.DAL.DALAccessor
{
    /// <summary>
    /// Singleton class.
    /// </summary>
    public sealed class DALAccessor
    {

        /// <summary>
        /// Private so the only way to obtain this class is through Instance.
        /// </summary>
        private DALAccessor() { }

        /// <summary>
        /// Instance of Singleton class
        /// </summary>
        private static volatile DALAccessor m_instance = null;

        /// <summary>
        /// Singleton Object
        /// </summary>
        private static object m_syncRoot = new Object();

        /// <summary>
        /// Gets the single instance of this class.
        /// </summary>
        public static DALAccessor Instance
        {
            get
            {
                // Double-checked locking: the unlocked check keeps the common read lock-free, and
                // the second check inside the lock stops two threads that both saw null from each
                // building an instance. The field is volatile so the lock-free read sees a fully
                // published instance.
                if (m_instance == null)
                {
                    lock (m_syncRoot)
                    {
                        if (m_instance == null)
                        {
                            m_instance = new DALAccessor();
                        }
                    }
                }

                return m_instance;
            }
        }

        /// <summary>
        /// Reference to the Core Data Layer
        /// </summary>
        private IDAL m_dataLayer = null;

        /// <summary>
        /// Set Data Layer Reference.
        /// </summary>
        /// <param name="dataLayer">Reference to Data Layer</param>
        private void SetDAL(IDAL dataLayer)
        {
            // Rejecting null here keeps the getter's "not initialized" error meaningful, since a
            // stored null would look the same as never set.
            if (dataLayer == null)
            {
                throw new Exception("ExDomusCore DAL Initialization Invalid Parameters");
            }

            m_dataLayer = dataLayer;
        }

        /// <summary>
        /// Get Data Layer Reference.
        /// </summary>
        private IDAL GetDAL()
        {
            // Reading before a store is assigned throws instead of returning null, so callers fail
            // at the access point rather than later.
            if (m_dataLayer == null)
            {
                throw new Exception("DAL is not initialized.");
            }

            return m_dataLayer;
        }
        
        /// <summary>
        /// Reference to the historical Data Layer
        /// </summary>
        private IDALHistory m_historyDataLayer = null;

        /// <summary>
        /// Set History Data Layer Reference.
        /// </summary>
        /// <param name="historyDataLayer">Reference to History Data Layer</param>
        private void SetHistoryDAL(IDALHistory historyDataLayer)
        {
            if (historyDataLayer == null)
            {
                throw new Exception("History DAL Initialization Invalid Parameters");
            }

            m_historyDataLayer = historyDataLayer;
        }

        /// <summary>
        /// Get History Data Layer Reference.
        /// </summary>
        private IDALHistory GetHistoryDAL()
        {
            if (m_historyDataLayer == null)
            {
                throw new Exception("History DAL is not initialized.");
            }

            return m_historyDataLayer;
        }

        /// <summary>
        /// Only the main store is closed; the history store and activation settings store are left
        /// untouched. Does nothing if the main store was never set.
        /// </summary>
        public void CloseDAL()
        {
            if (null != m_dataLayer)
            {
                // The reference is kept after closing, so DataLayer still returns the closed
                // store.
                m_dataLayer.CloseConnection();
            }
        }

        /// <summary>
        /// Get/Set Data Layer Reference
        /// </summary>
        public IDAL DataLayer
        {
            get
            {
                return GetDAL();
            }
            set
            {
                // Setting is not guarded by the lock, and a later set replaces the earlier store
                // without closing it.
                SetDAL(value);
            }
        }

        /// <summary>
        /// Get/Set History Data Layer Reference
        /// </summary>
        public IDALHistory HistoryDataLayer
        {
            get
            {
                return GetHistoryDAL();
            }
            set
            {
                SetHistoryDAL(value);
            }
        }

        /// <summary>
        /// Reference to the ActivationParameters Data Layer Accessor.
        /// </summary>
        private IDALActivationParameters m_activationParametersAccessor = null;

        /// <summary>
        /// Set ActivationParameterAccessor Reference.
        /// </summary>
        /// <param name="value">Reference to ActivationParameters Data Layer Accessor</param>
        private void SetActivationParametersAccessor(IDALActivationParameters value)
        {
            if (value == null)
            {
                throw new Exception("DAL ActivationParameters Accessor Initialization Invalid Parameters");
            }

            m_activationParametersAccessor = value;
        }

        /// <summary>
        /// Get ActivationParameterAccessor Reference.
        /// </summary>
        private IDALActivationParameters GetActivationParameterAccessor()
        {
            // Same rule as the other stores: assignment must happen before first read, or this
            // throws.
            if (m_activationParametersAccessor == null)
            {
                throw new Exception("DAL Activation ParameterAccessor is not initialized.");
            }

            return m_activationParametersAccessor;
        }

        /// <summary>
        /// Get/Set the ActivationParameterAccessor Reference
        /// </summary>
        public IDALActivationParameters ActivationParametersAccessor
        {
            get
            {
                return GetActivationParameterAccessor();
            }
            set
            {
                SetActivationParametersAccessor(value);
            }
        }
    }
}
