/*
 * Keeps one process-wide TCP listener that starts when the first host registers and stops when the
 * last one unregisters, closing every open connection at that point. Each accepted client becomes
 * a SocketConnection. Its own thread reads framed messages and queues each one to the thread pool.
 * Dispatch looks up the host by the request's address at call time and always writes back a
 * response carrying the request's Id, with either the result or a fault message. The m_connections
 * lock is taken inside the m_hosts lock, never the other way round.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Braroren.Open.Common.CommunicationLayer.Socket.SocketAbstractHost
{
    /// <summary>
    /// The one TCP listener all socket hosts share: it runs while at least one host is started and hands
    /// each request to the host registered under the request's address. Address and port come from the
    /// appSettings keys SocketHostAddress and SocketHostPort.
    /// </summary>
    internal static class SocketHostListener
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Common.CommunicationLayer.Socket");

        /// <summary>Port used when the configuration gives none.</summary>
        public const int DEFAULT_PORT = 4506;

        /// <summary>
        /// Keyed by host Address; registering a second host at the same address replaces the first.
        /// </summary>
        private static readonly Dictionary<string, ASocketHost> m_hosts = new Dictionary<string, ASocketHost>();
        private static readonly List<SocketConnection> m_connections = new List<SocketConnection>();
        /// <summary>
        /// Non-null only while listening; read and written under the m_hosts lock.
        /// </summary>
        private static TcpListener m_listener;

        public static void Register(ASocketHost host)
        {
            lock (m_hosts)
            {
                m_hosts[host.Address] = host;
                if (m_listener == null)
                {
                    string address = ConfigurationManager.AppSettings["SocketHostAddress"] ?? "127.0.0.1";
                    string port = ConfigurationManager.AppSettings["SocketHostPort"];
                    m_listener = new TcpListener(IPAddress.Parse(address), port == null ? DEFAULT_PORT : int.Parse(port));
                    m_listener.Start();
                    // The listener goes in as thread state, so the loop keeps using this instance
                    // after m_listener is cleared or replaced.
                    new Thread(AcceptLoop) { IsBackground = true, Name = "SocketHostListener" }.Start(m_listener);
                    logger.Info("Socket hosts listen on " + m_listener.LocalEndpoint);
                }
            }
        }

        public static void Unregister(ASocketHost host)
        {
            List<SocketConnection> toClose = null;
            lock (m_hosts)
            {
                ASocketHost registered;
                // Removes the entry only if it is this very host, so unregistering a host that was
                // replaced at its address leaves the newer one registered.
                if (m_hosts.TryGetValue(host.Address, out registered) && registered == host)
                {
                    m_hosts.Remove(host.Address);
                }
                if (m_hosts.Count == 0 && m_listener != null)
                {
                    m_listener.Stop();
                    m_listener = null;
                    lock (m_connections)
                    {
                        // A copy is closed outside the locks because each Close calls Forget,
                        // which removes from m_connections and would change the list
                        // mid-enumeration.
                        toClose = new List<SocketConnection>(m_connections);
                    }
                }
            }
            if (toClose != null)
            {
                toClose.ForEach(c => c.Close());
            }
        }

        public static ASocketHost Find(string address)
        {
            lock (m_hosts)
            {
                ASocketHost host;
                // A null address is looked up as the empty string because Dictionary rejects null
                // keys; an unknown address returns null.
                m_hosts.TryGetValue(address ?? string.Empty, out host);
                return host;
            }
        }

        public static void Forget(SocketConnection connection)
        {
            lock (m_connections)
            {
                m_connections.Remove(connection);
            }
        }

        private static void AcceptLoop(object state)
        {
            TcpListener listener = (TcpListener)state;
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    SocketConnection connection = new SocketConnection(client);
                    lock (m_connections)
                    {
                        // Added before Start so a shutdown that runs right after this point also
                        // closes it.
                        m_connections.Add(connection);
                    }
                    connection.Start();
                }
            }
            catch (Exception ex)
            {
                // Stop() ends the accept loop with an exception.
                logger.Debug("Socket host listener stopped", ex);
            }
        }
    }

    /// <summary>
    /// One client connection of the socket hosts: reads requests, runs each on the thread pool, writes
    /// responses and events.
    /// </summary>
    internal class SocketConnection
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("Common.CommunicationLayer.Socket");
        private readonly TcpClient m_client;
        private readonly NetworkStream m_stream;

        public SocketConnection(TcpClient client)
        {
            m_client = client;
            m_stream = client.GetStream();
        }

        /// <summary>
        /// Set by Close, which runs when reading ends, when a send fails or when the listener shuts
        /// down.
        /// </summary>
        public bool IsClosed { get; private set; }

        public void Start()
        {
            new Thread(ReadLoop) { IsBackground = true, Name = "SocketConnection" }.Start();
        }

        /// <summary>Sends a message; false when the connection is gone.</summary>
        public bool Send(SocketMessage message)
        {
            try
            {
                lock (m_stream)
                {
                    // Pool threads answer concurrently, so the lock keeps their frames from
                    // interleaving on the stream.
                    message.WriteTo(m_stream);
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Debug("Unable to send to a socket client", ex);
                // Closing here also makes the read loop fail and end.
                Close();
                return false;
            }
        }

        public void Close()
        {
            // Close can run more than once, for example after a failed send and then again when
            // the read loop ends.
            IsClosed = true;
            m_client.Close();
            SocketHostListener.Forget(this);
        }

        private void ReadLoop()
        {
            try
            {
                SocketMessage request;
                while ((request = SocketMessage.ReadFrom(m_stream)) != null)
                {
                    // A loop-local copy, because the queued delegate would otherwise capture the
                    // reused request variable and could see a later message.
                    SocketMessage current = request;
                    // A slow operation does not block reading the next request, so responses may
                    // leave in a different order from the requests.
                    ThreadPool.QueueUserWorkItem(delegate { Dispatch(current); });
                }
            }
            catch (Exception ex)
            {
                logger.Debug("Socket client connection ended", ex);
            }
            // Reached on a clean end of stream, where ReadFrom returns null, or on a read error.
            Close();
        }

        private void Dispatch(SocketMessage request)
        {
            // The echoed Id is what lets the client match this response to its waiting call.
            SocketMessage response = new SocketMessage { Id = request.Id, Address = request.Address, Contract = request.Contract, Operation = request.Operation };
            try
            {
                ASocketHost host = SocketHostListener.Find(request.Address);
                if (host == null)
                {
                    throw new InvalidOperationException("No socket host at address " + request.Address);
                }
                object[] arguments = request.Arguments ?? new object[0];
                // The host receives the same array, so values it writes into it for out parameters
                // go back in response.Arguments.
                response.Result = host.Invoke(this, request.Contract, request.Operation, request.Urn, arguments);
                response.Arguments = arguments;
            }
            catch (Exception ex)
            {
                // An exception thrown through reflection arrives wrapped in
                // TargetInvocationException. If the operation throws ArgumentException("bad"), the
                // Fault sent is "bad".
                Exception inner = ex is System.Reflection.TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                logger.Warn("Socket operation " + request.Contract + "." + request.Operation + " failed", inner);
                response.Fault = inner.Message;
            }
            // Send catches its own failures and returns false, so a vanished client raises nothing
            // on the pool thread.
            Send(response);
        }
    }
}
