using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.ServiceModel;
using System.Threading;
using Braroren.Open.Common.CommunicationLayer.Contract.ErrorContract;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost
{
    /// <summary>
    /// Client end of the socket hosts: calls operations of a host's contracts (typed through
    /// CreateChannel or by name through Invoke) and receives the events the host fires.
    /// </summary>
    public class SocketClient : IDisposable
    {
        /// <summary>Time to wait for an answer when the operation states no [OperationDetails] timeout.</summary>
        public const int DEFAULT_TIMEOUT = 120000;

        private readonly TcpClient m_client;
        private readonly NetworkStream m_stream;
        private readonly Dictionary<int, SocketMessage> m_responses = new Dictionary<int, SocketMessage>();
        private int m_lastId;

        /// <summary>
        /// Raised for each event a host sends: host address, callback contract name, event name, arguments.
        /// </summary>
        public event Action<string, string, string, object[]> EventReceived;

        /// <summary>
        /// Connects to the socket hosts of a server.
        /// </summary>
        public SocketClient(string host, int port)
        {
            m_client = new TcpClient(host, port);
            m_stream = m_client.GetStream();
            new Thread(ReadLoop) { IsBackground = true, Name = "SocketClient" }.Start();
        }

        /// <summary>
        /// Calls an operation by name and returns its result; arguments of out parameters receive the
        /// values the host set.
        /// </summary>
        public object Invoke(string address, string contract, string operation, string urn, object[] args, int timeout = DEFAULT_TIMEOUT, bool oneWay = false)
        {
            SocketMessage request = new SocketMessage { Id = Interlocked.Increment(ref m_lastId), Address = address, Contract = contract, Operation = operation, Urn = urn, Arguments = args };
            lock (m_stream)
            {
                request.WriteTo(m_stream);
            }
            if (oneWay)
            {
                return null;
            }
            SocketMessage response;
            lock (m_responses)
            {
                DateTime limit = DateTime.Now.AddMilliseconds(timeout);
                while (!m_responses.TryGetValue(request.Id, out response))
                {
                    TimeSpan left = limit - DateTime.Now;
                    if (left <= TimeSpan.Zero || !m_client.Connected)
                    {
                        throw new TimeoutException(contract + "." + operation + " got no answer");
                    }
                    Monitor.Wait(m_responses, left);
                }
                m_responses.Remove(request.Id);
            }
            if (response.Fault != null)
            {
                throw new FaultException(response.Fault);
            }
            if (response.Arguments != null)
            {
                Array.Copy(response.Arguments, args, Math.Min(args.Length, response.Arguments.Length));
            }
            return response.Result;
        }

        /// <summary>
        /// A typed proxy for a contract interface served at the address.
        /// </summary>
        public T CreateChannel<T>(string address)
        {
            return (T)new ChannelProxy(this, typeof(T), address).GetTransparentProxy();
        }

        private void ReadLoop()
        {
            try
            {
                SocketMessage message;
                while ((message = SocketMessage.ReadFrom(m_stream)) != null)
                {
                    if (message.Id == 0)
                    {
                        Action<string, string, string, object[]> handler = EventReceived;
                        if (handler != null)
                        {
                            handler(message.Address, message.Contract, message.Operation, message.Arguments ?? new object[0]);
                        }
                        continue;
                    }
                    lock (m_responses)
                    {
                        m_responses[message.Id] = message;
                        Monitor.PulseAll(m_responses);
                    }
                }
            }
            catch (Exception)
            {
                // Connection closed.
            }
            m_client.Close();
            lock (m_responses)
            {
                Monitor.PulseAll(m_responses);
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        public void Dispose()
        {
            m_client.Close();
        }

        /// <summary>
        /// Turns calls on a contract interface into Invoke calls.
        /// </summary>
        private class ChannelProxy : RealProxy
        {
            private readonly SocketClient m_owner;
            private readonly string m_address;

            public ChannelProxy(SocketClient owner, Type contract, string address)
                : base(contract)
            {
                m_owner = owner;
                m_address = address;
            }

            public override IMessage Invoke(IMessage msg)
            {
                IMethodCallMessage call = (IMethodCallMessage)msg;
                MethodInfo method = (MethodInfo)call.MethodBase;
                OperationContractAttribute operation = (OperationContractAttribute)Attribute.GetCustomAttribute(method, typeof(OperationContractAttribute));
                OperationDetailsAttribute details = (OperationDetailsAttribute)Attribute.GetCustomAttribute(method, typeof(OperationDetailsAttribute));
                try
                {
                    object[] args = call.Args;
                    object result = m_owner.Invoke(m_address, method.DeclaringType.Name, method.Name, null, args,
                        details != null ? details.OperationTimeoutInMilliseconds : DEFAULT_TIMEOUT, operation != null && operation.IsOneWay);
                    return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
                }
                catch (Exception ex)
                {
                    return new ReturnMessage(ex, call);
                }
            }
        }
    }
}
