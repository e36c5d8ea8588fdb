/*
 * Client-side proxy for a remote session service reached through the Ice runtime, offering five
 * operations (CloseSession, CreateSession, Ping, SetSubscriptionConfiguration, SubscribeToEvents)
 * both as blocking calls and as begin_/end_ asynchronous pairs. Blocking calls get a delegate from
 * the base proxy, cast it to SessionServantDel_ and invoke it inside a loop that ends only by
 * returning or by an exception thrown from the base class's handlers. Asynchronous calls write
 * arguments into an outgoing stream and send it; the matching end_ method later waits for and
 * reads the reply, and the private *_completed__ methods call end_ to feed typed callbacks. Static
 * cast, read and write helpers turn generic Ice proxies into this type, and ids__ supplies the
 * type id that checked casts ask the remote object to confirm.
 */
using System.Collections.Generic;

namespace Braroren.Open.Common.CommunicationLayer.Contracts
{

    /// <summary>
    /// Sealed proxy class that gets connection handling, delegates and retry logic from
    /// Ice.ObjectPrxHelperBase and adds the typed operations of SessionServantPrx;
    /// ComVisible(false) keeps it out of COM type exposure.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class SessionServantPrxHelper : Ice.ObjectPrxHelperBase, SessionServantPrx
    {
        /// <summary>
        /// Operation names that go on the wire through prepare__ and are also the names checked by
        /// end__, check__ and the twoway-only guards, so each must match the server's operation
        /// name exactly.
        /// </summary>
        private const string __CloseSession_name = "CloseSession";
        private const string __CreateSession_name = "CreateSession";
        private const string __Ping_name = "Ping";
        private const string __SetSubscriptionConfiguration_name = "SetSubscriptionConfiguration";
        private const string __SubscribeToEvents_name = "SubscribeToEvents";

        /// <summary>
        /// Blocking CloseSession with no context: passes null and false so the no-context path
        /// stays distinct from a caller that explicitly passes a context.
        /// </summary>
        public void CloseSession()
        {
            CloseSession(null, false);
        }

        /// <summary>
        /// Blocking CloseSession with a caller-supplied context; true marks it as explicit even if
        /// the dictionary is null.
        /// </summary>
        public void CloseSession(Dictionary<string, string> context__)
        {
            CloseSession(context__, true);
        }

        /// <summary>
        /// Unlike the other blocking operations, this one calls no twoway-only check, matching the
        /// asynchronous form that sends CloseSession as a oneway request and expects no reply.
        /// </summary>
        private void CloseSession(Dictionary<string, string> context__, bool explicitContext__)
        {
            // An explicit null context is swapped for the shared empty context, so it is never
            // confused with the no-context overloads, which pass null with false.
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            // Retry counter handed by reference to handleException__, so the base class sees the
            // running attempt count across loop iterations.
            int cnt__ = 0;
            while(true)
            {
                // Reset to null on each pass so the exception handlers receive the delegate used
                // in this attempt, or null if getDelegate__ itself failed.
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    delBase__ = base.getDelegate__(false);
                    global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_ del__ = (global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_)delBase__;
                    // Success exits the loop at once; every other way out is an exception the
                    // handlers below choose to rethrow.
                    del__.CloseSession(context__);
                    return;
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// Blocking CreateSession without a context; it sends the request and waits for a
        /// SessionResult.
        /// </summary>
        public SessionResult CreateSession(SessionRequest request)
        {
            return CreateSession(request, null, false);
        }

        public SessionResult CreateSession(SessionRequest request, Dictionary<string, string> context__)
        {
            return CreateSession(request, context__, true);
        }

        /// <summary>
        /// Same context handling and retry loop as CloseSession, plus a twoway-only check because
        /// this operation returns a value.
        /// </summary>
        private SessionResult CreateSession(SessionRequest request, Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    // Runs inside the try on every attempt, so a failure here goes to the same
                    // local-exception handling as a delivery failure.
                    checkTwowayOnly__(__CreateSession_name);
                    delBase__ = base.getDelegate__(false);
                    global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_ del__ = (global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_)delBase__;
                    return del__.CreateSession(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// Blocking Ping without a context; it returns a SessionResult, so like CreateSession it
        /// needs a twoway proxy.
        /// </summary>
        public SessionResult Ping()
        {
            return Ping(null, false);
        }

        public SessionResult Ping(Dictionary<string, string> context__)
        {
            return Ping(context__, true);
        }

        /// <summary>
        /// Same retry loop as CreateSession, but sends no arguments.
        /// </summary>
        private SessionResult Ping(Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__Ping_name);
                    delBase__ = base.getDelegate__(false);
                    global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_ del__ = (global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_)delBase__;
                    return del__.Ping(context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// Blocking SetSubscriptionConfiguration without a context; the request object goes
        /// unchanged to the delegate.
        /// </summary>
        public Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request)
        {
            return SetSubscriptionConfiguration(request, null, false);
        }

        public Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, Dictionary<string, string> context__)
        {
            return SetSubscriptionConfiguration(request, context__, true);
        }

        /// <summary>
        /// Same retry loop pattern; the reply is a Result and not a SessionResult.
        /// </summary>
        private Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__SetSubscriptionConfiguration_name);
                    delBase__ = base.getDelegate__(false);
                    global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_ del__ = (global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_)delBase__;
                    return del__.SetSubscriptionConfiguration(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// Blocking SubscribeToEvents without a context; it returns a Result.
        /// </summary>
        public Result SubscribeToEvents(SubscribeToEventsRequest request)
        {
            return SubscribeToEvents(request, null, false);
        }

        public Result SubscribeToEvents(SubscribeToEventsRequest request, Dictionary<string, string> context__)
        {
            return SubscribeToEvents(request, context__, true);
        }

        /// <summary>
        /// Same retry loop pattern; how the request is written to the wire is left to the delegate
        /// here, while the asynchronous form below writes it as an object.
        /// </summary>
        private Result SubscribeToEvents(SubscribeToEventsRequest request, Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__SubscribeToEvents_name);
                    delBase__ = base.getDelegate__(false);
                    global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_ del__ = (global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_)delBase__;
                    return del__.SubscribeToEvents(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// The begin_CloseSession overloads come in two kinds: those without an AsyncCallback
        /// return the typed AsyncResult so a Callback_SessionServant_CloseSession can be attached
        /// later, and those with one return the plain AsyncResult and carry a cookie.
        /// </summary>
        public Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession> begin_CloseSession()
        {
            return begin_CloseSession(null, false, null, null);
        }

        public Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession> begin_CloseSession(Dictionary<string, string> ctx__)
        {
            return begin_CloseSession(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_CloseSession(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_CloseSession(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_CloseSession(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_CloseSession(ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// end__ checks that r__ came from this proxy and names CloseSession, then waits; there is
        /// no reply body to read, so nothing is returned.
        /// </summary>
        public void end_CloseSession(Ice.AsyncResult r__)
        {
            end__(r__, __CloseSession_name);
        }

        /// <summary>
        /// Uses OnewayOutgoingAsync, so no reply is read, and it skips the twoway-only check that
        /// the other begin_ methods make.
        /// </summary>
        private Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession> begin_CloseSession(Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            IceInternal.OnewayOutgoingAsync<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession> result__ = new IceInternal.OnewayOutgoingAsync<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession>(this, __CloseSession_name, CloseSession_completed__, cookie__);
            // The AsyncCallback is attached before send__ runs, so it is already registered
            // whenever the request completes.
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                // prepare__ starts the outgoing message with the operation name, mode and context;
                // the context flag tells it whether ctx__ was given on purpose.
                result__.prepare__(__CloseSession_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result__.ostr__;
                // CloseSession carries no arguments, so the encapsulation opened by prepare__ is
                // closed empty.
                ostr__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Invoked with the typed callback when a oneway CloseSession completes; there is no result
        /// value to pass on, and a null callback is skipped.
        /// </summary>
        private void CloseSession_completed__(global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession cb__)
        {
            if(cb__!= null)
            {
                cb__.Invoke();
            }
        }

        /// <summary>
        /// begin_CreateSession overloads mirror those of CloseSession and add the request argument,
        /// which every overload passes through unchanged.
        /// </summary>
        public Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession> begin_CreateSession(SessionRequest request)
        {
            return begin_CreateSession(request, null, false, null, null);
        }

        public Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession> begin_CreateSession(SessionRequest request, Dictionary<string, string> ctx__)
        {
            return begin_CreateSession(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_CreateSession(SessionRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_CreateSession(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_CreateSession(SessionRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_CreateSession(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Reads the CreateSession reply; the caller must pass a result returned by
        /// begin_CreateSession on this same proxy, or check__ rejects it.
        /// </summary>
        public SessionResult end_CreateSession(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __CreateSession_name);
            // wait__ blocks until the reply arrives; false means the reply carried a user
            // exception and not a normal result.
            if(!result__.wait__())
            {
                try
                {
                    // Rethrows the user exception stored in the reply so it can be caught below.
                    result__.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    // Every user exception is rewrapped as UnknownUserException carrying its type
                    // name, so callers never see the original user exception type.
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            SessionResult ret__;
            IceInternal.BasicStream istr__ = result__.istr__;
            // The return value is read between startReadEncaps and endReadEncaps; both must stay
            // paired around the read so the stream stays in step with the encapsulation.
            istr__.startReadEncaps();
            ret__ = null;
            if(ret__ == null)
            {
                // A fresh SessionResult is always built here and then filled from the stream by
                // read__.
                ret__ = new SessionResult();
            }
            ret__.read__(istr__);
            istr__.endReadEncaps();
            return ret__;
        }

        /// <summary>
        /// Private worker for every begin_CreateSession overload; it builds a TwowayOutgoingAsync
        /// whose completion runs CreateSession_completed__.
        /// </summary>
        private Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession> begin_CreateSession(SessionRequest request, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            // Sits outside the try, so a proxy that cannot make twoway calls gets an exception
            // thrown straight to the caller, not reported through the returned result.
            checkAsyncTwowayOnly__(__CreateSession_name);
            IceInternal.TwowayOutgoingAsync<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession> result__ = new IceInternal.TwowayOutgoingAsync<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession>(this, __CreateSession_name, CreateSession_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__CreateSession_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result__.ostr__;
                // A null request is replaced by a default SessionRequest for marshaling, so the
                // request written on the wire is never null.
                if(request == null)
                {
                    SessionRequest tmp__;
                    tmp__ = new SessionRequest();
                    tmp__.write__(ostr__);
                }
                else
                {
                    request.write__(ostr__);
                }
                ostr__.endWriteEncaps();
                // Sending happens only after the argument encapsulation is closed; any local
                // failure until then is recorded on result__ below.
                result__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Completion handler: it calls end_CreateSession to get the reply and hands it to the
        /// typed callback, or hands any Ice exception to the exception callback.
        /// </summary>
        private void CreateSession_completed__(Ice.AsyncResult r__, global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession cb__, Ice.ExceptionCallback excb__)
        {
            SessionResult ret__;
            try
            {
                ret__ = end_CreateSession(r__);
            }
            catch(Ice.Exception ex__)
            {
                if(excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            // The success callback runs outside the try, so an exception it throws is not routed
            // to excb__.
            if(cb__ != null)
            {
                cb__.Invoke(ret__);
            }
        }

        /// <summary>
        /// begin_Ping overloads follow the same four-way pattern as begin_CloseSession, but the
        /// result type and completion handler belong to Ping.
        /// </summary>
        public Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping> begin_Ping()
        {
            return begin_Ping(null, false, null, null);
        }

        public Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping> begin_Ping(Dictionary<string, string> ctx__)
        {
            return begin_Ping(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_Ping(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_Ping(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_Ping(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_Ping(ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Same reply handling as end_CreateSession: wait, turn any user exception into
        /// UnknownUserException, then read a new SessionResult from the reply encapsulation.
        /// </summary>
        public SessionResult end_Ping(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __Ping_name);
            if(!result__.wait__())
            {
                try
                {
                    result__.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            SessionResult ret__;
            IceInternal.BasicStream istr__ = result__.istr__;
            istr__.startReadEncaps();
            ret__ = null;
            if(ret__ == null)
            {
                ret__ = new SessionResult();
            }
            ret__.read__(istr__);
            istr__.endReadEncaps();
            return ret__;
        }

        /// <summary>
        /// Twoway like CreateSession but without arguments, so the encapsulation is closed right
        /// after prepare__.
        /// </summary>
        private Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping> begin_Ping(Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__Ping_name);
            IceInternal.TwowayOutgoingAsync<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping> result__ = new IceInternal.TwowayOutgoingAsync<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping>(this, __Ping_name, Ping_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__Ping_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result__.ostr__;
                ostr__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Passes the Ping reply to cb__ or the failure to excb__, in the same way as
        /// CreateSession_completed__.
        /// </summary>
        private void Ping_completed__(Ice.AsyncResult r__, global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping cb__, Ice.ExceptionCallback excb__)
        {
            SessionResult ret__;
            try
            {
                ret__ = end_Ping(r__);
            }
            catch(Ice.Exception ex__)
            {
                if(excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__.Invoke(ret__);
            }
        }

        /// <summary>
        /// begin_SetSubscriptionConfiguration overloads forward the request with the chosen context
        /// and callback settings to the private worker.
        /// </summary>
        public Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration> begin_SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request)
        {
            return begin_SetSubscriptionConfiguration(request, null, false, null, null);
        }

        public Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration> begin_SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, Dictionary<string, string> ctx__)
        {
            return begin_SetSubscriptionConfiguration(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetSubscriptionConfiguration(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetSubscriptionConfiguration(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Same reply handling as the other end_ methods, but it builds and fills a Result.
        /// </summary>
        public Result end_SetSubscriptionConfiguration(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __SetSubscriptionConfiguration_name);
            if(!result__.wait__())
            {
                try
                {
                    result__.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Result ret__;
            IceInternal.BasicStream istr__ = result__.istr__;
            istr__.startReadEncaps();
            ret__ = null;
            if(ret__ == null)
            {
                ret__ = new Result();
            }
            ret__.read__(istr__);
            istr__.endReadEncaps();
            return ret__;
        }

        /// <summary>
        /// Writes the request with its own write__ inside the encapsulation, then sends it as a
        /// twoway call.
        /// </summary>
        private Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration> begin_SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__SetSubscriptionConfiguration_name);
            IceInternal.TwowayOutgoingAsync<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration> result__ = new IceInternal.TwowayOutgoingAsync<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration>(this, __SetSubscriptionConfiguration_name, SetSubscriptionConfiguration_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__SetSubscriptionConfiguration_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result__.ostr__;
                // A failure raised while writing is caught below only if it is an
                // Ice.LocalException; other exception types propagate out of this method.
                request.write__(ostr__);
                ostr__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Passes the SetSubscriptionConfiguration reply to cb__ or the failure to excb__.
        /// </summary>
        private void SetSubscriptionConfiguration_completed__(Ice.AsyncResult r__, global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration cb__, Ice.ExceptionCallback excb__)
        {
            Result ret__;
            try
            {
                ret__ = end_SetSubscriptionConfiguration(r__);
            }
            catch(Ice.Exception ex__)
            {
                if(excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__.Invoke(ret__);
            }
        }

        /// <summary>
        /// begin_SubscribeToEvents overloads forward the request with the chosen context and
        /// callback settings to the private worker.
        /// </summary>
        public Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents> begin_SubscribeToEvents(SubscribeToEventsRequest request)
        {
            return begin_SubscribeToEvents(request, null, false, null, null);
        }

        public Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents> begin_SubscribeToEvents(SubscribeToEventsRequest request, Dictionary<string, string> ctx__)
        {
            return begin_SubscribeToEvents(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SubscribeToEvents(SubscribeToEventsRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SubscribeToEvents(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SubscribeToEvents(SubscribeToEventsRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SubscribeToEvents(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Same reply handling as end_SetSubscriptionConfiguration, producing a Result.
        /// </summary>
        public Result end_SubscribeToEvents(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __SubscribeToEvents_name);
            if(!result__.wait__())
            {
                try
                {
                    result__.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Result ret__;
            IceInternal.BasicStream istr__ = result__.istr__;
            istr__.startReadEncaps();
            ret__ = null;
            if(ret__ == null)
            {
                ret__ = new Result();
            }
            ret__.read__(istr__);
            istr__.endReadEncaps();
            return ret__;
        }

        /// <summary>
        /// Unlike the other operations, the request here is written as an Ice object by reference
        /// and not by its own write__ method.
        /// </summary>
        private Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents> begin_SubscribeToEvents(SubscribeToEventsRequest request, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__SubscribeToEvents_name);
            IceInternal.TwowayOutgoingAsync<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents> result__ = new IceInternal.TwowayOutgoingAsync<global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents>(this, __SubscribeToEvents_name, SubscribeToEvents_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__SubscribeToEvents_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result__.ostr__;
                // writeObject only records the object; writePendingObjects then writes the
                // recorded instances, and it must run before endWriteEncaps so they land inside
                // this encapsulation.
                ostr__.writeObject(request);
                ostr__.writePendingObjects();
                ostr__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Passes the SubscribeToEvents reply to cb__ or the failure to excb__.
        /// </summary>
        private void SubscribeToEvents_completed__(Ice.AsyncResult r__, global::Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents cb__, Ice.ExceptionCallback excb__)
        {
            Result ret__;
            try
            {
                ret__ = end_SubscribeToEvents(r__);
            }
            catch(Ice.Exception ex__)
            {
                if(excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__.Invoke(ret__);
            }
        }
        
        /// <summary>
        /// Checked cast: a proxy that already implements SessionServantPrx is returned as is;
        /// otherwise the remote object is asked through ice_isA whether it supports ice_staticId(),
        /// and only then is a new helper made that copies b's settings.
        /// </summary>
        public static global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx d = b as global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx;
            // If the remote object answers no, d stays null, so a failed check yields null and not
            // an exception; failures of the remote call itself still propagate.
            if(d == null && b.ice_isA(ice_staticId()))
            {
                global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper h__ = new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper();
                h__.copyFrom__(b);
                d = h__;
            }
            return d;
        }

        /// <summary>
        /// Same as the single-argument checkedCast, but the ice_isA request carries ctx.
        /// </summary>
        public static global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx checkedCast(Ice.ObjectPrx b, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx d = b as global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper h__ = new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper();
                h__.copyFrom__(b);
                d = h__;
            }
            return d;
        }

        /// <summary>
        /// Facet checked cast: it never takes the local type shortcut, always builds the facet
        /// proxy and always asks the remote side.
        /// </summary>
        public static global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper h__ = new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper();
                    h__.copyFrom__(bb);
                    return h__;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Same as the facet checkedCast above, but ice_isA carries ctx.
        /// </summary>
        public static global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx checkedCast(Ice.ObjectPrx b, string f, Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper h__ = new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper();
                    h__.copyFrom__(bb);
                    return h__;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Unchecked cast: no remote call is made, so a proxy to an object of another type is
        /// wrapped without complaint and only fails when an operation is invoked.
        /// </summary>
        public static global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx d = b as global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx;
            if(d == null)
            {
                global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper h__ = new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper();
                h__.copyFrom__(b);
                d = h__;
            }
            return d;
        }

        /// <summary>
        /// Facet unchecked cast: always returns a new helper for facet f and never reuses b itself,
        /// even if b already has this type.
        /// </summary>
        public static global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper h__ = new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper();
            h__.copyFrom__(bb);
            return h__;
        }
        
        /// <summary>
        /// Type id used by the checked casts; it relies on the most specific id being stored first
        /// in ids__.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }
        
        /// <summary>
        /// Called by the base proxy to create the delegate that getDelegate__ returns; the blocking
        /// methods cast that delegate to SessionServantDel_, so this type must implement it.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDelM_();
        }
        
        /// <summary>
        /// Second delegate factory called by the base proxy; its result goes through the same
        /// SessionServantDel_ cast in the blocking methods.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDelD_();
        }
        
        /// <summary>
        /// Writes the proxy itself, not the remote object's state, into an internal stream.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Reads a proxy from an internal stream; a null proxy reads back as null, and any other is
        /// wrapped in a new helper without a remote type check.
        /// </summary>
        public static global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper result = new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Public-stream version of write__.
        /// </summary>
        public static void write(Ice.OutputStream outS__, global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Public-stream version of read__, with the same null handling and no remote type check.
        /// </summary>
        public static global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper result = new global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        
        /// <summary>
        /// Type ids: index 0 is this interface's own id, returned by ice_staticId, followed by the
        /// base Ice object id.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::Contracts::SessionServant",
            "::Ice::Object"
        };
        
    }

}
