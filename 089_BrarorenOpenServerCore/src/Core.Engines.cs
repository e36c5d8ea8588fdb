using System;
using System.Collections.Generic;
using System.IO;
using Braroren.Open.Common.CommunicationLayer.UPnPDiscoveryHost;
using Braroren.Open.Common.Http;
using Braroren.Open.Common.Http.Processors;
using Braroren.Open.Server.Controllers.CameraDeviceController;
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

        private void CreateEngines()
        {
            // The folder where the web server engine keeps its import state ("data", lower case:
            // on the box's file system it is the Data folder, here a folder of its own).
            Directory.CreateDirectory(Path.Combine(HomeAutomationServerDirectory, "data"));

            // The controllers read their settings from the data layer in their constructors.
            m_KnxDeviceController = new KnxDeviceController(true);
            m_CameraDeviceController = new CameraDeviceController();
            FieldBusControllerEngine fieldBusControllerEngine = new FieldBusControllerEngine();
            fieldBusControllerEngine.AddFieldBusController(m_KnxDeviceController);
            fieldBusControllerEngine.AddFieldBusController(m_CameraDeviceController);
            AddEngine(FieldBusControllerEngine.ENGINEID, fieldBusControllerEngine);

            // The scheduler comes early: the other engines send it messages in their Start.
            AddEngine(SchedulerEngine.ENGINEID, new SchedulerEngine());
            AddEngine(SequenceEngine.ENGINEID, new SequenceEngine());
            AddEngine(WebServerEngine.ENGINEID, new WebServerEngine());
        }

        private void StartHosts()
        {
            // The REST API: its processors get the engines in the order HttpProcessorFactory
            // reads them (time programs, home server, devices, sequences, resources).
            m_HttpManager = new HttpManager();
            m_HttpManager.Start();
            List<object> engines = new List<object> { this["TimeProgramEngine"], this["HomeServer"], this["DeviceEngine"], this[SequenceEngine.ENGINEID], this["ResourceTransferEngine"] };
            HttpVerb all = HttpVerb.Get | HttpVerb.Post | HttpVerb.Put | HttpVerb.Delete;
            foreach (Type processor in new[] { typeof(TimeProgramProcessor), typeof(StepProcessor), typeof(ProgramExceptionProcessor),
                typeof(ProgramCalendarProcessor), typeof(WeekModelProcessor), typeof(WeekHistoryProcessor), typeof(GroupProcessor),
                typeof(DeviceProcessor), typeof(CameraProcessor), typeof(Braroren.Open.Common.Http.Processors.SequenceProcessor),
                typeof(HouseStatusProcessor), typeof(EphemerisProcessor), typeof(ResourceProcessor), typeof(HolidayProcessor) })
            {
                m_HttpManager.AddProcessor(all, processor, engines);
            }
            m_HttpManager.AddProcessor(HttpVerb.Get, typeof(VersionProcessor), engines);

            // UPnP last: it writes its descriptions into the web site's folder.
            Directory.CreateDirectory(Path.Combine(HomeAutomationServerDirectory, "www"));
            DiscoveryHost.Start();
        }

        private void StopHosts()
        {
            DiscoveryHost.Stop();
            m_HttpManager.Stop();
            m_HttpManager = null;
        }

        public void ConnectVPNAsync(string reason)
        {
        }

        public void DisconnectVPNAsync(string reason, bool userRequest)
        {
        }

        public void ResetVPNConnectionAsync(string reason, bool deleteCertificate)
        {
        }
    }
}
