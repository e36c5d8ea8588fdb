using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Braroren.Framework.Messaging;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace HomeAutomation.Tests.Scheduling
{
    /// <summary>
    /// Test data layer for the engines: answers the IDAL calls a test names (its CRUD accessors
    /// are stores too), an empty collection for the other collection-returning calls, and nothing
    /// for the rest (events included).
    /// </summary>
    internal class EngineStore : RealProxy
    {
        /// <summary>
        /// Keyed by method name only, so overloads share one answer; each answer receives the
        /// call's input arguments.
        /// </summary>
        private readonly Dictionary<string, Func<object[], object>> m_Answers;

        private EngineStore(Type store, Dictionary<string, Func<object[], object>> answers) : base(store)
        {
            m_Answers = answers;
        }

        public static IDAL Create(Dictionary<string, Func<object[], object>> answers)
        {
            return Create<IDAL>(answers);
        }

        public static T Create<T>(Dictionary<string, Func<object[], object>> answers)
        {
            return (T)new EngineStore(typeof(T), answers).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            Func<object[], object> answer;
            object result = null;
            Type returned = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
            // A named answer wins. Otherwise a concrete non-string collection comes back empty, a
            // Braroren interface gets a nested proxy, and a value type gets its default. Void,
            // string and other reference types return null.
            if (m_Answers.TryGetValue(call.MethodName, out answer))
                result = answer(call.InArgs);
            else if (typeof(IEnumerable).IsAssignableFrom(returned) && returned.IsClass && !returned.IsAbstract && returned != typeof(string))
                result = Activator.CreateInstance(returned);
            else if (returned.IsInterface && returned.Namespace.StartsWith("Braroren"))
                result = new EngineStore(returned, m_Answers).GetTransparentProxy();
            else if (returned.IsValueType && returned != typeof(void))
                result = Activator.CreateInstance(returned);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    /// <summary>
    /// Collects the gateway messages of the given types.
    /// </summary>
    internal class Probe : ASubscriber
    {
        public readonly List<IGatewayMessage> Received = new List<IGatewayMessage>();

        public Probe(params Type[] types)
        {
            m_SubscribedTypeList.AddRange(types);
            StartMessageProcessing();
        }

        public void Stop()
        {
            StopMessageProcessing();
        }

        public override void TreatMessage(List<IGatewayMessage> gatewayMessages)
        {
            // Locked because batches arrive on the subscriber's processing thread while a test may
            // be reading Received.
            lock (Received)
                Received.AddRange(gatewayMessages);
        }
    }
}
