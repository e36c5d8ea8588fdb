using System.Collections.Generic;
using Braroren.Open.Server.Engine.EngineInterface;

namespace HomeAutomation.Tests.Devices.Engine
{
    /// <summary>
    /// The engine table of the server core, as far as HomeServerDevice and DeviceEngine look engines up in it.
    /// </summary>
    public sealed class TestCore : ICore
    {
        public readonly Dictionary<string, IEngine> Engines = new Dictionary<string, IEngine>();

        public IEngine this[string engineId] { get { IEngine engine; Engines.TryGetValue(engineId, out engine); return engine; } }
        public IPortalManagerEngine PortalManagerEngine { get { return null; } }
        public string HomeAutomationServerDirectory { get { return "/tmp"; } }
        public void RestartService() { }
        public void StopEngines() { }
        public void ConnectVPNAsync(string reason) { }
        public void DisconnectVPNAsync(string reason, bool userRequest) { }
        public void ResetVPNConnectionAsync(string reason, bool deleteCertificate) { }
    }
}
