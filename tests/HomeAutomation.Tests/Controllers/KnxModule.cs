using System;
using System.IO;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;

namespace HomeAutomation.Tests.Controllers
{
    /// <summary>
    /// The SIM-KNX stand-in on its own pseudo-terminal, a group 0B01 holding 1, and a data layer whose KNX
    /// Controller row points COMPort at it. Serial ports on a pty need LD_PRELOAD=stubs/knx/libptyshim.so.
    /// </summary>
    public sealed class KnxModule : IDisposable
    {
        private readonly string m_Link = "/tmp/knx-test-" + Guid.NewGuid().ToString("N");

        public KnxModule()
        {
            Bus = new StandIn("knx/knxsim.py", "--link " + m_Link + " --value \"0B01 00 01\"");
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml("<Configuration><DeviceParameters><Parameter id=\"COMPort\"><Value>" + m_Link + "</Value></Parameter></DeviceParameters></Configuration>");
            ControllerBO knx = new ControllerBO(1, "KNX", configuration);
            DataLayerFake.Install(method => method == "GetController" ? knx : null);
        }

        public StandIn Bus { get; private set; }

        public void Press(string telegram)
        {
            Bus.Input.WriteLine("press " + telegram);
            Bus.Input.Flush();
        }

        public void Dispose()
        {
            Bus.Dispose();
            File.Delete(m_Link);
        }
    }
}
