// Stand-in for the Ice 3.4 runtime: communicator, object adapters, properties, logger, plug-ins and Util.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;

namespace Ice
{
    public interface Communicator : IDisposable
    {
        void destroy();
        void shutdown();
        void waitForShutdown();
        bool isShutdown();
        ObjectPrx stringToProxy(string str);
        string proxyToString(ObjectPrx proxy);
        Identity stringToIdentity(string str);
        string identityToString(Identity id);
        ObjectAdapter createObjectAdapter(string name);
        ObjectAdapter createObjectAdapterWithEndpoints(string name, string endpoints);
        Properties getProperties();
        Logger getLogger();
    }

    public interface ObjectAdapter
    {
        string getName();
        Communicator getCommunicator();
        void activate();
        void hold();
        void deactivate();
        void waitForDeactivate();
        void destroy();
        ObjectPrx add(Object servant, Identity id);
        ObjectPrx addWithUUID(Object servant);
        Object remove(Identity id);
        Object find(Identity id);
        ObjectPrx createProxy(Identity id);
        Endpoint[] getEndpoints();
        Endpoint[] getPublishedEndpoints();
        void refreshPublishedEndpoints();
    }

    public interface Properties
    {
        string getProperty(string key);
        string getPropertyWithDefault(string key, string value);
        int getPropertyAsInt(string key);
        int getPropertyAsIntWithDefault(string key, int value);
        Dictionary<string, string> getPropertiesForPrefix(string prefix);
        void setProperty(string key, string value);
    }

    public interface Logger
    {
        void print(string message);
        void trace(string category, string message);
        void warning(string message);
        void error(string message);
    }

    public interface Plugin
    {
        void initialize();
        void destroy();
    }

    public interface PluginFactory
    {
        Plugin create(Communicator communicator, string name, string[] args);
    }

    /// <summary>Installs a logger as the communicator's logger.</summary>
    public class LoggerPlugin : Plugin
    {
        public LoggerPlugin(Communicator communicator, Logger logger)
        {
            ((IceInternal.CommunicatorI)communicator).logger = logger;
        }

        public void initialize()
        {
        }

        public void destroy()
        {
        }
    }

    public class InitializationData : ICloneable
    {
        public Properties properties;
        public Logger logger;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public static class Util
    {
        public static Communicator initialize()
        {
            return initialize(new InitializationData());
        }

        public static Communicator initialize(InitializationData initData)
        {
            return new IceInternal.CommunicatorI(initData ?? new InitializationData());
        }

        /// <summary>
        /// args is ignored here; Ice reads the --Ice.* options out of args into the properties and
        /// removes them from the array.
        /// </summary>
        public static Communicator initialize(ref string[] args, InitializationData initData)
        {
            return initialize(initData);
        }

        public static Properties createProperties()
        {
            return new IceInternal.PropertiesI();
        }

        /// <summary>Parses "category/name" (a name alone has an empty category).</summary>
        public static Identity stringToIdentity(string s)
        {
            // No backslash escapes are decoded here, unlike Ice, so an escaped slash still splits
            // the category from the name.
            int slash = s.IndexOf('/');
            Identity id = slash < 0 ? new Identity(s, "") : new Identity(s.Substring(slash + 1), s.Substring(0, slash));
            if (id.name.Length == 0)
            {
                throw new IllegalIdentityException(id);
            }
            return id;
        }

        public static string identityToString(Identity id)
        {
            // Nothing is escaped here; Ice escapes slashes and other special characters in each
            // part of the identity.
            return id.category.Length == 0 ? id.name : id.category + "/" + id.name;
        }

        public static string generateUUID()
        {
            return Guid.NewGuid().ToString().ToUpperInvariant();
        }

        public static OutputStream createOutputStream(Communicator communicator)
        {
            return new OutputStreamI(communicator);
        }
    }
}

namespace IceInternal
{
    public sealed class PropertiesI : Ice.Properties
    {
        private readonly Dictionary<string, string> _props = new Dictionary<string, string>();

        public string getProperty(string key)
        {
            return getPropertyWithDefault(key, "");
        }

        public string getPropertyWithDefault(string key, string value)
        {
            lock (_props)
            {
                string v;
                return _props.TryGetValue(key, out v) ? v : value;
            }
        }

        public int getPropertyAsInt(string key)
        {
            return getPropertyAsIntWithDefault(key, 0);
        }

        public int getPropertyAsIntWithDefault(string key, int value)
        {
            int v;
            return int.TryParse(getProperty(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : value;
        }

        public Dictionary<string, string> getPropertiesForPrefix(string prefix)
        {
            lock (_props)
            {
                Dictionary<string, string> r = new Dictionary<string, string>();
                foreach (KeyValuePair<string, string> e in _props)
                {
                    if (e.Key.StartsWith(prefix, StringComparison.Ordinal)) r[e.Key] = e.Value;
                }
                return r;
            }
        }

        public void setProperty(string key, string value)
        {
            lock (_props)
            {
                if (string.IsNullOrEmpty(value))
                {
                    _props.Remove(key);
                }
                else
                {
                    _props[key] = value;
                }
            }
        }
    }

    /// <summary>The default logger: writes to the standard error.</summary>
    internal sealed class LoggerI : Ice.Logger
    {
        public void print(string message)
        {
            Console.Error.WriteLine(message);
        }

        public void trace(string category, string message)
        {
            // These lines carry no timestamp here; Ice's default logger puts the date and time in
            // front of trace, warning and error lines.
            Console.Error.WriteLine("[ " + category + ": " + message + " ]");
        }

        public void warning(string message)
        {
            Console.Error.WriteLine("warning: " + message);
        }

        public void error(string message)
        {
            Console.Error.WriteLine("error: " + message);
        }
    }

    public sealed class CommunicatorI : Ice.Communicator
    {
        private readonly Ice.Properties _properties;
        private readonly Dictionary<string, ConnectionI> _connections = new Dictionary<string, ConnectionI>();
        private readonly List<ObjectAdapterI> _adapters = new List<ObjectAdapterI>();
        private readonly ManualResetEvent _shutdown = new ManualResetEvent(false);
        private bool _destroyed;

        internal CommunicatorI(Ice.InitializationData initData)
        {
            _properties = initData.properties ?? new PropertiesI();
            logger = initData.logger ?? new LoggerI();
            // Ice.Override.Timeout: milliseconds for connecting and for each call (none when unset).
            timeout = _properties.getPropertyAsIntWithDefault("Ice.Override.Timeout", -1);
            // Ice.MessageSizeMax: kilobytes.
            messageSizeMax = _properties.getPropertyAsIntWithDefault("Ice.MessageSizeMax", 1024) * 1024;
        }

        internal Ice.Logger logger { get; set; }

        internal int timeout { get; private set; }

        internal int messageSizeMax { get; private set; }

        internal void checkDestroyed()
        {
            if (_destroyed)
            {
                throw new Ice.CommunicatorDestroyedException();
            }
        }

        /// <summary>Returns an open connection to the first endpoint that answers, reusing one when it exists.</summary>
        internal ConnectionI connect(EndpointI[] endpoints, int proxyTimeout)
        {
            checkDestroyed();
            if (endpoints.Length == 0)
            {
                throw new Ice.NoEndpointException("proxy has no endpoints");
            }
            // A positive proxy timeout wins over Ice.Override.Timeout here; in Ice the override
            // replaces the timeout of every endpoint.
            int t = proxyTimeout > 0 ? proxyTimeout : timeout;
            Ice.LocalException last = null;
            // Endpoints are tried in the order given here; Ice, with its default random endpoint
            // selection, shuffles them first.
            foreach (EndpointI e in endpoints)
            {
                string key = e.host + ":" + e.port;
                lock (_connections)
                {
                    ConnectionI c;
                    if (_connections.TryGetValue(key, out c) && !c.isClosed)
                    {
                        return c;
                    }
                    try
                    {
                        c = new ConnectionI(this, open(e, t), false, e, null);
                        _connections[key] = c;
                        return c;
                    }
                    catch (Ice.LocalException ex)
                    {
                        last = ex;
                    }
                }
            }
            throw last;
        }

        private static Socket open(EndpointI e, int timeout)
        {
            IPAddress[] addrs;
            try
            {
                addrs = Dns.GetHostAddresses(e.host);
            }
            catch (System.Exception ex)
            {
                throw new Ice.DNSException(e.host, ex);
            }
            IPAddress a = Array.Find(addrs, x => x.AddressFamily == AddressFamily.InterNetwork) ?? addrs[0];
            Socket s = new Socket(a.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                // A non-blocking connect polled here: it needs no thread-pool thread, which a busy
                // process may not hand out within the timeout.
                s.Blocking = false;
                try
                {
                    s.Connect(new IPEndPoint(a, e.port));
                }
                catch (System.Net.Sockets.SocketException ex) when (ex.SocketErrorCode == SocketError.WouldBlock || ex.SocketErrorCode == SocketError.InProgress)
                {
                }
                if (!s.Poll(timeout > 0 ? timeout * 1000 : -1, SelectMode.SelectWrite))
                {
                    int error = (int)s.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Error);
                    if (error != 0)
                    {
                        throw new System.Net.Sockets.SocketException(error);
                    }
                    s.Close();
                    throw new Ice.ConnectTimeoutException("connect to " + e + " timed out");
                }
                int failure = (int)s.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Error);
                if (failure != 0)
                {
                    throw new System.Net.Sockets.SocketException(failure);
                }
                s.Blocking = true;
                return s;
            }
            catch (System.Net.Sockets.SocketException ex)
            {
                s.Close();
                if (ex.SocketErrorCode == SocketError.ConnectionRefused)
                {
                    throw new Ice.ConnectionRefusedException("connection refused: " + e, ex);
                }
                if (ex.SocketErrorCode == SocketError.TimedOut)
                {
                    throw new Ice.ConnectTimeoutException("connect to " + e + " timed out");
                }
                throw new Ice.ConnectFailedException("connect to " + e + " failed", ex);
            }
        }

        internal void removeConnection(ConnectionI c)
        {
            lock (_connections)
            {
                foreach (KeyValuePair<string, ConnectionI> e in _connections)
                {
                    if (ReferenceEquals(e.Value, c))
                    {
                        _connections.Remove(e.Key);
                        break;
                    }
                }
            }
        }

        internal void removeAdapter(ObjectAdapterI a)
        {
            lock (_adapters)
            {
                _adapters.Remove(a);
            }
        }

        public void destroy()
        {
            List<ObjectAdapterI> adapters;
            List<ConnectionI> connections;
            lock (_adapters)
            {
                if (_destroyed)
                {
                    return;
                }
                _destroyed = true;
                adapters = new List<ObjectAdapterI>(_adapters);
            }
            foreach (ObjectAdapterI a in adapters)
            {
                a.destroy();
            }
            lock (_connections)
            {
                connections = new List<ConnectionI>(_connections.Values);
            }
            foreach (ConnectionI c in connections)
            {
                c.finish(new Ice.CommunicatorDestroyedException());
            }
            _shutdown.Set();
        }

        public void Dispose()
        {
            destroy();
        }

        public void shutdown()
        {
            List<ObjectAdapterI> adapters;
            lock (_adapters)
            {
                adapters = new List<ObjectAdapterI>(_adapters);
            }
            foreach (ObjectAdapterI a in adapters)
            {
                a.deactivate();
            }
            _shutdown.Set();
        }

        public void waitForShutdown()
        {
            _shutdown.WaitOne();
        }

        public bool isShutdown()
        {
            return _shutdown.WaitOne(0);
        }

        /// <summary>Parses "identity [-f facet] [-t|-o]:tcp -h host -p port[:...]".</summary>
        public Ice.ObjectPrx stringToProxy(string str)
        {
            checkDestroyed();
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            string[] parts = str.Split(':');
            string[] head = parts[0].Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (head.Length == 0)
            {
                throw new Ice.ProxyParseException(str);
            }
            Reference r = new Reference();
            r.communicator = this;
            r.identity = Ice.Util.stringToIdentity(head[0].Trim('"'));
            // Only -o, -t and -f are taken here. Other Ice proxy options such as -O, -d, -D and
            // -s, or an @ adapter id, throw ProxyParseException, and a colon inside a quoted
            // identity still splits the string.
            for (int i = 1; i < head.Length; i++)
            {
                if (head[i] == "-o") r.mode = Reference.ModeOneway;
                else if (head[i] == "-t") r.mode = Reference.ModeTwoway;
                else if (head[i] == "-f" && i + 1 < head.Length) r.facet = head[++i].Trim('"');
                else throw new Ice.ProxyParseException(str);
            }
            r.endpoints = new EndpointI[parts.Length - 1];
            for (int i = 1; i < parts.Length; i++)
            {
                r.endpoints[i - 1] = EndpointI.parse(parts[i], _properties.getPropertyWithDefault("Ice.Default.Host", "127.0.0.1"));
            }
            Ice.ObjectPrxHelper p = new Ice.ObjectPrxHelper();
            p.setup__(r);
            return p;
        }

        public string proxyToString(Ice.ObjectPrx proxy)
        {
            return proxy == null ? "" : proxy.ToString();
        }

        public Ice.Identity stringToIdentity(string str)
        {
            return Ice.Util.stringToIdentity(str);
        }

        public string identityToString(Ice.Identity id)
        {
            return Ice.Util.identityToString(id);
        }

        public Ice.ObjectAdapter createObjectAdapter(string name)
        {
            return createObjectAdapterWithEndpoints(name, name.Length == 0 ? "" : _properties.getProperty(name + ".Endpoints"));
        }

        public Ice.ObjectAdapter createObjectAdapterWithEndpoints(string name, string endpoints)
        {
            checkDestroyed();
            // A second adapter with the same name is accepted here; Ice throws
            // AlreadyRegisteredException for it.
            ObjectAdapterI a = new ObjectAdapterI(this, name, endpoints);
            lock (_adapters)
            {
                _adapters.Add(a);
            }
            return a;
        }

        public Ice.Properties getProperties()
        {
            return _properties;
        }

        public Ice.Logger getLogger()
        {
            return logger;
        }
    }

    /// <summary>Servant map plus, when it has endpoints, a listening socket whose connections dispatch to it.</summary>
    public sealed class ObjectAdapterI : Ice.ObjectAdapter
    {
        private readonly CommunicatorI _communicator;
        private readonly string _name;
        private readonly Dictionary<Ice.Identity, Ice.Object> _servants = new Dictionary<Ice.Identity, Ice.Object>();
        private readonly List<ConnectionI> _incoming = new List<ConnectionI>();
        private readonly ManualResetEvent _active = new ManualResetEvent(false);
        private readonly ManualResetEvent _deactivated = new ManualResetEvent(false);
        private readonly EndpointI _endpoint;
        private readonly TcpListener _listener;
        private Ice.Endpoint[] _published = new Ice.Endpoint[0];
        private bool _destroyed;

        internal ObjectAdapterI(CommunicatorI communicator, string name, string endpoints)
        {
            _communicator = communicator;
            _name = name;
            if (!string.IsNullOrEmpty(endpoints))
            {
                // Only the first endpoint of the list is listened on here; Ice listens on each of
                // them.
                _endpoint = EndpointI.parse(endpoints.Split(':')[0], "0.0.0.0");
                IPAddress a = _endpoint.host == "0.0.0.0" || _endpoint.host == "*" ? IPAddress.Any : Dns.GetHostAddresses(_endpoint.host)[0];
                _listener = new TcpListener(a, _endpoint.port);
                try
                {
                    _listener.Start();
                }
                catch (System.Net.Sockets.SocketException ex)
                {
                    throw new Ice.SocketException("cannot listen on " + endpoints, ex);
                }
                Thread t = new Thread(acceptLoop);
                t.IsBackground = true;
                t.Name = "Ice.Adapter " + name;
                t.Start();
                refreshPublishedEndpoints();
            }
        }

        private void acceptLoop()
        {
            while (true)
            {
                Socket s;
                try
                {
                    s = _listener.AcceptSocket();
                }
                catch (System.Exception)
                {
                    return;
                }
                _active.WaitOne();
                lock (_incoming)
                {
                    if (_destroyed)
                    {
                        s.Close();
                        return;
                    }
                    _incoming.RemoveAll(c => c.isClosed);
                    _incoming.Add(new ConnectionI(_communicator, s, true, _endpoint, this));
                }
            }
        }

        internal Ice.Object findForDispatch(Ice.Identity id)
        {
            if (_deactivated.WaitOne(0))
            {
                throw new Ice.ObjectAdapterDeactivatedException(_name);
            }
            _active.WaitOne();
            return find(id);
        }

        public string getName()
        {
            return _name;
        }

        public Ice.Communicator getCommunicator()
        {
            return _communicator;
        }

        public void activate()
        {
            _active.Set();
        }

        public void hold()
        {
            _active.Reset();
        }

        public void deactivate()
        {
            List<ConnectionI> cons;
            lock (_incoming)
            {
                if (_destroyed)
                {
                    return;
                }
                _destroyed = true;
                cons = new List<ConnectionI>(_incoming);
                _incoming.Clear();
            }
            if (_listener != null)
            {
                _listener.Stop();
            }
            _deactivated.Set();
            _active.Set();
            foreach (ConnectionI c in cons)
            {
                // Incoming connections are closed with force here; Ice closes them gracefully once
                // their dispatches finish.
                c.close(true);
            }
        }

        public void waitForDeactivate()
        {
            // Returns as soon as deactivate has run; in Ice it also waits for requests that are
            // still being dispatched.
            _deactivated.WaitOne();
        }

        public void destroy()
        {
            deactivate();
            lock (_servants)
            {
                _servants.Clear();
            }
            _communicator.removeAdapter(this);
        }

        public Ice.ObjectPrx add(Ice.Object servant, Ice.Identity id)
        {
            lock (_servants)
            {
                // An identity with an empty name is not rejected here; Ice throws
                // IllegalIdentityException for it.
                if (_servants.ContainsKey(id))
                {
                    throw new Ice.AlreadyRegisteredException("servant", Ice.Util.identityToString(id));
                }
                _servants.Add((Ice.Identity)id.Clone(), servant);
            }
            return createProxy(id);
        }

        public Ice.ObjectPrx addWithUUID(Ice.Object servant)
        {
            return add(servant, new Ice.Identity(Ice.Util.generateUUID(), ""));
        }

        public Ice.Object remove(Ice.Identity id)
        {
            lock (_servants)
            {
                Ice.Object s;
                if (!_servants.TryGetValue(id, out s))
                {
                    throw new Ice.NotRegisteredException("servant", Ice.Util.identityToString(id));
                }
                _servants.Remove(id);
                return s;
            }
        }

        public Ice.Object find(Ice.Identity id)
        {
            lock (_servants)
            {
                Ice.Object s;
                return _servants.TryGetValue(id, out s) ? s : null;
            }
        }

        public Ice.ObjectPrx createProxy(Ice.Identity id)
        {
            Reference r = new Reference();
            r.communicator = _communicator;
            r.identity = (Ice.Identity)id.Clone();
            r.endpoints = Array.ConvertAll(_published, e => (EndpointI)e);
            Ice.ObjectPrxHelper p = new Ice.ObjectPrxHelper();
            p.setup__(r);
            return p;
        }

        public Ice.Endpoint[] getEndpoints()
        {
            return _endpoint == null ? new Ice.Endpoint[0] : new Ice.Endpoint[] { _endpoint };
        }

        public Ice.Endpoint[] getPublishedEndpoints()
        {
            return (Ice.Endpoint[])_published.Clone();
        }

        /// <summary>
        /// Publishes the configured host, or else every IPv4 address of the machine, the loopback 127.0.0.1 included
        /// so that loopback clients are handed proxies they can reach.
        /// </summary>
        public void refreshPublishedEndpoints()
        {
            // The adapter's PublishedEndpoints property is not read here; in Ice, setting it
            // replaces the published endpoints.
            if (_endpoint == null)
            {
                return;
            }
            int port = ((IPEndPoint)_listener.LocalEndpoint).Port;
            List<Ice.Endpoint> eps = new List<Ice.Endpoint>();
            if (_endpoint.host != "0.0.0.0" && _endpoint.host != "*")
            {
                eps.Add(new EndpointI(_endpoint.host, port, _endpoint.timeout));
            }
            else
            {
                List<string> hosts = new List<string>();
                try
                {
                    foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
                    {
                        foreach (UnicastIPAddressInformation u in ni.GetIPProperties().UnicastAddresses)
                        {
                            if (u.Address.AddressFamily == AddressFamily.InterNetwork && !hosts.Contains(u.Address.ToString()))
                            {
                                hosts.Add(u.Address.ToString());
                            }
                        }
                    }
                }
                catch (System.Exception)
                {
                }
                if (!hosts.Contains("127.0.0.1"))
                {
                    hosts.Add("127.0.0.1");
                }
                foreach (string h in hosts)
                {
                    eps.Add(new EndpointI(h, port, _endpoint.timeout));
                }
            }
            _published = eps.ToArray();
        }
    }
}

namespace Ice
{
    public class NoEndpointException : LocalException
    {
        public NoEndpointException(string proxy)
            : base(proxy)
        {
        }
    }
}
