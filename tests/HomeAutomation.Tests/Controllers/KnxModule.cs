using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Xml;
using Braroren.Open.Common.BusinessLayer.BusinessObjects;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace HomeAutomation.Tests.Controllers
{
    /// <summary>
    /// The SIM-KNX stand-in on its own pseudo-terminal, a group 0B01 holding 1, and a data layer whose KNX
    /// Controller row points COMPort at it. Serial ports on a pty need LD_PRELOAD=stubs/knx/libptyshim.so.
    /// </summary>
    public sealed class KnxModule : IDisposable
    {
        public KnxModule()
        {
            string link = "/tmp/knx-test-" + Guid.NewGuid().ToString("N");
            Bus = new StandIn("knx/knxsim.py", "--link " + link + " --value \"0B01 00 01\"");
            XmlDocument configuration = new XmlDocument();
            configuration.LoadXml("<Configuration><DeviceParameters><Parameter id=\"COMPort\"><Value>" + link + "</Value></Parameter></DeviceParameters></Configuration>");
            DALAccessor.Instance.DataLayer = (IDAL)new ControllerStore(new ControllerBO(1, "KNX", configuration)).GetTransparentProxy();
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
        }

        /// <summary>
        /// The data layer as far as the KNX parts use it: GetController gives the KNX row, everything else nothing.
        /// </summary>
        private class ControllerStore : RealProxy
        {
            private readonly ControllerBO m_Controller;

            public ControllerStore(ControllerBO controller) : base(typeof(IDAL))
            {
                m_Controller = controller;
            }

            public override IMessage Invoke(IMessage message)
            {
                IMethodCallMessage call = (IMethodCallMessage)message;
                return new ReturnMessage(call.MethodName == "GetController" ? m_Controller : null, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
