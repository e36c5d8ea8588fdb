using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.BackupRestore.DatabaseBackupRestore;
using log4net;

namespace Braroren.Open.Server.Core
{
    /// <summary>
    /// The server's core: creates the data layer, the message gateway, the engines and the hosts,
    /// and starts, pauses and stops them in the order their constructors and Start methods need.
    /// </summary>
    public class Core
    {
        private static readonly ILog logger = LogManager.GetLogger("Server.Core");

        private static readonly object m_InstanceLock = new object();
        private static Core m_Instance;

        private readonly object m_StateLock = new object();
        private MessageGateway m_MessageGateway;
        private bool m_IsStarted;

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

                m_MessageGateway = new MessageGateway();
                m_MessageGateway.Start();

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

                m_MessageGateway.Stop();
                m_MessageGateway = null;

                m_IsStarted = false;
                logger.Info("Server core stopped");
            }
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
    }
}
