/*
 * Wraps an OpenNETCF web server as an engine that can be started, stopped and restarted, and while
 * running passes on, through FireMessage, the gateway messages raised by the MapXManager
 * singleton. Start subscribes to that event and Stop unsubscribes, so messages are relayed only
 * between the two calls. Clean deletes the stored mapping file.
 */
using Braroren.Framework.System;
using Braroren.Open.Server.Engine.EngineInterface;
using Braroren.Open.Server.Engine.WebServerEngine.MapX;
using log4net;
using OpenNETCF.Web.Server;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Braroren.Framework.Messaging;
namespace Braroren.Open.Server.Engine.WebServerEngine
{
    public class WebServerEngine : ASubscriber, IEngine, EngineInterface.IWebServerEngine
    {
        #region Constants
        public const string ENGINEID = "WebServerEngine";
        #endregion
        #region Static Fields

        private static readonly ILog logger = LogManager.GetLogger("Server.Core.WebServerEngine");

        private static readonly String UPDATE_FOLDER = "Software";
        private static readonly string MANIFEST_FILE_NAME = "manifest.xml";
        private static readonly string MANIFEST_ROOT_NODE = "Manifest";
        private static readonly string MANIFEST_ID_ATTR = "id";
        #endregion

        #region Fields

        private bool m_IsRunning;
        private WebServer m_WebServer;
        private VirtualFolderManager m_VirtualFolderManager;
        /// <summary>
        /// Resolves to www\manifest.xml under the directory of the executing assembly's first
        /// module; for example, C:\app\server.exe gives C:\app\www\manifest.xml.
        /// </summary>
        private string m_ManifestPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), @"www\manifest.xml");
        #endregion

        #region Properties
        /// <summary>
        /// <see cref="IWebServerEngine.BaseUrl"/>
        /// </summary>
        public string BaseUrl
        {
            get
            {
                return string.Format("http://{0}:{1}/", Platform.IP, Port);
            }
        }

        /// <summary>
        /// <see cref="IWebServerEngine.Port"/>
        /// </summary>
        public int Port
        {
            get
            {
                // -1 is returned whenever the server or its configuration is null, in place of a
                // real port.
                int port = -1;
                if (m_WebServer != null && m_WebServer.Configuration != null)
                {
                    port = m_WebServer.Configuration.Port;
                }
                return port;
            }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public WebServerEngine()
        {
            m_WebServer = new WebServer();

            m_VirtualFolderManager = new VirtualFolderManager();
        }
        #endregion

        #region Implementation of IEngine

        /// <summary>
        /// <see cref="IEngine.Description"/>
        /// </summary>
        public string Description
        {
            get { return "Engine in charge of managing web server"; }
        }

        /// <summary>
        /// <see cref="IEngine.IsRunning"/>
        /// </summary>
        public bool IsRunning
        {
            get
            {
                return m_IsRunning;
            }
        }

        /// <summary>
        /// <see cref="IEngine.Restart()"/>
        /// </summary>
        public void Restart()
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("Web server engine restart");
            }

            // Stop runs first so its unsubscription from MapXManager.SendMessage comes before
            // Start's subscription, leaving one handler attached after the restart.
            Stop();
            Start();
        }

        public bool Check()
        {
            return true;
        }
        /// <summary>
        /// <see cref="IEngine.Start()"/>
        /// </summary>
        public void Start()
        {
            m_IsRunning = true;
            if (logger.IsInfoEnabled)
            {
                logger.Info("Web server engine start");
            }

            m_WebServer.Start();
            // From here on each message MapXManager raises goes to OnSendMessage and is forwarded
            // to this engine's own subscribers.
            MapXManager.Instance.SendMessage += OnSendMessage;
        }

        /// <summary>
        /// <see cref="IEngine.Stop()"/>
        /// </summary>
        public void Stop()
        {
            if (logger.IsInfoEnabled)
            {
                logger.Info("Web server engine stop");
            }

            // Detaching before stopping the server ends the relaying; removing a handler that was
            // never added has no effect, so Stop can run before any Start.
            MapXManager.Instance.SendMessage -= OnSendMessage;
            m_WebServer.Stop();

            m_IsRunning = false;
        }

        private void OnSendMessage(IGatewayMessage obj)
        {
            // A null message from the event is dropped instead of being forwarded.
            if (obj != null)
            {
                FireMessage(obj);
            }
        }
        #endregion

        #region Implementation of ASubscriber

        /// <summary>
        /// Incoming gateway messages are received but not acted on.
        /// </summary>
        public override void TreatMessage(List<IGatewayMessage> gatewayMessages)
        {
        }
        #endregion

        #region cleaning after a reinit

        public void Clean()
        {
            // Only the mapping file is removed; the web server and the running flag are left as
            // they are.
            MappingFile.Delete();
        }
        #endregion
    }
}
