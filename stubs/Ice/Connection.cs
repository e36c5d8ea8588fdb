// Stand-in for the Ice 3.4 runtime: TCP connections and the request/reply protocol. Our own wire format:
// every message is a frame [int length][byte kind] + body. A request carries request id (0 = oneway), identity,
// facet, operation, mode, context and the parameter encapsulation; a reply carries the request id, a status
// byte and the result encapsulation or the error. Either end of a connection may send requests (bidirectional).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Ice
{
    public class ConnectionInfo
    {
        public bool incoming;
        public string adapterName;
    }

    public class IPConnectionInfo : ConnectionInfo
    {
        public string localAddress;
        public int localPort;
        public string remoteAddress;
        public int remotePort;
    }

    public class TCPConnectionInfo : IPConnectionInfo
    {
    }

    public interface Connection
    {
        void close(bool force);
        ObjectPrx createProxy(Identity id);
        void setAdapter(ObjectAdapter adapter);
        ObjectAdapter getAdapter();
        Endpoint getEndpoint();
        string type();
        int timeout();
        ConnectionInfo getInfo();
    }
}

namespace IceInternal
{
    internal interface IReplyWaiter
    {
        void replied(BasicStream istr);

        void failed(Ice.LocalException ex);
    }

    internal static class Protocol
    {
        public const byte Request = 0;
        public const byte Reply = 1;
        public const byte Close = 2;
        public const int HeaderSize = 5;

        public const byte ReplyOK = 0;
        public const byte ReplyUserException = 1;
        public const byte ReplyObjectNotExist = 2;
        public const byte ReplyFacetNotExist = 3;
        public const byte ReplyOperationNotExist = 4;
        public const byte ReplyUnknownLocalException = 5;
        public const byte ReplyUnknownUserException = 6;
        public const byte ReplyUnknownException = 7;

        public static BasicStream startRequest(Ice.Communicator communicator, Reference r, string op, Ice.OperationMode mode,
                                               Dictionary<string, string> context)
        {
            BasicStream os = new BasicStream(communicator);
            os.writeInt(0);
            os.writeByte(Request);
            os.writeInt(0);
            r.identity.write__(os);
            os.writeString(r.facet);
            os.writeString(op);
            os.writeByte((byte)mode);
            os.writeSize(context == null ? 0 : context.Count);
            if (context != null)
            {
                foreach (KeyValuePair<string, string> e in context)
                {
                    os.writeString(e.Key);
                    os.writeString(e.Value);
                }
            }
            os.startWriteEncaps();
            return os;
        }

        /// <summary>Reads the reply status; true for a result, false for a user exception, else throws.</summary>
        public static bool readReply(BasicStream istr)
        {
            byte status = istr.readByte();
            switch (status)
            {
                case ReplyOK:
                    return true;
                case ReplyUserException:
                    return false;
                case ReplyObjectNotExist:
                case ReplyFacetNotExist:
                case ReplyOperationNotExist:
                {
                    Ice.Identity id = new Ice.Identity();
                    id.read__(istr);
                    string facet = istr.readString();
                    string op = istr.readString();
                    if (status == ReplyObjectNotExist) throw new Ice.ObjectNotExistException(id, facet, op);
                    if (status == ReplyFacetNotExist) throw new Ice.FacetNotExistException(id, facet, op);
                    throw new Ice.OperationNotExistException(id, facet, op);
                }
                case ReplyUnknownLocalException:
                    throw new Ice.UnknownLocalException(istr.readString());
                case ReplyUnknownUserException:
                    throw new Ice.UnknownUserException(istr.readString());
                case ReplyUnknownException:
                    throw new Ice.UnknownException(istr.readString());
                default:
                    throw new Ice.ProtocolException("unknown reply status " + status);
            }
        }
    }

    /// <summary>One TCP connection; a reader thread takes replies to the waiting calls and dispatches requests.</summary>
    public sealed class ConnectionI : Ice.Connection
    {
        private readonly CommunicatorI _communicator;
        private readonly Socket _socket;
        private readonly NetworkStream _stream;
        private readonly bool _incoming;
        private readonly EndpointI _endpoint;
        private readonly object _sendLock = new object();
        private readonly Dictionary<int, IReplyWaiter> _pending = new Dictionary<int, IReplyWaiter>();
        private Ice.ObjectAdapter _adapter;
        private int _nextRequestId = 1;
        private int _dispatching;
        private Ice.LocalException _closed;
        private bool _closing;

        internal ConnectionI(CommunicatorI communicator, Socket socket, bool incoming, EndpointI endpoint, Ice.ObjectAdapter adapter)
        {
            _communicator = communicator;
            _socket = socket;
            _socket.NoDelay = true;
            _stream = new NetworkStream(socket, true);
            _incoming = incoming;
            _endpoint = endpoint;
            _adapter = adapter;
            if (communicator.timeout > 0)
            {
                _socket.SendTimeout = communicator.timeout;
            }
            Thread t = new Thread(readLoop);
            t.IsBackground = true;
            t.Name = "Ice.Connection " + socket.RemoteEndPoint;
            t.Start();
        }

        internal bool isClosed
        {
            get
            {
                lock (_pending)
                {
                    return _closed != null || _closing;
                }
            }
        }

        internal void checkOpen()
        {
            lock (_pending)
            {
                if (_closed != null)
                {
                    throw _closed is Ice.CloseConnectionException ? new Ice.CloseConnectionException() : _closed;
                }
            }
        }

        /// <summary>Sends a request or reply frame; a waiter gets a request id and the reply. Throws unsent.</summary>
        internal void send(BasicStream os, IReplyWaiter waiter, bool isRequest)
        {
            lock (_sendLock)
            {
                int id = 0;
                lock (_pending)
                {
                    if (_closed != null || isRequest && _closing)
                    {
                        throw _closed == null || _closed is Ice.CloseConnectionException ? new Ice.CloseConnectionException() : _closed;
                    }
                    if (waiter != null)
                    {
                        id = _nextRequestId++;
                        _pending[id] = waiter;
                    }
                }
                if (isRequest)
                {
                    os.rewriteInt(id, Protocol.HeaderSize);
                }
                os.rewriteInt(os.size, 0);
                try
                {
                    _stream.Write(os.buffer, 0, os.size);
                }
                catch (System.Exception ex)
                {
                    Ice.LocalException le = ex is IOException && ex.InnerException is System.Net.Sockets.SocketException &&
                        ((System.Net.Sockets.SocketException)ex.InnerException).SocketErrorCode == SocketError.TimedOut
                        ? new Ice.TimeoutException("send timed out")
                        : new Ice.ConnectionLostException("send failed", ex);
                    finish(le);
                    throw new LocalExceptionWrapper(le, false);
                }
            }
        }

        internal void forget(IReplyWaiter waiter)
        {
            lock (_pending)
            {
                foreach (KeyValuePair<int, IReplyWaiter> e in _pending)
                {
                    if (ReferenceEquals(e.Value, waiter))
                    {
                        _pending.Remove(e.Key);
                        break;
                    }
                }
            }
        }

        private void readFully(byte[] b, int off, int n)
        {
            while (n > 0)
            {
                int r = _stream.Read(b, off, n);
                if (r <= 0)
                {
                    throw new Ice.ConnectionLostException("connection closed by the peer");
                }
                off += r;
                n -= r;
            }
        }

        private void readLoop()
        {
            try
            {
                byte[] head = new byte[4];
                while (true)
                {
                    readFully(head, 0, 4);
                    int size = BitConverter.ToInt32(head, 0);
                    if (size < Protocol.HeaderSize || size > _communicator.messageSizeMax)
                    {
                        throw new Ice.MemoryLimitException("frame size " + size);
                    }
                    byte[] b = new byte[size];
                    Buffer.BlockCopy(head, 0, b, 0, 4);
                    readFully(b, 4, size - 4);
                    BasicStream istr = new BasicStream(_communicator, b, size);
                    istr.pos = 4;
                    byte kind = istr.readByte();
                    if (kind == Protocol.Close)
                    {
                        throw new Ice.CloseConnectionException();
                    }
                    if (kind == Protocol.Reply)
                    {
                        int id = istr.readInt();
                        IReplyWaiter w;
                        lock (_pending)
                        {
                            if (_pending.TryGetValue(id, out w))
                            {
                                _pending.Remove(id);
                                Monitor.PulseAll(_pending);
                            }
                        }
                        if (w != null)
                        {
                            w.replied(istr);
                        }
                    }
                    else
                    {
                        lock (_pending)
                        {
                            _dispatching++;
                        }
                        // Each request runs on a .NET thread-pool thread, so requests on one
                        // connection can be dispatched at the same time; Ice dispatches through
                        // its own server thread pool, whose default size of one runs them one
                        // after another.
                        ThreadPool.QueueUserWorkItem(_ => dispatch(istr));
                    }
                }
            }
            catch (Ice.LocalException ex)
            {
                finish(ex);
            }
            catch (System.Exception ex)
            {
                finish(new Ice.ConnectionLostException(ex.Message, ex));
            }
        }

        private void dispatch(BasicStream istr)
        {
            Ice.Current current = new Ice.Current();
            current.con = this;
            current.adapter = _adapter;
            current.requestId = istr.readInt();
            current.id.read__(istr);
            current.facet = istr.readString();
            current.operation = istr.readString();
            current.mode = (Ice.OperationMode)istr.readByte();
            for (int n = istr.readSize(); n > 0; n--)
            {
                string k = istr.readString();
                current.ctx[k] = istr.readString();
            }
            Incoming inc = new Incoming(_communicator, istr, current);
            BasicStream reply = inc.reply();
            try
            {
                ObjectAdapterI adapter = _adapter as ObjectAdapterI;
                Ice.Object servant = adapter == null ? null : adapter.findForDispatch(current.id);
                if (servant == null)
                {
                    throw new Ice.ObjectNotExistException(current.id, current.facet, current.operation);
                }
                // Any facet fails here, because servants are kept by identity alone; Ice looks the
                // facet up among those added for that identity.
                if (current.facet.Length > 0)
                {
                    throw new Ice.FacetNotExistException(current.id, current.facet, current.operation);
                }
                servant.dispatch__(inc, current);
                reply.endWriteEncaps();
            }
            catch (System.Exception ex)
            {
                reply = inc.replyException(ex);
            }
            try
            {
                if (current.requestId != 0)
                {
                    send(reply, null, false);
                }
            }
            catch (System.Exception)
            {
                // The connection is gone; the caller sees it lost.
            }
            finally
            {
                lock (_pending)
                {
                    _dispatching--;
                    Monitor.PulseAll(_pending);
                }
            }
        }

        /// <summary>Marks the connection closed, fails the waiting calls and closes the socket.</summary>
        internal void finish(Ice.LocalException ex)
        {
            List<IReplyWaiter> waiters;
            lock (_pending)
            {
                if (_closed != null)
                {
                    return;
                }
                _closed = ex;
                waiters = new List<IReplyWaiter>(_pending.Values);
                _pending.Clear();
                Monitor.PulseAll(_pending);
            }
            try
            {
                _socket.Close();
            }
            catch (System.Exception)
            {
            }
            _communicator.removeConnection(this);
            foreach (IReplyWaiter w in waiters)
            {
                w.failed(ex);
            }
        }

        #region Ice.Connection

        /// <summary>
        /// Closes the connection. A graceful close takes no new requests and closes in the background once the calls
        /// in progress (also the one that may be closing it from its dispatch) are done.
        /// </summary>
        public void close(bool force)
        {
            if (force)
            {
                finish(new Ice.CloseConnectionException());
                return;
            }
            lock (_pending)
            {
                if (_closing || _closed != null)
                {
                    return;
                }
                _closing = true;
            }
            _communicator.removeConnection(this);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                lock (_pending)
                {
                    while (_closed == null && (_pending.Count > 0 || _dispatching > 0))
                    {
                        Monitor.Wait(_pending);
                    }
                }
                try
                {
                    BasicStream os = new BasicStream(_communicator);
                    os.writeInt(0);
                    os.writeByte(Protocol.Close);
                    send(os, null, false);
                }
                catch (System.Exception)
                {
                }
                finish(new Ice.CloseConnectionException());
            });
        }

        public Ice.ObjectPrx createProxy(Ice.Identity id)
        {
            Reference r = new Reference();
            r.communicator = _communicator;
            r.identity = (Ice.Identity)id.Clone();
            r.fixedConnection = this;
            Ice.ObjectPrxHelper p = new Ice.ObjectPrxHelper();
            p.setup__(r);
            return p;
        }

        public void setAdapter(Ice.ObjectAdapter adapter)
        {
            _adapter = adapter;
        }

        public Ice.ObjectAdapter getAdapter()
        {
            return _adapter;
        }

        public Ice.Endpoint getEndpoint()
        {
            return _endpoint;
        }

        public string type()
        {
            return "tcp";
        }

        public int timeout()
        {
            // Gives Ice.Override.Timeout, or -1 when it is unset; Ice gives the timeout of the
            // connection's endpoint.
            return _communicator.timeout;
        }

        public Ice.ConnectionInfo getInfo()
        {
            Ice.TCPConnectionInfo i = new Ice.TCPConnectionInfo();
            i.incoming = _incoming;
            i.adapterName = _adapter == null ? "" : _adapter.getName();
            IPEndPoint l = (IPEndPoint)_socket.LocalEndPoint;
            IPEndPoint r = (IPEndPoint)_socket.RemoteEndPoint;
            i.localAddress = l.Address.ToString();
            i.localPort = l.Port;
            i.remoteAddress = r.Address.ToString();
            i.remotePort = r.Port;
            return i;
        }

        #endregion

        public override string ToString()
        {
            try
            {
                return "local address = " + _socket.LocalEndPoint + "\nremote address = " + _socket.RemoteEndPoint;
            }
            catch (ObjectDisposedException)
            {
                return "closed connection";
            }
        }
    }

    /// <summary>A synchronous call: the request stream, then the reply the connection hands back.</summary>
    public sealed class Outgoing : IReplyWaiter
    {
        private readonly RequestHandler _handler;
        private readonly BasicStream _os;
        private BasicStream _is;
        private Ice.LocalException _ex;
        private bool _done;

        internal Outgoing(RequestHandler handler, string operation, Ice.OperationMode mode, Dictionary<string, string> context)
        {
            _handler = handler;
            _os = Protocol.startRequest(handler.reference.communicator, handler.reference, operation, mode, context);
        }

        public BasicStream ostr()
        {
            return _os;
        }

        public BasicStream istr()
        {
            return _is;
        }

        /// <summary>Sends the request and, for a twoway proxy, waits for the reply. False means a user exception.</summary>
        public bool invoke()
        {
            while (_os.inWriteEncaps)
            {
                _os.endWriteEncaps();
            }
            ConnectionI con = _handler.connection;
            bool twoway = _handler.reference.mode == Reference.ModeTwoway;
            con.send(_os, twoway ? this : null, true);
            if (!twoway)
            {
                _is = new BasicStream(_handler.reference.communicator);
                return true;
            }
            int timeout = _handler.reference.timeout > 0 ? _handler.reference.timeout : _handler.reference.communicator.timeout;
            lock (this)
            {
                DateTime end = DateTime.UtcNow.AddMilliseconds(timeout);
                while (!_done)
                {
                    if (timeout <= 0)
                    {
                        Monitor.Wait(this);
                    }
                    else
                    {
                        int left = (int)(end - DateTime.UtcNow).TotalMilliseconds;
                        if (left <= 0 || !Monitor.Wait(this, left))
                        {
                            break;
                        }
                    }
                }
            }
            if (!_done)
            {
                con.forget(this);
                Ice.TimeoutException te = new Ice.TimeoutException("no reply within " + timeout + " ms");
                con.finish(te);
                throw new LocalExceptionWrapper(te, false);
            }
            if (_ex != null)
            {
                throw new LocalExceptionWrapper(_ex, false);
            }
            return Protocol.readReply(_is);
        }

        void IReplyWaiter.replied(BasicStream istr)
        {
            lock (this)
            {
                _is = istr;
                _done = true;
                Monitor.PulseAll(this);
            }
        }

        void IReplyWaiter.failed(Ice.LocalException ex)
        {
            lock (this)
            {
                _ex = ex;
                _done = true;
                Monitor.PulseAll(this);
            }
        }

        public void abort(Ice.LocalException ex)
        {
            throw ex;
        }

        public void throwUserException()
        {
            _is.startReadEncaps();
            _is.throwException();
        }
    }

    /// <summary>An incoming request: its parameter stream and the reply stream the dispatch writes into.</summary>
    public sealed class Incoming
    {
        private readonly Ice.Communicator _communicator;
        private readonly BasicStream _is;
        private readonly Ice.Current _current;
        private readonly BasicStream _os;

        internal Incoming(Ice.Communicator communicator, BasicStream istr, Ice.Current current)
        {
            _communicator = communicator;
            _is = istr;
            _current = current;
            _os = header(Protocol.ReplyOK);
            _os.startWriteEncaps();
        }

        private BasicStream header(byte status)
        {
            BasicStream os = new BasicStream(_communicator);
            os.writeInt(0);
            os.writeByte(Protocol.Reply);
            os.writeInt(_current.requestId);
            os.writeByte(status);
            return os;
        }

        public BasicStream istr()
        {
            return _is;
        }

        public BasicStream ostr()
        {
            return _os;
        }

        internal BasicStream reply()
        {
            return _os;
        }

        internal BasicStream replyException(System.Exception ex)
        {
            BasicStream os;
            if (ex is Ice.RequestFailedException)
            {
                Ice.RequestFailedException rfe = (Ice.RequestFailedException)ex;
                os = header(ex is Ice.ObjectNotExistException ? Protocol.ReplyObjectNotExist
                          : ex is Ice.FacetNotExistException ? Protocol.ReplyFacetNotExist : Protocol.ReplyOperationNotExist);
                (rfe.id ?? _current.id).write__(os);
                os.writeString(rfe.facet ?? _current.facet);
                os.writeString(rfe.operation ?? _current.operation);
                return os;
            }
            if (ex is Ice.UserException)
            {
                os = header(Protocol.ReplyUserException);
                os.startWriteEncaps();
                os.writeUserException((Ice.UserException)ex);
                os.endWriteEncaps();
                return os;
            }
            _communicator.getLogger().warning("dispatch exception: " + _current.operation + "\n" + ex);
            os = header(ex is Ice.UnknownUserException ? Protocol.ReplyUnknownUserException
                      : ex is Ice.LocalException ? Protocol.ReplyUnknownLocalException : Protocol.ReplyUnknownException);
            os.writeString(ex is Ice.UnknownException ? ((Ice.UnknownException)ex).unknown : ex.ToString());
            return os;
        }
    }
}
