/*
 * Answers every data-layer call without any storage. Install places a transparent proxy of this
 * class into DALAccessor's global DataLayer, and each call on that proxy reaches Invoke. Invoke
 * builds the reply from the method's return type, or from a test-given answer keyed by method
 * name. Calls that return an interface get a fresh proxy of that interface sharing the same
 * answers, so sub-stores behave the same way.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Braroren.Open.Server.DAL.DALAccessor;
using Braroren.Open.Server.DAL.DALInterfaces;

namespace HomeAutomation.Tests.Devices.Engine
{
    /// <summary>
    /// A data layer holding nothing, for the engine tests: it is every IDAL* interface, answers empty lists,
    /// empty strings, an empty house, default values, such empty stores for its sub-stores (or the answer a test set for a method name), and accepts event subscriptions.
    /// </summary>
    public sealed class EmptyDataLayer : RealProxy, IRemotingTypeInfo
    {
        private readonly System.Collections.Generic.Dictionary<string, object> m_Answers;

        private EmptyDataLayer(System.Collections.Generic.Dictionary<string, object> answers, Type type = null) : base(type ?? typeof(IDAL))
        {
            m_Answers = answers;
        }

        public static void Install(System.Collections.Generic.Dictionary<string, object> answers = null)
        {
            DALAccessor.Instance.DataLayer = (IDAL)new EmptyDataLayer(answers ?? new System.Collections.Generic.Dictionary<string, object>()).GetTransparentProxy();
        }

        public string TypeName { get; set; }

        /// <summary>
        /// Allowing any interface cast lets the one proxy be cast to every IDAL* interface the
        /// engine asks for.
        /// </summary>
        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.IsInterface;
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            Type type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
            object value = null;
            // A test answer wins even when it is null. Answers are keyed by name only, so
            // overloads of one method share an answer.
            if (m_Answers.TryGetValue(call.MethodName, out value))
            {
            }
            else if (type == typeof(string))
                value = string.Empty;
            else if (typeof(IList).IsAssignableFrom(type) && !type.IsArray && !type.IsInterface)
                value = Activator.CreateInstance(type);
            else if (type.IsInterface)
                value = new EmptyDataLayer(m_Answers, type).GetTransparentProxy();
            else if (type == typeof(Braroren.Open.Common.BusinessLayer.BusinessObjects.HouseConfigurationBO))
                value = new Braroren.Open.Common.BusinessLayer.BusinessObjects.HouseConfigurationBO();
            else if (type.IsValueType && type != typeof(void))
                value = Activator.CreateInstance(type);
            // Types matching no branch, such as arrays, other classes and void, return null; event
            // add and remove methods return void, which is how subscriptions are accepted.
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }
}
