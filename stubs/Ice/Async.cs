// Stand-in for the Ice 3.4 runtime: asynchronous invocations (begin_/end_ of the generated proxies).
using System;
using System.Collections.Generic;
using System.Threading;

namespace Ice
{
    public delegate void AsyncCallback(AsyncResult r);

    public delegate void ExceptionCallback(Exception ex);

    public interface AsyncResult
    {
        Communicator getCommunicator();
        Connection getConnection();
        ObjectPrx getProxy();
        string getOperation();
        bool isSent();
        void waitForSent();
        void waitForCompleted();
        bool sentSynchronously();
    }

    public interface AsyncResult<T> : AsyncResult
    {
        AsyncResult<T> whenCompleted(T cb, ExceptionCallback excb);
        AsyncResult<T> whenCompleted(ExceptionCallback excb);
    }
}

namespace IceInternal
{
    public delegate void ProxyTwowayCallback<T>(Ice.AsyncResult result, T cb, Ice.ExceptionCallback excb);

    public delegate void ProxyOnewayCallback<T>(T cb);

    /// <summary>State of an asynchronous call: sent, completed, the reply or the exception, and the callbacks.</summary>
    public abstract class OutgoingAsyncBase : Ice.AsyncResult
    {
        protected readonly Ice.ObjectPrxHelperBase proxy_;
        protected readonly string operation_;
        private readonly ManualResetEvent _doneEvent = new ManualResetEvent(false);
        private readonly List<Action> _callbacks = new List<Action>();
        private bool _sent;
        private bool _done;
        private bool _ok;
        private Ice.LocalException _ex;
        protected ConnectionI connection_;

        public BasicStream ostr__;
        public BasicStream istr__;

        /// <summary>
        /// The cookie is dropped here. Ice hands the cookie of a begin_ call back through the
        /// result's AsyncState, but this stub keeps it nowhere.
        /// </summary>
        protected OutgoingAsyncBase(Ice.ObjectPrx proxy, string operation, object cookie)
        {
            proxy_ = (Ice.ObjectPrxHelperBase)proxy;
            operation_ = operation;
        }

        public static void check__(OutgoingAsyncBase r, Ice.ObjectPrx prx, string operation)
        {
            if (r == null || !ReferenceEquals(r.proxy_, prx) || r.operation_ != operation)
            {
                throw new ArgumentException("AsyncResult does not belong to operation " + operation);
            }
        }

        /// <summary>Waits for completion; true for a result, false for a user exception, else throws.</summary>
        public bool wait__()
        {
            _doneEvent.WaitOne();
            if (_ex != null)
            {
                throw _ex;
            }
            return _ok;
        }

        public void throwUserException__()
        {
            istr__.startReadEncaps();
            istr__.throwException();
        }

        public void whenCompletedWithAsyncCallback(Ice.AsyncCallback cb)
        {
            addCallback(() => cb(this));
        }

        protected void addCallback(Action a)
        {
            lock (this)
            {
                if (!_done)
                {
                    _callbacks.Add(a);
                    return;
                }
            }
            ThreadPool.QueueUserWorkItem(_ => a());
        }

        protected void complete(BasicStream istr, Ice.LocalException ex)
        {
            List<Action> callbacks;
            lock (this)
            {
                if (_done)
                {
                    return;
                }
                try
                {
                    _ok = istr == null || Protocol.readReply(istr);
                }
                catch (Ice.LocalException e)
                {
                    ex = e;
                }
                istr__ = istr;
                _ex = ex;
                // _sent turns true only here, at completion. So in this stub isSent stays false,
                // and waitForSent blocks, until the reply or a failure arrives. In Ice both report
                // the request as sent once it has been written to the connection, before any
                // reply.
                _sent = true;
                _done = true;
                callbacks = new List<Action>(_callbacks);
                _callbacks.Clear();
                Monitor.PulseAll(this);
            }
            _doneEvent.Set();
            foreach (Action a in callbacks)
            {
                ThreadPool.QueueUserWorkItem(_ => a());
            }
        }

        protected Ice.LocalException exception
        {
            get { return _ex; }
        }

        public void exceptionAsync__(Ice.LocalException ex)
        {
            complete(null, ex);
        }

        #region Ice.AsyncResult

        public Ice.Communicator getCommunicator()
        {
            return proxy_.ice_getCommunicator();
        }

        public Ice.Connection getConnection()
        {
            return connection_;
        }

        public Ice.ObjectPrx getProxy()
        {
            return proxy_;
        }

        public string getOperation()
        {
            return operation_;
        }

        public bool isSent()
        {
            lock (this)
            {
                return _sent;
            }
        }

        public void waitForSent()
        {
            lock (this)
            {
                while (!_sent)
                {
                    Monitor.Wait(this);
                }
            }
        }

        public void waitForCompleted()
        {
            _doneEvent.WaitOne();
        }

        public bool sentSynchronously()
        {
            // This is a fixed true. In Ice it is true only when the request was written from the
            // calling thread without being queued.
            return true;
        }

        public bool IsCompleted
        {
            get
            {
                lock (this)
                {
                    return _done;
                }
            }
        }

        #endregion
    }

    public class OutgoingAsync : OutgoingAsyncBase, IReplyWaiter
    {
        private Timer _timer;

        public OutgoingAsync(Ice.ObjectPrx proxy, string operation, object cookie)
            : base(proxy, operation, cookie)
        {
        }

        public void prepare__(string operation, Ice.OperationMode mode, Dictionary<string, string> context, bool explicitContext)
        {
            Reference r = proxy_.reference__();
            ostr__ = Protocol.startRequest(r.communicator, r, operation, mode, context);
        }

        /// <summary>Sends the request; a oneway call completes once written, a twoway call on its reply.</summary>
        public bool send__(bool synchronous)
        {
            Ice.ObjectDelM_ del = (Ice.ObjectDelM_)proxy_.getDelegate__(true);
            connection_ = (ConnectionI)del.getConnection__();
            while (ostr__.inWriteEncaps)
            {
                ostr__.endWriteEncaps();
            }
            bool twoway = proxy_.ice_isTwoway();
            try
            {
                connection_.send(ostr__, twoway ? this : null, true);
            }
            catch (LocalExceptionWrapper ex)
            {
                throw ex.get();
            }
            if (!twoway)
            {
                complete(null, null);
                return true;
            }
            Reference r = proxy_.reference__();
            int timeout = r.timeout > 0 ? r.timeout : r.communicator.timeout;
            if (timeout > 0)
            {
                ConnectionI con = connection_;
                _timer = new Timer(_ =>
                {
                    if (!IsCompleted)
                    {
                        con.forget(this);
                        Ice.TimeoutException te = new Ice.TimeoutException("no reply within " + timeout + " ms");
                        con.finish(te);
                        complete(null, te);
                    }
                }, null, timeout, Timeout.Infinite);
            }
            return true;
        }

        void IReplyWaiter.replied(BasicStream istr)
        {
            complete(istr, null);
        }

        void IReplyWaiter.failed(Ice.LocalException ex)
        {
            complete(null, ex);
        }
    }

    public class TwowayOutgoingAsync<T> : OutgoingAsync, Ice.AsyncResult<T>
    {
        private readonly ProxyTwowayCallback<T> _completed;

        public TwowayOutgoingAsync(Ice.ObjectPrx proxy, string operation, ProxyTwowayCallback<T> completed, object cookie)
            : base(proxy, operation, cookie)
        {
            _completed = completed;
        }

        public Ice.AsyncResult<T> whenCompleted(T cb, Ice.ExceptionCallback excb)
        {
            addCallback(() => _completed(this, cb, excb));
            return this;
        }

        public Ice.AsyncResult<T> whenCompleted(Ice.ExceptionCallback excb)
        {
            return whenCompleted(default(T), excb);
        }
    }

    public class OnewayOutgoingAsync<T> : OutgoingAsync, Ice.AsyncResult<T>
    {
        private readonly ProxyOnewayCallback<T> _completed;

        public OnewayOutgoingAsync(Ice.ObjectPrx proxy, string operation, ProxyOnewayCallback<T> completed, object cookie)
            : base(proxy, operation, cookie)
        {
            _completed = completed;
        }

        public Ice.AsyncResult<T> whenCompleted(T cb, Ice.ExceptionCallback excb)
        {
            addCallback(() =>
            {
                try
                {
                    proxy_.end__(this, operation_);
                }
                catch (Ice.Exception ex)
                {
                    if (excb != null)
                    {
                        excb(ex);
                    }
                    return;
                }
                _completed(cb);
            });
            return this;
        }

        public Ice.AsyncResult<T> whenCompleted(Ice.ExceptionCallback excb)
        {
            return whenCompleted(default(T), excb);
        }
    }
}
