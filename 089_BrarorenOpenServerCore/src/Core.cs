using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Threading;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using Braroren.Open.Server.DAL.DALActivationParametersAccessor;
using Braroren.Open.Server.DAL.DALHistory;
using Braroren.Open.Server.DAL.DALSqlCE;
using Braroren.Open.Server.Engine.EngineInterface;
using log4net;

namespace Braroren.Open.Server.Core
{
    /// <summary>
    /// The server's core: creates the data layer, the message gateway, the engines and the hosts,
    /// and starts, pauses and stops them in the order their constructors and Start methods need.
    /// </summary>
    public partial class Core : ICore
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core");

        private static readonly object m_InstanceLock = new object();
        private static Core m_Instance;

        private readonly object m_StateLock = new object();
        private MessageGateway m_MessageGateway;
        private bool m_IsStarted;

        // Engines by their ENGINEID, in start order; stopped in the reverse order.
        private readonly List<KeyValuePair<string, IEngine>> m_Engines = new List<KeyValuePair<string, IEngine>>();

        private Core()
        {
            HomeAutomationServerDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).TrimEnd('\\', '/');
        }

        public static Core Instance
        {
            get
            {
                lock (m_InstanceLock)
                {
                    if (m_Instance == null)
                    {
                        m_Instance = new Core();
                    }
                    return m_Instance;
                }
            }
        }

        /// <summary>
        /// The server's folder, without a trailing separator.
        /// </summary>
        public string HomeAutomationServerDirectory { get; private set; }

        public bool IsStarted
        {
            get { return m_IsStarted; }
        }

        public MessageGateway MessageGateway
        {
            get { return m_MessageGateway; }
        }

        /// <summary>
        /// The engine registered under this id (its ENGINEID), or null when there is none.
        /// </summary>
        public IEngine this[string engineId]
        {
            get
            {
                lock (m_Engines)
                {
                    foreach (KeyValuePair<string, IEngine> engine in m_Engines)
                    {
                        if (engine.Key == engineId)
                        {
                            return engine.Value;
                        }
                    }
                }
                return null;
            }
        }

        public IPortalManagerEngine PortalManagerEngine
        {
            get { return this["PortalManagerEngine"] as IPortalManagerEngine; }
        }

        /// <summary>
        /// Restores the database from a pending archive before anything opens it.
        /// </summary>
        public void CheckForRestoreDatabase()
        {
            ArchiveRestorer restorer = new ArchiveRestorer(HomeAutomationServerDirectory);
            if (restorer.IsThereArchiveToRestore())
            {
                logger.Info("Restoring the database from the pending archive");
                if (!restorer.RestoreDatabase(DatabaseParameters))
                {
                    logger.Error("The database could not be restored from the pending archive");
                }
            }
        }

        /// <summary>
        /// The database the data layer opens: Data\DataBase.sdf in the server's folder, with the
        /// password of the DatabasePassword setting.
        /// </summary>
        public Dictionary<string, string> DatabaseParameters
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { "DataSource", HomeAutomationServerDirectory + @"\Data\DataBase.sdf" },
                    { "Password", ConfigurationManager.AppSettings["DatabasePassword"] ?? string.Empty }
                };
            }
        }

        public void Start()
        {
            lock (m_StateLock)
            {
                if (m_IsStarted)
                {
                    return;
                }
                logger.Info("Starting the server core");

                // 1. The data layer: the engines and controllers read it in their constructors.
                DALSqlCE dataLayer = new DALSqlCE(HomeAutomationServerDirectory);
                dataLayer.Configure(DatabaseParameters);
                DAL.DALAccessor.DALAccessor.Instance.DataLayer = dataLayer;
                DAL.DALAccessor.DALAccessor.Instance.HistoryDataLayer = new DALHistory();
                DAL.DALAccessor.DALAccessor.Instance.ActivationParametersAccessor = new DALActivationParametersAccessor();
                // The server row keeps the time of this start (read back as the server's LastStartTime).
                Braroren.Open.Common.BusinessLayer.BusinessObjects.ServerBOV4 server = dataLayer.GetExDServer();
                server.LastStartTime = DateTime.Now;
                dataLayer.SetExDServer(server);

                // 2. The message gateway: every engine is attached before any starts, since it
                // drops the messages of engines that are not attached.
                m_MessageGateway = new MessageGateway();
                CreateEngines();
                lock (m_Engines)
                {
                    foreach (KeyValuePair<string, IEngine> engine in m_Engines)
                    {
                        ISubscriber subscriber = engine.Value as ISubscriber;
                        if (subscriber != null)
                        {
                            m_MessageGateway.Attach(subscriber);
                        }
                    }
                }
                m_MessageGateway.Start();

                // 3. The engines, in the order they were created.
                foreach (IEngine engine in EnginesInStartOrder())
                {
                    try
                    {
                        engine.Start();
                    }
                    catch (Exception e)
                    {
                        logger.Error("Engine " + engine.Description + " failed to start", e);
                    }
                }

                // 4. The hosts last.
                StartHosts();

                m_IsStarted = true;
                logger.Info("Server core started");
            }
        }

        public void Stop()
        {
            lock (m_StateLock)
            {
                if (!m_IsStarted)
                {
                    return;
                }
                logger.Info("Stopping the server core");

                StopHosts();
                StopEngines();
                lock (m_Engines)
                {
                    foreach (KeyValuePair<string, IEngine> engine in m_Engines)
                    {
                        ISubscriber subscriber = engine.Value as ISubscriber;
                        if (subscriber != null)
                        {
                            m_MessageGateway.Detach(subscriber);
                        }
                    }
                    m_Engines.Clear();
                }
                m_MessageGateway.Stop();
                m_MessageGateway = null;
                DAL.DALAccessor.DALAccessor.Instance.CloseDAL();

                m_IsStarted = false;
                logger.Info("Server core stopped");
            }
        }

        /// <summary>
        /// Stops every running engine, the last started first.
        /// </summary>
        public void StopEngines()
        {
            List<IEngine> engines = EnginesInStartOrder();
            engines.Reverse();
            foreach (IEngine engine in engines)
            {
                try
                {
                    if (engine.IsRunning)
                    {
                        engine.Stop();
                    }
                }
                catch (Exception e)
                {
                    logger.Error("Engine " + engine.Description + " failed to stop", e);
                }
            }
        }

        /// <summary>
        /// Stops then starts the whole core on a thread of its own, so a caller inside an engine
        /// is not stopped under its own feet; a pending archive is restored between, as at the
        /// service's start.
        /// </summary>
        public void RestartService()
        {
            logger.Info("Restarting the server");
            ThreadPool.QueueUserWorkItem(state =>
            {
                Stop();
                CheckForRestoreDatabase();
                Start();
            });
        }

        public void Pause()
        {
        }

        public void Continue()
        {
        }

        public void Shutdown()
        {
            Stop();
        }

        private void AddEngine(string engineId, IEngine engine)
        {
            lock (m_Engines)
            {
                m_Engines.Add(new KeyValuePair<string, IEngine>(engineId, engine));
            }
        }

        private List<IEngine> EnginesInStartOrder()
        {
            List<IEngine> engines = new List<IEngine>();
            lock (m_Engines)
            {
                foreach (KeyValuePair<string, IEngine> engine in m_Engines)
                {
                    engines.Add(engine.Value);
                }
            }
            return engines;
        }
    }
}
