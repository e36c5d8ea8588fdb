// Stand-in for the Ice 3.4 runtime: proxies (ObjectPrx / ObjectPrxHelperBase), their references and the
// delegates the generated *DelM_ and *DelD_ classes derive from.
using System;
using System.Collections.Generic;
using System.Text;

namespace Ice
{
    public interface Endpoint
    {
        EndpointInfo getInfo();

        string toString();
    }

    public abstract class EndpointInfo
    {
        public int timeout;
        public bool compress;

        public abstract short type();

        public abstract bool datagram();

        public abstract bool secure();
    }

    public abstract class IPEndpointInfo : EndpointInfo
    {
        public string host;
        public int port;
    }

    public class TCPEndpointInfo : IPEndpointInfo
    {
        public override short type()
        {
            return 1;
        }

        public override bool datagram()
        {
            return false;
        }

        public override bool secure()
        {
            return false;
        }
    }

    public interface ObjectPrx
    {
        Communicator ice_getCommunicator();
        string ice_toString();
        bool ice_isA(string id);
        bool ice_isA(string id, Dictionary<string, string> context);
        void ice_ping();
        void ice_ping(Dictionary<string, string> context);
        string[] ice_ids();
        string[] ice_ids(Dictionary<string, string> context);
        string ice_id();
        string ice_id(Dictionary<string, string> context);
        Identity ice_getIdentity();
        ObjectPrx ice_identity(Identity id);
        string ice_getFacet();
        ObjectPrx ice_facet(string facet);
        ObjectPrx ice_oneway();
        ObjectPrx ice_twoway();
        bool ice_isOneway();
        bool ice_isTwoway();
        ObjectPrx ice_timeout(int timeout);
        Endpoint[] ice_getEndpoints();
        ObjectPrx ice_endpoints(Endpoint[] endpoints);
        Connection ice_getConnection();
        Connection ice_getCachedConnection();
    }

    /// <summary>Base of every typed proxy: holds the reference and the delegate bound to a connection.</summary>
    public class ObjectPrxHelperBase : ObjectPrx
    {
        public static readonly Dictionary<string, string> emptyContext_ = new Dictionary<string, string>();

        private IceInternal.Reference _reference;
        private ObjectDel_ _delegate;

        internal IceInternal.Reference reference__()
        {
            return _reference;
        }

        internal void setup__(IceInternal.Reference r)
        {
            _reference = r;
        }

        public void copyFrom__(ObjectPrx from)
        {
            ObjectPrxHelperBase h = (ObjectPrxHelperBase)from;
            ObjectDelM_ delM;
            lock (h)
            {
                _reference = h._reference;
                delM = h._delegate as ObjectDelM_;
            }
            if (delM != null)
            {
                ObjectDelM_ d = createDelegateM__();
                d.copyFrom__(delM);
                _delegate = d;
            }
        }

        protected virtual ObjectDelM_ createDelegateM__()
        {
            return new ObjectDelM_();
        }

        protected virtual ObjectDelD_ createDelegateD__()
        {
            return new ObjectDelD_();
        }

        /// <summary>The delegate for remote calls; it connects on first use. Collocated calls also go over TCP.</summary>
        public ObjectDel_ getDelegate__(bool ami)
        {
            lock (this)
            {
                if (_delegate == null)
                {
                    ObjectDelM_ d = createDelegateM__();
                    d.setup(_reference);
                    _delegate = d;
                }
                return _delegate;
            }
        }

        /// <summary>Handles an exception raised before the request was sent: retries once on connection failures.</summary>
        public void handleException__(ObjectDel_ @delegate, LocalException ex, bool sleep, ref int cnt)
        {
            lock (this)
            {
                if (ReferenceEquals(_delegate, @delegate))
                {
                    _delegate = null;
                }
            }
            // The sleep flag is ignored. Only socket and close-connection failures on a proxy
            // without a fixed connection are retried here, once and with no pause; Ice itself
            // waits according to its retry intervals and retries more kinds of local failure.
            if ((ex is SocketException || ex is CloseConnectionException) && _reference.fixedConnection == null && ++cnt <= 1)
            {
                return;
            }
            throw ex;
        }

        /// <summary>Handles an exception raised once the request may have been sent: no retry.</summary>
        public void handleExceptionWrapper__(ObjectDel_ @delegate, IceInternal.LocalExceptionWrapper ex)
        {
            lock (this)
            {
                if (ReferenceEquals(_delegate, @delegate))
                {
                    _delegate = null;
                }
            }
            if (!ex.retry())
            {
                throw ex.get();
            }
        }

        public void checkTwowayOnly__(string name)
        {
            if (!ice_isTwoway())
            {
                throw new TwowayOnlyException(name);
            }
        }

        public void checkAsyncTwowayOnly__(string name)
        {
            if (!ice_isTwoway())
            {
                throw new ArgumentException("`" + name + "' can only be called with a twoway proxy");
            }
        }

        /// <summary>Ends an asynchronous call of an operation with no result.</summary>
        public void end__(AsyncResult r, string operation)
        {
            IceInternal.OutgoingAsyncBase outAsync = (IceInternal.OutgoingAsyncBase)r;
            IceInternal.OutgoingAsyncBase.check__(outAsync, this, operation);
            bool ok = outAsync.wait__();
            if (ice_isTwoway())
            {
                if (!ok)
                {
                    try
                    {
                        outAsync.throwUserException__();
                    }
                    catch (UserException ex)
                    {
                        throw new UnknownUserException(ex.ice_name(), ex);
                    }
                }
                outAsync.istr__.skipEmptyEncaps();
            }
        }

        #region ObjectPrx

        public Communicator ice_getCommunicator()
        {
            return _reference.communicator;
        }

        public string ice_toString()
        {
            return _reference.ToString();
        }

        public override string ToString()
        {
            return _reference.ToString();
        }

        public override bool Equals(object other)
        {
            ObjectPrxHelperBase p = other as ObjectPrxHelperBase;
            return p != null && _reference.Equals(p._reference);
        }

        public override int GetHashCode()
        {
            return _reference.GetHashCode();
        }

        public bool ice_isA(string id)
        {
            return ice_isA(id, null, false);
        }

        public bool ice_isA(string id, Dictionary<string, string> context)
        {
            return ice_isA(id, context, true);
        }

        private bool ice_isA(string id, Dictionary<string, string> context, bool explicitContext)
        {
            return invoke__("ice_isA", context, explicitContext, d => d.ice_isA(id, context));
        }

        public void ice_ping()
        {
            ice_ping(null);
        }

        public void ice_ping(Dictionary<string, string> context)
        {
            // This goes through invoke__, which calls checkTwowayOnly__, so a ping on a oneway
            // proxy throws TwowayOnlyException here; in Ice, ice_ping has no result and can be
            // sent oneway.
            invoke__("ice_ping", context, context != null, d =>
            {
                d.ice_ping(context);
                return true;
            });
        }

        public string[] ice_ids()
        {
            return ice_ids(null);
        }

        public string[] ice_ids(Dictionary<string, string> context)
        {
            return invoke__("ice_ids", context, context != null, d => d.ice_ids(context));
        }

        public string ice_id()
        {
            return ice_id(null);
        }

        public string ice_id(Dictionary<string, string> context)
        {
            return invoke__("ice_id", context, context != null, d => d.ice_id(context));
        }

        private TR invoke__<TR>(string op, Dictionary<string, string> context, bool explicitContext, Func<ObjectDel_, TR> call)
        {
            int cnt = 0;
            while (true)
            {
                ObjectDel_ del = null;
                try
                {
                    checkTwowayOnly__(op);
                    del = getDelegate__(false);
                    return call(del);
                }
                catch (IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(del, ex);
                }
                catch (LocalException ex)
                {
                    handleException__(del, ex, true, ref cnt);
                }
            }
        }

        public Identity ice_getIdentity()
        {
            return (Identity)_reference.identity.Clone();
        }

        public ObjectPrx ice_identity(Identity id)
        {
            // An identity with an empty name is accepted here; Ice throws IllegalIdentityException
            // for it. When such a reference is written and read back, Reference.read returns null.
            return newProxy(_reference.with(id, null, -1, null));
        }

        public string ice_getFacet()
        {
            return _reference.facet;
        }

        public ObjectPrx ice_facet(string facet)
        {
            return newProxy(_reference.with(null, facet ?? "", -1, null));
        }

        public ObjectPrx ice_oneway()
        {
            return newProxy(_reference.with(null, null, IceInternal.Reference.ModeOneway, null));
        }

        public ObjectPrx ice_twoway()
        {
            return newProxy(_reference.with(null, null, IceInternal.Reference.ModeTwoway, null));
        }

        public bool ice_isOneway()
        {
            return _reference.mode == IceInternal.Reference.ModeOneway;
        }

        public bool ice_isTwoway()
        {
            return _reference.mode == IceInternal.Reference.ModeTwoway;
        }

        public ObjectPrx ice_timeout(int timeout)
        {
            // Only the reference's timeout changes, and getConnection hands it to connect; each
            // endpoint keeps its own -t value. In Ice, ice_timeout sets the timeout on every
            // endpoint of the new proxy.
            IceInternal.Reference r = _reference.with(null, null, -1, null);
            r.timeout = timeout;
            return newProxy(r);
        }

        public Endpoint[] ice_getEndpoints()
        {
            return (Endpoint[])_reference.endpoints.Clone();
        }

        public ObjectPrx ice_endpoints(Endpoint[] endpoints)
        {
            IceInternal.EndpointI[] eps = Array.ConvertAll(endpoints, e => (IceInternal.EndpointI)e);
            return newProxy(_reference.with(null, null, -1, eps));
        }

        public Connection ice_getConnection()
        {
            int cnt = 0;
            while (true)
            {
                ObjectDel_ del = null;
                try
                {
                    del = getDelegate__(false);
                    return del.getConnection__();
                }
                catch (LocalException ex)
                {
                    handleException__(del, ex, true, ref cnt);
                }
            }
        }

        public Connection ice_getCachedConnection()
        {
            ObjectDel_ del;
            lock (this)
            {
                del = _delegate;
            }
            return del == null ? null : del.getConnection__();
        }

        private ObjectPrx newProxy(IceInternal.Reference r)
        {
            // The new proxy has the same runtime type as this one and starts without a delegate,
            // so its first call connects again. In Ice, ice_identity and ice_facet return a plain
            // ObjectPrxHelper, because a different identity or facet may name a different type.
            ObjectPrxHelperBase p = (ObjectPrxHelperBase)Activator.CreateInstance(GetType());
            p._reference = r;
            return p;
        }

        #endregion
    }

    public sealed class ObjectPrxHelper : ObjectPrxHelperBase
    {
        public static ObjectPrx checkedCast(ObjectPrx b)
        {
            return b;
        }

        public static ObjectPrx uncheckedCast(ObjectPrx b)
        {
            return b;
        }

        public static string ice_staticId()
        {
            return ObjectImpl.ice_staticId();
        }
    }

    public interface ObjectDel_
    {
        bool ice_isA(string id, Dictionary<string, string> context);
        void ice_ping(Dictionary<string, string> context);
        string[] ice_ids(Dictionary<string, string> context);
        string ice_id(Dictionary<string, string> context);
        Connection getConnection__();
    }

    /// <summary>Remote delegate: marshals a call into an Outgoing request on the proxy's connection.</summary>
    public class ObjectDelM_ : ObjectDel_
    {
        protected IceInternal.RequestHandler handler__;

        internal void setup(IceInternal.Reference r)
        {
            handler__ = new IceInternal.RequestHandler(r, r.getConnection());
        }

        internal void copyFrom__(ObjectDelM_ from)
        {
            handler__ = from.handler__;
        }

        public Connection getConnection__()
        {
            return handler__.connection;
        }

        private IceInternal.BasicStream call(string op, Dictionary<string, string> context, string arg)
        {
            IceInternal.Outgoing og = handler__.getOutgoing(op, OperationMode.Nonmutating, context);
            if (arg != null)
            {
                og.ostr().writeString(arg);
            }
            bool ok = og.invoke();
            try
            {
                if (!ok)
                {
                    try
                    {
                        og.throwUserException();
                    }
                    catch (UserException ex)
                    {
                        throw new UnknownUserException(ex.ice_name(), ex);
                    }
                }
                return og.istr();
            }
            catch (LocalException ex)
            {
                throw new IceInternal.LocalExceptionWrapper(ex, false);
            }
        }

        public bool ice_isA(string id, Dictionary<string, string> context)
        {
            IceInternal.BasicStream is__ = call("ice_isA", context, id);
            is__.startReadEncaps();
            bool r = is__.readBool();
            is__.endReadEncaps();
            return r;
        }

        public void ice_ping(Dictionary<string, string> context)
        {
            call("ice_ping", context, null).skipEmptyEncaps();
        }

        public string[] ice_ids(Dictionary<string, string> context)
        {
            IceInternal.BasicStream is__ = call("ice_ids", context, null);
            is__.startReadEncaps();
            string[] r = is__.readStringSeq();
            is__.endReadEncaps();
            return r;
        }

        public string ice_id(Dictionary<string, string> context)
        {
            IceInternal.BasicStream is__ = call("ice_id", context, null);
            is__.startReadEncaps();
            string r = is__.readString();
            is__.endReadEncaps();
            return r;
        }
    }

    /// <summary>Collocated delegate: calls the servant of the proxy's adapter directly.</summary>
    public class ObjectDelD_ : ObjectDel_
    {
        protected IceInternal.Reference reference__;
        protected ObjectAdapter adapter__;

        protected void initCurrent__(ref Current current, string op, OperationMode mode, Dictionary<string, string> context)
        {
            current.adapter = adapter__;
            current.id = reference__.identity;
            current.facet = reference__.facet;
            current.operation = op;
            current.mode = mode;
            current.ctx = context ?? new Dictionary<string, string>();
            current.requestId = -1;
        }

        private Object servant(string op, Dictionary<string, string> context)
        {
            Current current = new Current();
            initCurrent__(ref current, op, OperationMode.Nonmutating, context);
            return new IceInternal.Direct(current, null).servant();
        }

        public bool ice_isA(string id, Dictionary<string, string> context)
        {
            // The servant gets the overload without a Current, so an override of the Current
            // overload never runs and the context and facet built in servant() do not reach it;
            // Ice's collocated delegate passes the Current.
            return servant("ice_isA", context).ice_isA(id);
        }

        public void ice_ping(Dictionary<string, string> context)
        {
            servant("ice_ping", context).ice_ping();
        }

        public string[] ice_ids(Dictionary<string, string> context)
        {
            return servant("ice_ids", context).ice_ids();
        }

        public string ice_id(Dictionary<string, string> context)
        {
            return servant("ice_id", context).ice_id();
        }

        public Connection getConnection__()
        {
            throw new CollocationOptimizationException();
        }
    }

    public class CollocationOptimizationException : LocalException
    {
    }
}

namespace IceInternal
{
    /// <summary>A tcp endpoint: host, port and timeout.</summary>
    public sealed class EndpointI : Ice.Endpoint
    {
        internal readonly string host;
        internal readonly int port;
        internal readonly int timeout;

        internal EndpointI(string host, int port, int timeout)
        {
            this.host = host;
            this.port = port;
            this.timeout = timeout;
        }

        /// <summary>Parses "tcp -h host -p port [-t timeout]".</summary>
        internal static EndpointI parse(string str, string defaultHost)
        {
            string[] a = str.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            // Only "tcp" and "default" are known protocols in this stub, so udp or ssl endpoint
            // strings throw EndpointParseException, while Ice parses udp endpoints as well.
            if (a.Length == 0 || a[0] != "tcp" && a[0] != "default")
            {
                throw new Ice.EndpointParseException(str);
            }
            string host = defaultHost;
            int port = 0;
            int timeout = -1;
            for (int i = 1; i < a.Length; i++)
            {
                string v = i + 1 < a.Length ? a[i + 1] : null;
                switch (a[i])
                {
                    case "-h":
                        host = v;
                        i++;
                        break;
                    case "-p":
                        if (!int.TryParse(v, out port)) throw new Ice.EndpointParseException(str);
                        i++;
                        break;
                    case "-t":
                        if (!int.TryParse(v, out timeout)) throw new Ice.EndpointParseException(str);
                        i++;
                        break;
                    // -z is accepted but dropped: the endpoint keeps no compression flag and
                    // getInfo always reports compress as false, whereas Ice records it.
                    case "-z":
                        break;
                    default:
                        throw new Ice.EndpointParseException(str);
                }
            }
            if (host == null || port < 0 || port > 65535)
            {
                throw new Ice.EndpointParseException(str);
            }
            return new EndpointI(host, port, timeout);
        }

        public Ice.EndpointInfo getInfo()
        {
            Ice.TCPEndpointInfo i = new Ice.TCPEndpointInfo();
            i.host = host;
            i.port = port;
            i.timeout = timeout;
            return i;
        }

        public string toString()
        {
            return "tcp -h " + host + " -p " + port + (timeout > 0 ? " -t " + timeout : "");
        }

        public override string ToString()
        {
            return toString();
        }

        public override bool Equals(object o)
        {
            EndpointI e = o as EndpointI;
            return e != null && e.host == host && e.port == port && e.timeout == timeout;
        }

        public override int GetHashCode()
        {
            return host.GetHashCode() ^ port;
        }
    }

    /// <summary>What a proxy denotes: identity, facet, mode and either endpoints or a fixed connection.</summary>
    public sealed class Reference
    {
        internal const int ModeTwoway = 0;
        internal const int ModeOneway = 1;

        internal CommunicatorI communicator;
        internal Ice.Identity identity;
        internal string facet = "";
        internal int mode;
        internal int timeout = -1;
        internal EndpointI[] endpoints = new EndpointI[0];
        internal ConnectionI fixedConnection;

        internal Reference with(Ice.Identity id, string facet, int mode, EndpointI[] endpoints)
        {
            Reference r = (Reference)MemberwiseClone();
            if (id != null) r.identity = (Ice.Identity)id.Clone();
            if (facet != null) r.facet = facet;
            if (mode >= 0) r.mode = mode;
            if (endpoints != null) r.endpoints = endpoints;
            return r;
        }

        internal ConnectionI getConnection()
        {
            if (fixedConnection != null)
            {
                fixedConnection.checkOpen();
                return fixedConnection;
            }
            return communicator.connect(endpoints, timeout);
        }

        /// <summary>
        /// This layout (facet as one string, a mode byte, raw host, port and timeout per endpoint,
        /// no secure flag and no endpoint type or encapsulation) only round-trips with read below;
        /// it is not Ice's proxy encoding.
        /// </summary>
        internal void write(BasicStream os)
        {
            identity.write__(os);
            os.writeString(facet);
            os.writeByte((byte)mode);
            os.writeSize(endpoints.Length);
            foreach (EndpointI e in endpoints)
            {
                os.writeString(e.host);
                os.writeInt(e.port);
                os.writeInt(e.timeout);
            }
        }

        internal static Reference read(BasicStream istr, Ice.Communicator communicator)
        {
            Ice.Identity id = new Ice.Identity();
            id.read__(istr);
            if (id.name.Length == 0)
            {
                return null;
            }
            Reference r = new Reference();
            r.communicator = (CommunicatorI)communicator;
            r.identity = id;
            r.facet = istr.readString();
            r.mode = istr.readByte();
            r.endpoints = new EndpointI[istr.readSize()];
            for (int i = 0; i < r.endpoints.Length; i++)
            {
                r.endpoints[i] = new EndpointI(istr.readString(), istr.readInt(), istr.readInt());
            }
            return r;
        }

        public override string ToString()
        {
            StringBuilder s = new StringBuilder(Ice.Util.identityToString(identity));
            if (facet.Length > 0) s.Append(" -f ").Append(facet);
            s.Append(mode == ModeOneway ? " -o" : " -t");
            foreach (EndpointI e in endpoints)
            {
                s.Append(':').Append(e);
            }
            return s.ToString();
        }

        public override bool Equals(object o)
        {
            Reference r = o as Reference;
            return r != null && r.identity.Equals(identity) && r.facet == facet && r.mode == mode &&
                   r.timeout == timeout && ReferenceEquals(r.fixedConnection, fixedConnection) &&
                   ((System.Collections.IStructuralEquatable)r.endpoints).Equals(endpoints, EqualityComparer<EndpointI>.Default);
        }

        public override int GetHashCode()
        {
            return identity.GetHashCode() ^ facet.GetHashCode() ^ mode;
        }
    }

    public sealed class RequestHandler
    {
        internal readonly Reference reference;
        internal readonly ConnectionI connection;

        internal RequestHandler(Reference reference, ConnectionI connection)
        {
            this.reference = reference;
            this.connection = connection;
        }

        public Outgoing getOutgoing(string operation, Ice.OperationMode mode, Dictionary<string, string> context)
        {
            return new Outgoing(this, operation, mode, context);
        }

        /// <summary>
        /// Nothing is pooled: getOutgoing always allocates a new Outgoing and this method drops the
        /// one handed back, while Ice keeps finished Outgoing objects for reuse.
        /// </summary>
        public void reclaimOutgoing(Outgoing og)
        {
        }
    }

    /// <summary>Runs a collocated call on the servant the current request names.</summary>
    public sealed class Direct
    {
        public delegate Ice.DispatchStatus RunDelegate(Ice.Object target);

        private readonly Ice.Current _current;
        private readonly RunDelegate _run;
        private readonly Ice.Object _servant;

        public Direct(Ice.Current current, RunDelegate run)
        {
            _current = current;
            _run = run;
            // The lookup uses only the identity, so a missing facet never raises
            // FacetNotExistException and no servant locator is tried; Ice checks the facet and
            // asks the adapter's locators before throwing ObjectNotExistException.
            _servant = current.adapter == null ? null : current.adapter.find(current.id);
            if (_servant == null)
            {
                throw new Ice.ObjectNotExistException(current.id, current.facet, current.operation);
            }
        }

        public Ice.Object servant()
        {
            return _servant;
        }

        public Ice.DispatchStatus run(Ice.Object target)
        {
            return _run(target);
        }

        public void destroy()
        {
        }
    }
}
