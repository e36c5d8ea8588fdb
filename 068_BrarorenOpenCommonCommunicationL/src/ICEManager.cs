/*
 * Hosts the ICE server. Start builds a communicator and a TCP object adapter, registers a session
 * servant under the identity "SessionServant", and activates the adapter. Add then asks
 * ICEServantFactory for further servants by name, passing each the session servant and
 * communicator. It registers each one in the adapter and in m_Servants, a dictionary keyed by
 * identity string that the session servant also holds. Remove and Stop undo this and call Clean on
 * each servant they drop. Start must run before Add, Remove or Stop, because those use the
 * communicator, adapter and session servant it creates.
 */
using Braroren.Open.Server.Devices.AbstractDevices.ADevicesInterfaces;

namespace Braroren.Open.Common.CommunicationLayer.ICEHosts
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using Ice;
    using log4net;
    #endregion

    /// <summary>
    /// Implements the ICEManager
    /// </summary>
    public class ICEManager
    {
        #region Constants

        /// <summary>
        /// Time to wait before stopping due to active connections
        /// </summary>
        private const string ICE_TIMEOUT = "30000";

        #endregion

        #region Declarations

        /// <summary>
        /// The Ice adapter
        /// </summary>
        private ObjectAdapter m_ICEAdapter;

        /// <summary>
        /// The Ice Communicator
        /// </summary>
        private Ice.Communicator m_ICECommunicator;

        /// <summary>
        /// The list of servants, indexed by their string identifier
        /// </summary>
        private Dictionary<string, IServant> m_Servants = new Dictionary<string, IServant>();

        /// <summary>
        /// The ice server port.
        /// </summary>
        private int m_IceServerPort = 4505;

        /// <summary>
        /// Gets the log4net logger.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger("Server.ICE");

        #endregion
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ICEManager()
        {
        }

        #endregion

        #region Public methods
        /// <summary>
        /// Creates the Adapter
        /// </summary>
        /// <param name="servantName">The name of the servant.</param>
        /// <param name="obj">The object instance that the servant will expose</param>
        public void Add(string servantName, object obj)
        {
            // A null instance is rejected here. The factory would otherwise return null, and Add
            // would silently do nothing.
            if (obj == null)
            {
                throw new ArgumentNullException("obj");
            }

            IServant value = null;

            // Every servant is built around the session servant that Start registered. Without it,
            // Add logs and throws instead of registering anything.
            if (m_Servants.TryGetValue("SessionServant", out value))
            {
                // An unknown name makes the factory return null, so nothing is added and no error
                // is raised. The factory also casts obj to the engine type that the name needs.
                var servant = ICEServantFactory.Create(servantName, obj, (ICESessionServant)value, m_ICECommunicator);

                #region added servant
                if (servant != null)
                {
                    IServant toAddServant = servant as IServant;

                    // The identity comes from the new servant's IdentityString, not from
                    // servantName, so Remove must be called with that identity. For the device
                    // servant both are "DeviceServant".
                    m_ICEAdapter.add(servant, m_ICECommunicator.stringToIdentity(toAddServant.IdentityString));

                    // The lock guards the dictionary shared with the session servant. The adapter
                    // registration runs first, so if it throws, the dictionary is left untouched.
                    lock (m_Servants)
                    {
                        m_Servants.Add(toAddServant.IdentityString, toAddServant);
                    }
                }
                #endregion
            }
            else
            {
                logger.Error("Impossible to add a servant because no session servant has been found");
                throw new NullReferenceException("Session servant has not been found");
            }
        }

        /// <summary>
        /// Removes a servant
        /// </summary>
        /// <param name="servantName">The name of the servant.</param>
        public void Remove(string servantName)
        {
            if (servantName == null)
            {
                throw new ArgumentNullException("servantName");
            }

            if(servantName == String.Empty)
            {
                throw new ArgumentException("servantName parameter cannot be empty", "servantName");
            }

            lock (m_Servants)
            {
                // Unknown names are ignored. The servant leaves the adapter first, then Clean
                // detaches it from its engine (the device servant drops its two event handlers),
                // and only then is it dropped from the dictionary.
                if (m_Servants.ContainsKey(servantName))
                {
                    m_ICEAdapter.remove(m_ICECommunicator.stringToIdentity(servantName));
                    m_Servants[servantName].Clean();
                    m_Servants.Remove(servantName);
                }
            }
        }

        /// <summary>
        /// Starts the ICE servant.
        /// </summary>
        public void Start()
        {
            try
            {
                InitializationData initData = new InitializationData();
                initData.properties = Util.createProperties();
                // Ice.MessageSizeMax is in kilobytes, so messages up to 4 MB are accepted. The
                // server thread pool starts with 1 thread and may grow to 20. Ice.Override.Timeout
                // applies ICE_TIMEOUT, 30000 ms, to connections.
                initData.properties.setProperty("Ice.MessageSizeMax", "4096");
                initData.properties.setProperty("Ice.ThreadPool.Server.Size", "1");
                initData.properties.setProperty("Ice.ThreadPool.Server.SizeMax", "20");
                initData.properties.setProperty("Ice.Override.Timeout", ICE_TIMEOUT);

                m_ICECommunicator = Util.initialize(initData);

                m_ICEAdapter = m_ICECommunicator.createObjectAdapterWithEndpoints(
                    "ObjectAdapter", "tcp -p " + m_IceServerPort.ToString());

                // The session servant gets the same dictionary instance, so it sees servants that
                // are added or removed later.
                ICESessionServant sessionServant = new ICESessionServant(m_ICECommunicator, m_Servants);
                m_ICEAdapter.add(sessionServant, m_ICECommunicator.stringToIdentity("SessionServant"));

                lock (m_Servants)
                {
                    m_Servants.Add("SessionServant", sessionServant);
                }

                // Activation comes last, so requests are dispatched only after the session servant
                // is registered.
                m_ICEAdapter.activate();

                if (logger.IsInfoEnabled) logger.Info("The ICE server has been successfully started.");
            }
            catch (Ice.LocalException ile)
            {
                // Both handlers log and rethrow, so a failed start still reaches the caller.
                logger.Error("Ice Runtime Error during Start IceManager",ile);
                throw;
            }
            catch (System.Exception ex)
            {
                logger.Error("Unknown error during start IceManager", ex);
                throw;
            }
        }

        /// <summary>
        /// Stop the Ice Servant.
        /// </summary>
        public void Stop()
        {
            #region Fire ServerCLosing event
            ((ICESessionServant)m_Servants["SessionServant"]).FireServerClosing();
            #endregion //Fire ServerCLosing event

            #region Stopping Ice
            // Clients are told the server is closing before destroy runs, while their connections
            // still exist. Destroy then shuts down the adapter and its connections.
            try
            {
                m_ICECommunicator.destroy();
                if (logger.IsInfoEnabled) logger.Info("The ICE server is now stopped.");
            }
            catch (System.Exception e)
            {
                logger.Error("Error during Stop IceManager", e);
                throw e;
            }
            #endregion

            #region Cleaning
            // Every remaining servant, including the session servant, is cleaned and the
            // dictionary is emptied. A later Start can then add "SessionServant" again without a
            // duplicate key.
            lock (m_Servants)
            {
                foreach (var value in m_Servants.Values)
                {
                    value.Clean();
                }
                m_Servants.Clear();
            }
            #endregion
        }

        /// <summary>
        /// Refresh the published endpoints of the ice adapter.
        /// </summary>
        public void RefreshNetwork()
        {
            // Before Start the adapter is null, so this does nothing.
            if (m_ICEAdapter != null)
            {
                m_ICEAdapter.refreshPublishedEndpoints();
                if (logger.IsInfoEnabled) logger.Info("Endpoints refreshed on Ice Adapter");
            }
        }

        
        #endregion

    }

}
