using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Braroren.Open.Common.Enumerations;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost
{
    /// <summary>
    /// Base class of the socket hosts. A host serves the contract interfaces its subclass implements
    /// under its address (m_baseAddress/m_deviceUrn) on the socket listener shared by all hosts, and
    /// sends events to the clients that subscribed to them.
    /// </summary>
    public abstract class ASocketHost
    {
        #region type members

        /// <summary>
        /// The trace logger
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Common.CommunicationLayer.Socket");

        /// <summary>
        /// The client connection whose request the current thread runs.
        /// </summary>
        [ThreadStatic]
        private static SocketConnection t_currentClient;

        #endregion

        /// <summary>
        /// The hosted device (null for hosts that host no single device).
        /// </summary>
        protected readonly object m_hostedDevice;

        /// <summary>
        /// Urn of the hosted device: the last part of the host's address.
        /// </summary>
        protected string m_deviceUrn;

        /// <summary>
        /// First part of the host's address; null for an address made of the urn alone.
        /// </summary>
        protected string m_baseAddress;

        /// <summary>
        /// The clients that subscribed to events, with the event kinds each subscribed to.
        /// </summary>
        private readonly Dictionary<SocketConnection, HashSet<EventKind>> m_subscribers = new Dictionary<SocketConnection, HashSet<EventKind>>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="device">The hosted device, or null.</param>
        protected ASocketHost(object device)
        {
            m_hostedDevice = device;
        }

        /// <summary>
        /// The address clients give to reach this host.
        /// </summary>
        public string Address
        {
            get { return m_baseAddress == null ? m_deviceUrn : m_baseAddress + "/" + m_deviceUrn; }
        }

        #region lifecycle

        /// <summary>
        /// Starts serving the host's contracts under its address.
        /// </summary>
        public void StartDeviceHost()
        {
            SocketHostListener.Register(this);
            logger.Info("Socket host started: " + Address);
        }

        /// <summary>
        /// Stops serving the host's contracts and forgets the subscribed clients.
        /// </summary>
        public void StopDeviceHost()
        {
            SocketHostListener.Unregister(this);
            lock (m_subscribers)
            {
                m_subscribers.Clear();
            }
        }

        /// <summary>
        /// Ends the host for good.
        /// </summary>
        public virtual void Terminate()
        {
            StopDeviceHost();
        }

        #endregion

        #region events

        /// <summary>
        /// Subscribes the client of the running request to the event kind.
        /// </summary>
        protected void SubscribeClientToEvent(EventKind eventKind)
        {
            SocketConnection client = t_currentClient;
            if (client == null)
            {
                return;
            }
            lock (m_subscribers)
            {
                HashSet<EventKind> kinds;
                if (!m_subscribers.TryGetValue(client, out kinds))
                {
                    m_subscribers[client] = kinds = new HashSet<EventKind>();
                }
                kinds.Add(eventKind);
            }
        }

        /// <summary>
        /// Unsubscribes the client of the running request from the event kind.
        /// </summary>
        protected void UnsubscribeClientToEvent(EventKind eventKind)
        {
            SocketConnection client = t_currentClient;
            lock (m_subscribers)
            {
                HashSet<EventKind> kinds;
                if (client != null && m_subscribers.TryGetValue(client, out kinds) && kinds.Remove(eventKind) && kinds.Count == 0)
                {
                    m_subscribers.Remove(client);
                }
            }
        }

        /// <summary>
        /// Sends an event (an operation of a callback contract) to every subscribed client; clients
        /// that cannot be reached are dropped.
        /// </summary>
        /// <param name="callbackContract">The callback contract the event belongs to.</param>
        /// <param name="eventName">The callback operation.</param>
        /// <param name="args">Its arguments.</param>
        protected void FireEvent(Type callbackContract, string eventName, params object[] args)
        {
            SocketConnection[] clients;
            lock (m_subscribers)
            {
                clients = m_subscribers.Keys.ToArray();
            }
            SocketMessage message = new SocketMessage { Address = Address, Contract = callbackContract.Name, Operation = eventName, Arguments = args };
            foreach (SocketConnection client in clients)
            {
                if (client.IsClosed || !client.Send(message))
                {
                    lock (m_subscribers)
                    {
                        m_subscribers.Remove(client);
                    }
                }
            }
        }

        #endregion

        #region dispatch

        /// <summary>
        /// The object that answers a call addressed to the urn; hosts that forward calls to devices
        /// override it.
        /// </summary>
        /// <param name="urn">Urn given with the call.</param>
        protected virtual object GetServiceTarget(string urn)
        {
            throw new InvalidOperationException("Host " + Address + " serves no device " + urn);
        }

        /// <summary>
        /// Runs an operation of a contract this host implements. Without urn the host answers; with an
        /// urn the target device answers through its service interface of the same name (the
        /// IAggregate...ServiceContract of ISwitchPowerService is IAggregateSwitchPowerServiceContract).
        /// </summary>
        internal object Invoke(SocketConnection client, string contractName, string operation, string urn, object[] args)
        {
            Type contract = GetType().GetInterfaces().FirstOrDefault(i => i.Name == contractName);
            if (contract == null)
            {
                throw new InvalidOperationException("Host " + Address + " does not serve " + contractName);
            }
            object target = this;
            if (urn != null)
            {
                target = GetServiceTarget(urn);
                string serviceName = "I" + contractName.Substring(contractName.StartsWith("IAggregate") ? 10 : 1).Replace("ServiceContract", "Service");
                // A device class that has the service's methods without naming the interface answers itself.
                contract = target.GetType().GetInterfaces().FirstOrDefault(i => string.Equals(i.Name, serviceName, StringComparison.OrdinalIgnoreCase)) ?? target.GetType();
            }
            t_currentClient = client;
            try
            {
                // The aggregate contracts list no operations: their hosts' own batch operations answer.
                MethodInfo method = FindMethod(contract, operation, args.Length)
                    ?? (urn == null ? GetType().GetMethods().FirstOrDefault(m => m.Name == operation && m.DeclaringType != typeof(ASocketHost) && m.GetParameters().Length == args.Length) : null);
                if (method != null)
                {
                    return method.Invoke(target, args);
                }
                // Asynchronous pattern operation: Begin<operation>(args, callback, state) and End<operation>(result).
                MethodInfo begin = FindMethod(contract, "Begin" + operation, args.Length + 2);
                MethodInfo end = FindMethod(contract, "End" + operation, 1);
                if (begin == null || end == null)
                {
                    throw new MissingMethodException(contract.Name, operation);
                }
                IAsyncResult result = (IAsyncResult)begin.Invoke(target, args.Concat(new object[] { null, null }).ToArray());
                return end.Invoke(target, new object[] { result });
            }
            finally
            {
                t_currentClient = null;
            }
        }

        private static MethodInfo FindMethod(Type contract, string name, int parameterCount)
        {
            return new[] { contract }.Concat(contract.GetInterfaces()).SelectMany(i => i.GetMethods()).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == parameterCount);
        }

        #endregion
    }
}
