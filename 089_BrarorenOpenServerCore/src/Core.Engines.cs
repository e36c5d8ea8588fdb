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

        private void CreateEngines()
        {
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
        }

        private void StopHosts()
        {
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
