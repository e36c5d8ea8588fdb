using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace HomeAutomation.Tests.Controllers
{
    /// <summary>
    /// The controller tests install their own data layer in the DALAccessor singleton, so they run alone,
    /// after the tests that run in parallel.
    /// </summary>
    [Xunit.CollectionDefinition("DALAccessor", DisableParallelization = true)]
    public class DALAccessorCollection
    {
    }

    /// <summary>
    /// The data layer as far as the controllers use it in a test: each call is answered by the given function
    /// from the method name (null for the rest). Installed as DALAccessor's data layer.
    /// </summary>
    public class DataLayerFake : RealProxy
    {
        private readonly Func<string, object> m_Answer;

        private DataLayerFake(Func<string, object> answer) : base(typeof(IDAL))
        {
            m_Answer = answer;
        }

        public static void Install(Func<string, object> answer)
        {
            DALAccessor.Instance.DataLayer = (IDAL)new DataLayerFake(answer).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            return new ReturnMessage(m_Answer(call.MethodName), null, 0, call.LogicalCallContext, call);
        }
    }
}
