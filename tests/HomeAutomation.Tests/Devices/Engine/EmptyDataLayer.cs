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
    /// empty strings and default values, and accepts event subscriptions.
    /// </summary>
    public sealed class EmptyDataLayer : RealProxy, IRemotingTypeInfo
    {
        private EmptyDataLayer() : base(typeof(IDAL)) { }

        public static void Install()
        {
            DALAccessor.Instance.DataLayer = (IDAL)new EmptyDataLayer().GetTransparentProxy();
        }

        public string TypeName { get; set; }

        public bool CanCastTo(Type fromType, object o)
        {
            return fromType.IsInterface;
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            Type type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
            object value = null;
            if (type == typeof(string))
                value = string.Empty;
            else if (typeof(IList).IsAssignableFrom(type) && !type.IsArray && !type.IsInterface)
                value = Activator.CreateInstance(type);
            else if (type.IsValueType && type != typeof(void))
                value = Activator.CreateInstance(type);
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }
}
