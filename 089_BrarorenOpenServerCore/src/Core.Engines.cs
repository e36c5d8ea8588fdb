/*
 * Builds the core's engines and network hosts, and runs the VPN line to the portal. CreateEngines
 * constructs the engines and controllers and adds them to the engine table, whose order Core.Start
 * uses as the start order. StartHosts must run after that, because it binds the Ice servants, the
 * REST processors, the configuration host and UPnP discovery to engines it looks up in the table
 * by id. StopHosts tears those hosts down again. The VPN methods queue their work on the thread
 * pool and share m_VPN, which is built lazily from the stored activation parameters and cleared on
 * every disconnect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Common.Enumerations;
using Braroren.Open.Server.Portal.PortalConnection;
using Braroren.Open.Common.CommunicationLayer.UPnPDiscoveryHost;
using Braroren.Open.Common.Http;
using Braroren.Open.Common.Http.Processors;
using Braroren.Open.Common.CommunicationLayer.ICEHosts;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketConfigurationHost;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketDeviceHost;
using Braroren.Open.Common.CommunicationLayer.Socket.SocketVirtualDeviceHost;
using Braroren.Open.Server.Controllers.CameraDeviceController;
using Braroren.Open.Server.Engine.DeviceEngine;
using Braroren.Open.Server.Engine.HomeServer;
using Braroren.Open.Server.Engine.MeasuringEngine;
using Braroren.Open.Server.Engine.NotifierEngine;
using PortalManager = Braroren.Open.Server.Engine.PortalManagerEngine.PortalManagerEngine;
using Braroren.Open.Server.Engine.ResourceTransferEngine;
using Braroren.Open.Server.Engine.TimeProgramEngine;
using Braroren.Open.Server.Controllers.KnxDeviceController;
using Braroren.Open.Server.Engine.FieldBusControllerEngine;
using Braroren.Open.Server.Engine.SchedulerEngine;
using Braroren.Open.Server.Engine.SequenceEngine;
using Braroren.Open.Server.Engine.WebServerEngine;

namespace Braroren.Open.Server.Core
{
    /// <summary>
    /// The engines and hosts the core creates, in the order the code forces.
    /// </summary>
    public partial class Core
    {
        private KnxDeviceController m_KnxDeviceController;
        private CameraDeviceController m_CameraDeviceController;
        private HttpManager m_HttpManager;
        /// <summary>
        /// This one array drives both AddProcessor in StartHosts and RemoveProcessor in StopHosts,
        /// so a processor listed here is both registered and removed.
        /// </summary>
        private static readonly Type[] HttpProcessors = { typeof(TimeProgramProcessor), typeof(StepProcessor), typeof(ProgramExceptionProcessor),
            typeof(ProgramCalendarProcessor), typeof(WeekModelProcessor), typeof(WeekHistoryProcessor), typeof(GroupProcessor),
            typeof(DeviceProcessor), typeof(CameraProcessor), typeof(Braroren.Open.Common.Http.Processors.SequenceProcessor),
            typeof(HouseStatusProcessor), typeof(EphemerisProcessor), typeof(ResourceProcessor), typeof(HolidayProcessor), typeof(VersionProcessor) };
        private ICEManager m_ICEManager;
        private HomeServerHive m_HomeServerHive;
        private VirtualDeviceHive m_VirtualDeviceHive;
        private HomeServerConfigurationHost m_ConfigurationHost;
        /// <summary>
        /// Kept so StartHosts can hand the device engine to the configuration host.
        /// </summary>
        private DeviceEngine m_DeviceEngine;

        private void CreateEngines()
        {
            // The home server reads the data layer in its constructor; the device engine is in the
            // engine table before the home server starts, which looks it up there.
            HomeServerDevice homeServer = new HomeServerDevice("urn:HomeServer", "Home server", this);
            DeviceEngine deviceEngine = new DeviceEngine(homeServer);
            // Adding it first makes it the first engine that Core.Start starts, ahead of the field
            // bus, home server and scheduler engines.
            AddEngine(DeviceEngine.ENGINEID, deviceEngine);
            m_DeviceEngine = deviceEngine;

            // The hives hear of the devices the engine builds at its start and later.
            m_HomeServerHive = new HomeServerHive();
            m_VirtualDeviceHive = new VirtualDeviceHive();
            // Handlers are attached here, before Core.Start starts any engine, so the hives see
            // EngineStarted and the first devices the engine builds.
            deviceEngine.EngineStarted += m_HomeServerHive.ServicesStart;
            deviceEngine.DeviceAdded += m_VirtualDeviceHive.DeviceServiceAdded;
            deviceEngine.DeviceChanged += m_VirtualDeviceHive.DeviceServiceChanged;
            deviceEngine.DeviceRemoved += m_VirtualDeviceHive.DeviceServiceRemoved;

            // The controllers read their settings from the data layer in their constructors; the
            // device engine starts them and creates the stored devices in them.
            m_KnxDeviceController = new KnxDeviceController(true);
            m_CameraDeviceController = new CameraDeviceController();
            // The same two controller instances are registered with both the device engine and the
            // field bus engine.
            deviceEngine.AddContoller(m_KnxDeviceController);
            deviceEngine.AddContoller(m_CameraDeviceController);
            FieldBusControllerEngine fieldBusControllerEngine = new FieldBusControllerEngine();
            fieldBusControllerEngine.AddFieldBusController(m_KnxDeviceController);
            fieldBusControllerEngine.AddFieldBusController(m_CameraDeviceController);
            AddEngine(FieldBusControllerEngine.ENGINEID, fieldBusControllerEngine);
            // The home server is added third in the table, after the device engine it was given
            // and the field bus engine, so it starts after both.
            AddEngine(HomeServerDevice.ENGINEID, homeServer);

            // The scheduler comes early: the other engines send it messages in their Start.
            AddEngine(SchedulerEngine.ENGINEID, new SchedulerEngine());
            AddEngine(SequenceEngine.ENGINEID, new SequenceEngine());
            AddEngine(TimeProgramEngine.ENGINEID, new TimeProgramEngine());
            AddEngine(MeasuringEngine.ENGINEID, new MeasuringEngine());
            AddEngine(ResourceTransferEngine.ENGINEID, new ResourceTransferEngine());
            NotifierEngine notifierEngine = new NotifierEngine();
            // Both notifier handlers are registered before the engine goes into the table, and
            // therefore before it is started.
            notifierEngine.RegisterNotifier(new MailNotifierHandler());
            notifierEngine.RegisterNotifier(new ClientNotifierHandler());
            AddEngine(NotifierEngine.ENGINEID, notifierEngine);
            // The PortalManagerEngine property finds this engine by the literal id
            // "PortalManagerEngine", and the VPN code reaches it through that property, so its
            // ENGINEID and that string must match.
            AddEngine(PortalManager.ENGINEID, new PortalManager());
            AddEngine(WebServerEngine.ENGINEID, new WebServerEngine());
        }

        /// <summary>
        /// Each lookup such as this["DeviceEngine"] scans the engine table and yields null when no
        /// engine has that id.
        /// </summary>
        private void StartHosts()
        {
            // The clients' Ice host on port 4505, with the servants over their engines.
            m_ICEManager = new ICEManager();
            m_ICEManager.Start();
            m_ICEManager.Add("DeviceServant", this["DeviceEngine"]);
            foreach (string servant in new[] { "AutomationServant", "DataAccessServant", "ServerServant", "HistoryServant", "ProfileServant" })
            {
                // The five servant names share one backing object, the home server engine.
                m_ICEManager.Add(servant, this["HomeServer"]);
            }
            m_ICEManager.Add("ResourceTransferServant", this["ResourceTransferEngine"]);
            m_ICEManager.Add("TimeProgramServant", this["TimeProgramEngine"]);

            // The REST API: its processors get the engines in the order HttpProcessorFactory
            // reads them (time programs, home server, devices, sequences, resources).
            m_HttpManager = new HttpManager();
            m_HttpManager.Start();
            List<object> engines = new List<object> { this["TimeProgramEngine"], this["HomeServer"], this["DeviceEngine"], this[SequenceEngine.ENGINEID], this["ResourceTransferEngine"] };
            HttpVerb all = HttpVerb.Get | HttpVerb.Post | HttpVerb.Put | HttpVerb.Delete;
            foreach (Type processor in HttpProcessors)
            {
                // The verb for each processor is chosen here: VersionProcessor gets Get alone, and
                // each other processor gets Get|Post|Put|Delete, all with the same engines list.
                m_HttpManager.AddProcessor(processor == typeof(VersionProcessor) ? HttpVerb.Get : all, processor, engines);
            }

            // The configurator's host.
            m_ConfigurationHost = new HomeServerConfigurationHost(m_DeviceEngine);

            // UPnP last: it writes its descriptions into the web site's folder.
            Directory.CreateDirectory(Path.Combine(HomeAutomationServerDirectory, "www"));
            DiscoveryHost.Start();
        }

        /// <summary>
        /// Core.Stop calls this before StopEngines, so the hosts stop taking requests before the
        /// engines behind them stop.
        /// </summary>
        private void StopHosts()
        {
            m_ICEManager.Stop();
            // Cleared so the next StartHosts, after a restart, builds a fresh manager.
            m_ICEManager = null;
            m_ConfigurationHost.Dispose();
            // The hive's services are stopped before it is disposed; CreateEngines builds new
            // hives on the next start.
            m_HomeServerHive.ServicesStop();
            m_HomeServerHive.Dispose();
            m_VirtualDeviceHive.Dispose();
            DiscoveryHost.Stop();
            // The processors are removed, so a restart routes to the new engines.
            foreach (Type processor in HttpProcessors)
            {
                m_HttpManager.RemoveProcessor(processor);
            }
            m_HttpManager.Stop();
            m_HttpManager = null;
        }

        /// <summary>The VPN line to the portal, dialled with the box's activation parameters (none until activated).</summary>
        private VPN m_VPN;

        /// <summary>
        /// Returns at once; the reading, building and connecting all happen on a thread-pool
        /// thread.
        /// </summary>
        public void ConnectVPNAsync(string reason)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                logger.Info(reason);
                try
                {
                    // Only the first successful call builds the VPN; later calls reuse it and call
                    // Connect again, and the handlers are attached only once.
                    if (m_VPN == null)
                    {
                        ActivationParametersBO activation = DAL.DALAccessor.DALAccessor.Instance.ActivationParametersAccessor.Read();
                        // Without stored activation parameters nothing is dialled, and m_VPN stays
                        // null for the next attempt.
                        if (activation == null) return;
                        m_VPN = new VPN(activation.SerialNumber, activation.ActivationCode);
                        PortalManager portal = (PortalManager)PortalManagerEngine;
                        // The three handlers map the VPN events onto the portal engine's VpnState:
                        // Connected, Disconnected and ConnectionError.
                        m_VPN.Connected += (date, fullAccess) => portal.VpnState = VPNState.Connected;
                        m_VPN.Disconnected += (date, fullAccess) => portal.VpnState = VPNState.Disconnected;
                        m_VPN.ConnectionFailed += (date, error, fullAccess, code) => portal.VpnState = VPNState.ConnectionError;
                    }
                    m_VPN.Connect();
                }
                catch (Exception e)
                {
                    // A failure in the read, the construction or Connect is logged and not
                    // rethrown; if Connect threw, m_VPN is already set and the next call reuses
                    // it.
                    logger.Error("The VPN could not be connected", e);
                }
            });
        }

        public void DisconnectVPNAsync(string reason, bool userRequest)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                logger.Info(reason);
                DisconnectVPN(userRequest);
            });
        }

        public void ResetVPNConnectionAsync(string reason, bool deleteCertificate)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                logger.Info(reason);
                // The state is not marked DisabledByUser here, because userRequest is false.
                DisconnectVPN(false);
                ActivationParametersBO activation = DAL.DALAccessor.DALAccessor.Instance.ActivationParametersAccessor.Read();
                // The certificate is deleted only when the caller asked for it and activation
                // parameters exist to give the serial number.
                if (deleteCertificate && activation != null) CertificateManager.DeleteCertificate(activation.SerialNumber);
            });
        }

        private void DisconnectVPN(bool userRequest)
        {
            VPN vpn = m_VPN;
            // The field is taken and cleared first, so a second disconnect returns early and the
            // next ConnectVPNAsync builds a new VPN.
            m_VPN = null;
            if (vpn == null) return;
            vpn.StopReconnectionThread();
            vpn.Disconnect();
            // VpnState is set here only for a user request; otherwise only the VPN event handlers
            // attached in ConnectVPNAsync change it.
            if (userRequest) ((PortalManager)PortalManagerEngine).VpnState = VPNState.DisabledByUser;
        }
    }
}
