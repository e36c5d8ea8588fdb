/*
 * Gives client code a typed Ice proxy for the SessionServantV2 remote interface, which adds proxy
 * creation, servant version and session data queries to the SessionServant operations. Each
 * operation comes in two forms. The blocking form fetches a delegate from the base class and loops
 * until that delegate returns or the base class's exception handlers stop retrying. The
 * begin_/end_ form marshals the arguments into an outgoing async request, sends it, and later
 * unmarshals the reply; a private completion method links the finished request to the caller's
 * typed success and exception callbacks. Static cast helpers and stream read/write helpers wrap
 * any Ice.ObjectPrx in this type, either after asking the server whether it implements the
 * interface or without asking.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SessionServantV2PrxHelper : Ice.ObjectPrxHelperBase, SessionServantV2Prx
    {
        /// <summary>
        /// Operation name written into the request header and passed to the completion checks, so
        /// an AsyncResult given to end_CloseSession must come from a CloseSession request; each
        /// later *_name constant plays the same role for its own operation.
        /// </summary>
        private const string __CloseSession_name = "CloseSession";

        /// <summary>
        /// Overload without a context: passing null with false marks the context as implicit, so
        /// the base class decides which context goes out with the request.
        /// </summary>
        public void CloseSession()
        {
            CloseSession(null, false);
        }

        /// <summary>
        /// Overload with a caller-supplied context: true marks it as explicit even when the caller
        /// passes null.
        /// </summary>
        public void CloseSession(System.Collections.Generic.Dictionary<string, string> context__)
        {
            CloseSession(context__, true);
        }

        /// <summary>
        /// Shared body of both CloseSession overloads, and the pattern every other blocking
        /// operation below follows. No checkTwowayOnly__ call comes first here, unlike the
        /// value-returning operations, because CloseSession has no reply to wait for; its async
        /// form below sends a oneway request.
        /// </summary>
        private void CloseSession(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            // An explicit null context is replaced by the base class's shared empty dictionary, so
            // an explicit call always hands a real dictionary to the delegate; an implicit call
            // keeps null.
            if (explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            // Retry counter kept across passes of the loop; handleException__ receives it by
            // reference and uses it to decide whether another attempt is allowed or the exception
            // must be rethrown.
            int cnt__ = 0;
            // The loop ends only through the return inside the try block or through an exception
            // escaping one of the two handlers, so each failed attempt that is retried starts over
            // with a freshly fetched delegate.
            while (true)
            {
                // Reset to null on every pass so the handlers see the delegate of the current
                // attempt, or null when getDelegate__ itself threw.
                Ice.ObjectDel_ del__ = null;
                try
                {
                    // The base class builds the delegate through createDelegateM__ or
                    // createDelegateD__ near the end of this class, both of which return
                    // SessionServantV2 delegates, which is why the cast on the next line holds.
                    del__ = getDelegate__(false);
                    SessionServantV2Del_ del_ = (SessionServantV2Del_)del__;
                    // The delegate performs the invocation; returning normally means it completed,
                    // and control leaves the loop.
                    del_.CloseSession(context__);
                    return;
                }
                catch (IceInternal.LocalExceptionWrapper ex__)
                {
                    // A wrapped local exception raised by the invocation layer; the base class
                    // either rethrows the inner exception or lets the loop try again.
                    handleExceptionWrapper__(del__, ex__);
                }
                catch (Ice.LocalException ex__)
                {
                    // Any other local exception goes to the base class's retry policy together
                    // with the counter; when the policy refuses another attempt, the exception
                    // propagates to the caller.
                    handleException__(del__, ex__, true, ref cnt__);
                }
            }
        }

        private const string __CreateSession_name = "CreateSession";

        /// <summary>
        /// Blocking CreateSession with no context; the null/false pair has the same meaning as in
        /// the CloseSession overloads.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult CreateSession(Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request)
        {
            return CreateSession(request, null, false);
        }

        /// <summary>
        /// Blocking CreateSession with an explicit context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult CreateSession(Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return CreateSession(request, context__, true);
        }

        /// <summary>
        /// Same retry loop as CloseSession, with a twoway check added because the caller waits for
        /// the SessionResult in the reply.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult CreateSession(Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            // Explicit null context becomes the empty context, as in CloseSession.
            if (explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while (true)
            {
                Ice.ObjectDel_ del__ = null;
                try
                {
                    // Rejects a proxy that is not twoway, since it cannot carry the reply back;
                    // the check sits inside the try, so a failure here goes to the same handlers
                    // as any other local exception.
                    checkTwowayOnly__(__CreateSession_name);
                    del__ = getDelegate__(false);
                    SessionServantV2Del_ del_ = (SessionServantV2Del_)del__;
                    // request is passed on unchanged; marshaling it is left to the delegate.
                    return del_.CreateSession(request, context__);
                }
                catch (IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(del__, ex__);
                }
                catch (Ice.LocalException ex__)
                {
                    handleException__(del__, ex__, true, ref cnt__);
                }
            }
        }

        private const string __Ping_name = "Ping";

        /// <summary>
        /// Blocking Ping with no context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult Ping()
        {
            return Ping(null, false);
        }

        /// <summary>
        /// Blocking Ping with an explicit context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult Ping(System.Collections.Generic.Dictionary<string, string> context__)
        {
            return Ping(context__, true);
        }

        /// <summary>
        /// Blocking Ping body: no arguments besides the context, returning the SessionResult the
        /// delegate produces, inside the same twoway check and retry loop as CreateSession.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult Ping(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if (explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while (true)
            {
                Ice.ObjectDel_ del__ = null;
                try
                {
                    checkTwowayOnly__(__Ping_name);
                    del__ = getDelegate__(false);
                    SessionServantV2Del_ del_ = (SessionServantV2Del_)del__;
                    return del_.Ping(context__);
                }
                catch (IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(del__, ex__);
                }
                catch (Ice.LocalException ex__)
                {
                    handleException__(del__, ex__, true, ref cnt__);
                }
            }
        }

        private const string __SetSubscriptionConfiguration_name = "SetSubscriptionConfiguration";

        /// <summary>
        /// Blocking SetSubscriptionConfiguration with no context; returns a Result rather than a
        /// SessionResult.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.Contracts.Result SetSubscriptionConfiguration(Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request)
        {
            return SetSubscriptionConfiguration(request, null, false);
        }

        public Braroren.Open.Common.CommunicationLayer.Contracts.Result SetSubscriptionConfiguration(Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SetSubscriptionConfiguration(request, context__, true);
        }

        /// <summary>
        /// Same twoway check and retry loop; request goes to the delegate unchanged.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.Contracts.Result SetSubscriptionConfiguration(Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if (explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while (true)
            {
                Ice.ObjectDel_ del__ = null;
                try
                {
                    checkTwowayOnly__(__SetSubscriptionConfiguration_name);
                    del__ = getDelegate__(false);
                    SessionServantV2Del_ del_ = (SessionServantV2Del_)del__;
                    return del_.SetSubscriptionConfiguration(request, context__);
                }
                catch (IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(del__, ex__);
                }
                catch (Ice.LocalException ex__)
                {
                    handleException__(del__, ex__, true, ref cnt__);
                }
            }
        }

        private const string __SubscribeToEvents_name = "SubscribeToEvents";

        /// <summary>
        /// Blocking SubscribeToEvents with no context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.Contracts.Result SubscribeToEvents(Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request)
        {
            return SubscribeToEvents(request, null, false);
        }

        public Braroren.Open.Common.CommunicationLayer.Contracts.Result SubscribeToEvents(Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SubscribeToEvents(request, context__, true);
        }

        /// <summary>
        /// Same loop as the other value-returning operations; the delegate marshals request and
        /// returns the Result.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.Contracts.Result SubscribeToEvents(Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if (explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while (true)
            {
                Ice.ObjectDel_ del__ = null;
                try
                {
                    checkTwowayOnly__(__SubscribeToEvents_name);
                    del__ = getDelegate__(false);
                    SessionServantV2Del_ del_ = (SessionServantV2Del_)del__;
                    return del_.SubscribeToEvents(request, context__);
                }
                catch (IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(del__, ex__);
                }
                catch (Ice.LocalException ex__)
                {
                    handleException__(del__, ex__, true, ref cnt__);
                }
            }
        }

        private const string __CreateSessionProxy_name = "CreateSessionProxy";

        /// <summary>
        /// Blocking CreateSessionProxy with no context; this and the next two operations belong to
        /// the V2 interface and return V2 result types.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult CreateSessionProxy(Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionProxyRequest request)
        {
            return CreateSessionProxy(request, null, false);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult CreateSessionProxy(Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionProxyRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return CreateSessionProxy(request, context__, true);
        }

        /// <summary>
        /// Same twoway check and retry loop, returning the CreateSessionProxyResult the delegate
        /// reads from the reply.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult CreateSessionProxy(Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionProxyRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if (explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while (true)
            {
                Ice.ObjectDel_ del__ = null;
                try
                {
                    checkTwowayOnly__(__CreateSessionProxy_name);
                    del__ = getDelegate__(false);
                    SessionServantV2Del_ del_ = (SessionServantV2Del_)del__;
                    return del_.CreateSessionProxy(request, context__);
                }
                catch (IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(del__, ex__);
                }
                catch (Ice.LocalException ex__)
                {
                    handleException__(del__, ex__, true, ref cnt__);
                }
            }
        }

        private const string __GetServantVersions_name = "GetServantVersions";

        /// <summary>
        /// Blocking GetServantVersions with no context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult GetServantVersions()
        {
            return GetServantVersions(null, false);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult GetServantVersions(System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetServantVersions(context__, true);
        }

        /// <summary>
        /// Parameterless twoway call with the standard retry loop, returning a
        /// GetServantVersionsResult.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult GetServantVersions(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if (explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while (true)
            {
                Ice.ObjectDel_ del__ = null;
                try
                {
                    checkTwowayOnly__(__GetServantVersions_name);
                    del__ = getDelegate__(false);
                    SessionServantV2Del_ del_ = (SessionServantV2Del_)del__;
                    return del_.GetServantVersions(context__);
                }
                catch (IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(del__, ex__);
                }
                catch (Ice.LocalException ex__)
                {
                    handleException__(del__, ex__, true, ref cnt__);
                }
            }
        }

        private const string __GetSessionsData_name = "GetSessionsData";

        /// <summary>
        /// Blocking GetSessionsData with no context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult GetSessionsData()
        {
            return GetSessionsData(null, false);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult GetSessionsData(System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetSessionsData(context__, true);
        }

        /// <summary>
        /// Parameterless twoway call with the standard retry loop, returning a
        /// GetSessionsDataResult.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult GetSessionsData(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if (explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while (true)
            {
                Ice.ObjectDel_ del__ = null;
                try
                {
                    checkTwowayOnly__(__GetSessionsData_name);
                    del__ = getDelegate__(false);
                    SessionServantV2Del_ del_ = (SessionServantV2Del_)del__;
                    return del_.GetSessionsData(context__);
                }
                catch (IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(del__, ex__);
                }
                catch (Ice.LocalException ex__)
                {
                    handleException__(del__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// Async overloads without an AsyncCallback return the typed AsyncResult so the caller can
        /// attach typed response and exception callbacks to it; overloads taking an AsyncCallback
        /// and cookie return the untyped AsyncResult. This split repeats for every operation below.
        /// </summary>
        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession> begin_CloseSession()
        {
            return begin_CloseSession(null, false, null, null);
        }

        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession> begin_CloseSession(System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_CloseSession(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_CloseSession(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_CloseSession(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_CloseSession(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_CloseSession(ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Completes a request begun with begin_CloseSession; nothing is unmarshaled because there
        /// is no return value, and the base class's end__ receives the operation name to match it
        /// against r__.
        /// </summary>
        public void end_CloseSession(Ice.AsyncResult r__)
        {
            end__(r__, __CloseSession_name);
        }

        /// <summary>
        /// Builds a oneway async request because CloseSession returns nothing;
        /// CloseSession_completed__ is stored for the typed callbacks and the cookie is kept for
        /// the caller's AsyncCallback.
        /// </summary>
        private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession> begin_CloseSession(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            IceInternal.OnewayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession> result__ = new IceInternal.OnewayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession>(this, __CloseSession_name, CloseSession_completed__, cookie__);
            // The generic AsyncCallback is registered only when supplied; typed callbacks are
            // attached by the caller to the returned object instead.
            if (cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                // prepare__ writes the request header with operation name, mode and context and
                // opens the parameter encapsulation on ostr__, which is why the code only closes
                // it; Normal mode marks the operation as not idempotent.
                result__.prepare__(__CloseSession_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                // CloseSession has no parameters, so the encapsulation is closed empty right away.
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch (Ice.LocalException ex__)
            {
                // Local failures during preparing or sending are stored on the result instead of
                // thrown, so the caller always receives an AsyncResult and sees the failure later
                // through end_CloseSession or the exception callback.
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Completion hook for the oneway request: with no reply to read it takes no AsyncResult
        /// and only invokes the typed response callback when one was set.
        /// </summary>
        private void CloseSession_completed__(Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CloseSession cb__)
        {
            if (cb__ != null)
            {
                cb__.Invoke();
            }
        }

        /// <summary>
        /// Async CreateSession overloads; each forwards to the private begin_CreateSession with the
        /// same null/false or explicit context convention as the blocking calls.
        /// </summary>
        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession> begin_CreateSession(Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request)
        {
            return begin_CreateSession(request, null, false, null, null);
        }

        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession> begin_CreateSession(Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_CreateSession(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_CreateSession(Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_CreateSession(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_CreateSession(Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_CreateSession(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Finishes a CreateSession call: checks that r__ belongs to this proxy and operation,
        /// blocks in wait__ until the reply is in, then unmarshals the SessionResult from the reply
        /// encapsulation.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult end_CreateSession(Ice.AsyncResult r__)
        {
            // The cast throws InvalidCastException if r__ is not a twoway outgoing request, for
            // example one taken from begin_CloseSession.
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __CreateSession_name);
            // wait__ returns false when the reply carries a user exception instead of a normal
            // result.
            if (!result__.wait__())
            {
                try
                {
                    // CreateSession declares no user exceptions, so any one the server sends is
                    // rethrown as UnknownUserException carrying its type name and the original as
                    // inner exception.
                    result__.throwUserException__();
                }
                catch (Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult ret__;
            IceInternal.BasicStream is__ = result__.istr__;
            // All reads happen between startReadEncaps and endReadEncaps so the stream position
            // stays within the reply's encapsulation.
            is__.startReadEncaps();
            // ret__ is set to null just before the test, so a new SessionResult is created on
            // every call and read__ then fills its fields from the stream.
            ret__ = null;
            if (ret__ == null)
            {
                ret__ = new Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult();
            }
            ret__.read__(is__);
            is__.endReadEncaps();
            return ret__;
        }

        /// <summary>
        /// Unlike the blocking form, the twoway check runs outside any try, so a non-twoway proxy
        /// throws straight to the caller before a request object exists.
        /// </summary>
        private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession> begin_CreateSession(Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__CreateSession_name);
            // Twoway request whose completion is routed through CreateSession_completed__ below.
            IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession>(this, __CreateSession_name, CreateSession_completed__, cookie__);
            if (cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__CreateSession_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                // A null request is replaced by a newly constructed SessionRequest, so
                // begin_CreateSession(null) sends the same bytes as begin_CreateSession(new
                // SessionRequest()).
                if (request == null)
                {
                    Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest local_request = new Braroren.Open.Common.CommunicationLayer.Contracts.SessionRequest();
                    local_request.write__(os__);
                }
                else
                {
                    request.write__(os__);
                }
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch (Ice.LocalException ex__)
            {
                // Marshaling or sending failures are stored on the result and reported through
                // end_CreateSession or the exception callback.
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Runs when the reply is complete: end_CreateSession either returns the result or throws;
        /// an Ice.Exception goes to excb__ when it is set and then the method returns, otherwise
        /// the result goes to cb__. Exceptions that are not Ice.Exception are not caught here.
        /// </summary>
        private void CreateSession_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_CreateSession cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult ret__;
            try
            {
                ret__ = end_CreateSession(r__);
            }
            catch (Ice.Exception ex__)
            {
                if (excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if (cb__ != null)
            {
                cb__(ret__);
            }
        }

        /// <summary>
        /// Async Ping overloads, forwarding with the usual context convention.
        /// </summary>
        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping> begin_Ping()
        {
            return begin_Ping(null, false, null, null);
        }

        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping> begin_Ping(System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_Ping(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_Ping(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_Ping(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_Ping(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_Ping(ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Same steps as end_CreateSession applied to a Ping reply: user exceptions become
        /// UnknownUserException and a new SessionResult is read from the reply.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult end_Ping(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __Ping_name);
            if (!result__.wait__())
            {
                try
                {
                    result__.throwUserException__();
                }
                catch (Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult ret__;
            IceInternal.BasicStream is__ = result__.istr__;
            is__.startReadEncaps();
            ret__ = null;
            if (ret__ == null)
            {
                ret__ = new Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult();
            }
            ret__.read__(is__);
            is__.endReadEncaps();
            return ret__;
        }

        /// <summary>
        /// Ping sends no parameters, so only the empty encapsulation follows the header; the twoway
        /// check again throws directly to the caller.
        /// </summary>
        private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping> begin_Ping(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__Ping_name);
            IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping>(this, __Ping_name, Ping_completed__, cookie__);
            if (cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__Ping_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch (Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Routes a finished Ping to excb__ on an Ice.Exception or to cb__ with the SessionResult
        /// otherwise.
        /// </summary>
        private void Ping_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_Ping cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.Contracts.SessionResult ret__;
            try
            {
                ret__ = end_Ping(r__);
            }
            catch (Ice.Exception ex__)
            {
                if (excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if (cb__ != null)
            {
                cb__(ret__);
            }
        }

        /// <summary>
        /// Async SetSubscriptionConfiguration overloads, forwarding with the usual context
        /// convention.
        /// </summary>
        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration> begin_SetSubscriptionConfiguration(Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request)
        {
            return begin_SetSubscriptionConfiguration(request, null, false, null, null);
        }

        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration> begin_SetSubscriptionConfiguration(Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SetSubscriptionConfiguration(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SetSubscriptionConfiguration(Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetSubscriptionConfiguration(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SetSubscriptionConfiguration(Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetSubscriptionConfiguration(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Same steps as end_CreateSession, but the reply holds a Result, which is created fresh
        /// and filled by read__.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.Contracts.Result end_SetSubscriptionConfiguration(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __SetSubscriptionConfiguration_name);
            if (!result__.wait__())
            {
                try
                {
                    result__.throwUserException__();
                }
                catch (Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.Contracts.Result ret__;
            IceInternal.BasicStream is__ = result__.istr__;
            is__.startReadEncaps();
            ret__ = null;
            if (ret__ == null)
            {
                ret__ = new Braroren.Open.Common.CommunicationLayer.Contracts.Result();
            }
            ret__.read__(is__);
            is__.endReadEncaps();
            return ret__;
        }

        /// <summary>
        /// Twoway check throws directly to the caller; the request is then written by value through
        /// its own write__.
        /// </summary>
        private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration> begin_SetSubscriptionConfiguration(Braroren.Open.Common.CommunicationLayer.Contracts.SetSubscriptionConfigurationRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__SetSubscriptionConfiguration_name);
            IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration>(this, __SetSubscriptionConfiguration_name, SetSubscriptionConfiguration_completed__, cookie__);
            if (cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__SetSubscriptionConfiguration_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                request.write__(os__);
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch (Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Routes a finished SetSubscriptionConfiguration to excb__ on an Ice.Exception or to cb__
        /// with the Result.
        /// </summary>
        private void SetSubscriptionConfiguration_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SetSubscriptionConfiguration cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.Contracts.Result ret__;
            try
            {
                ret__ = end_SetSubscriptionConfiguration(r__);
            }
            catch (Ice.Exception ex__)
            {
                if (excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if (cb__ != null)
            {
                cb__(ret__);
            }
        }

        /// <summary>
        /// Async SubscribeToEvents overloads, forwarding with the usual context convention.
        /// </summary>
        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents> begin_SubscribeToEvents(Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request)
        {
            return begin_SubscribeToEvents(request, null, false, null, null);
        }

        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents> begin_SubscribeToEvents(Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SubscribeToEvents(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SubscribeToEvents(Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SubscribeToEvents(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SubscribeToEvents(Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SubscribeToEvents(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Unmarshals a Result from a SubscribeToEvents reply after the ownership check and wait,
        /// wrapping any user exception as UnknownUserException.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.Contracts.Result end_SubscribeToEvents(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __SubscribeToEvents_name);
            if (!result__.wait__())
            {
                try
                {
                    result__.throwUserException__();
                }
                catch (Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.Contracts.Result ret__;
            IceInternal.BasicStream is__ = result__.istr__;
            is__.startReadEncaps();
            ret__ = null;
            if (ret__ == null)
            {
                ret__ = new Braroren.Open.Common.CommunicationLayer.Contracts.Result();
            }
            ret__.read__(is__);
            is__.endReadEncaps();
            return ret__;
        }

        private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents> begin_SubscribeToEvents(Braroren.Open.Common.CommunicationLayer.Contracts.SubscribeToEventsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__SubscribeToEvents_name);
            IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents>(this, __SubscribeToEvents_name, SubscribeToEvents_completed__, cookie__);
            if (cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__SubscribeToEvents_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                // The request is marshaled as a class instance: writeObject only records a
                // reference, and writePendingObjects must follow before the encapsulation closes
                // so the instance data itself is written.
                os__.writeObject(request);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch (Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Routes a finished SubscribeToEvents to excb__ on an Ice.Exception or to cb__ with the
        /// Result.
        /// </summary>
        private void SubscribeToEvents_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.Contracts.Callback_SessionServant_SubscribeToEvents cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.Contracts.Result ret__;
            try
            {
                ret__ = end_SubscribeToEvents(r__);
            }
            catch (Ice.Exception ex__)
            {
                if (excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if (cb__ != null)
            {
                cb__(ret__);
            }
        }

        /// <summary>
        /// Async CreateSessionProxy overloads, forwarding with the usual context convention.
        /// </summary>
        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_CreateSessionProxy> begin_CreateSessionProxy(Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionProxyRequest request)
        {
            return begin_CreateSessionProxy(request, null, false, null, null);
        }

        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_CreateSessionProxy> begin_CreateSessionProxy(Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionProxyRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_CreateSessionProxy(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_CreateSessionProxy(Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionProxyRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_CreateSessionProxy(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_CreateSessionProxy(Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionProxyRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_CreateSessionProxy(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Finishes CreateSessionProxy; unlike the Result-returning operations the reply holds a
        /// class instance, so it is decoded through a patcher instead of read__.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult end_CreateSessionProxy(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __CreateSessionProxy_name);
            if (!result__.wait__())
            {
                try
                {
                    result__.throwUserException__();
                }
                catch (Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult ret__;
            IceInternal.BasicStream is__ = result__.istr__;
            is__.startReadEncaps();
            // readObject only registers the patcher; the instance becomes available after
            // readPendingObjects has decoded all pending instances, and the type id string names
            // the type the patcher expects.
            IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult> ret__PP = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::CreateSessionProxyResult");
            is__.readObject(ret__PP);
            is__.readPendingObjects();
            is__.endReadEncaps();
            // The value is taken only after the encapsulation is closed; a null instance in the
            // reply stays null through the cast.
            ret__ = (Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult)ret__PP.value;
            return ret__;
        }

        /// <summary>
        /// Twoway check first, then the request is written as a class instance followed by its
        /// pending object data, as in begin_SubscribeToEvents.
        /// </summary>
        private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_CreateSessionProxy> begin_CreateSessionProxy(Braroren.Open.Common.CommunicationLayer.ContractsV2.SessionProxyRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__CreateSessionProxy_name);
            IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_CreateSessionProxy> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_CreateSessionProxy>(this, __CreateSessionProxy_name, CreateSessionProxy_completed__, cookie__);
            if (cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__CreateSessionProxy_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(request);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch (Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Routes a finished CreateSessionProxy to excb__ on an Ice.Exception or to cb__ with the
        /// decoded result.
        /// </summary>
        private void CreateSessionProxy_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_CreateSessionProxy cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.CreateSessionProxyResult ret__;
            try
            {
                ret__ = end_CreateSessionProxy(r__);
            }
            catch (Ice.Exception ex__)
            {
                if (excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if (cb__ != null)
            {
                cb__(ret__);
            }
        }

        /// <summary>
        /// Async GetServantVersions overloads, forwarding with the usual context convention.
        /// </summary>
        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetServantVersions> begin_GetServantVersions()
        {
            return begin_GetServantVersions(null, false, null, null);
        }

        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetServantVersions> begin_GetServantVersions(System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetServantVersions(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetServantVersions(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetServantVersions(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetServantVersions(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetServantVersions(ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Decodes the GetServantVersionsResult class instance through a patcher after the
        /// ownership check and wait, the same way as end_CreateSessionProxy.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult end_GetServantVersions(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __GetServantVersions_name);
            if (!result__.wait__())
            {
                try
                {
                    result__.throwUserException__();
                }
                catch (Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult ret__;
            IceInternal.BasicStream is__ = result__.istr__;
            is__.startReadEncaps();
            IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult> ret__PP = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantVersionsResult");
            is__.readObject(ret__PP);
            is__.readPendingObjects();
            is__.endReadEncaps();
            ret__ = (Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult)ret__PP.value;
            return ret__;
        }

        /// <summary>
        /// Parameterless twoway request: header and empty encapsulation only.
        /// </summary>
        private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetServantVersions> begin_GetServantVersions(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__GetServantVersions_name);
            IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetServantVersions> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetServantVersions>(this, __GetServantVersions_name, GetServantVersions_completed__, cookie__);
            if (cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__GetServantVersions_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch (Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Routes a finished GetServantVersions to excb__ on an Ice.Exception or to cb__ with the
        /// result.
        /// </summary>
        private void GetServantVersions_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetServantVersions cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.GetServantVersionsResult ret__;
            try
            {
                ret__ = end_GetServantVersions(r__);
            }
            catch (Ice.Exception ex__)
            {
                if (excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if (cb__ != null)
            {
                cb__(ret__);
            }
        }

        /// <summary>
        /// Async GetSessionsData overloads, forwarding with the usual context convention.
        /// </summary>
        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetSessionsData> begin_GetSessionsData()
        {
            return begin_GetSessionsData(null, false, null, null);
        }

        public Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetSessionsData> begin_GetSessionsData(System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetSessionsData(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetSessionsData(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetSessionsData(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetSessionsData(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetSessionsData(ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Decodes the GetSessionsDataResult class instance through a patcher once
        /// readPendingObjects has run.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult end_GetSessionsData(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync result__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(result__, this, __GetSessionsData_name);
            if (!result__.wait__())
            {
                try
                {
                    result__.throwUserException__();
                }
                catch (Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult ret__;
            IceInternal.BasicStream is__ = result__.istr__;
            is__.startReadEncaps();
            IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult> ret__PP = new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSessionsDataResult");
            is__.readObject(ret__PP);
            is__.readPendingObjects();
            is__.endReadEncaps();
            ret__ = (Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult)ret__PP.value;
            return ret__;
        }

        /// <summary>
        /// Parameterless twoway request: header and empty encapsulation only.
        /// </summary>
        private Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetSessionsData> begin_GetSessionsData(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__GetSessionsData_name);
            IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetSessionsData> result__ = new IceInternal.TwowayOutgoingAsync<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetSessionsData>(this, __GetSessionsData_name, GetSessionsData_completed__, cookie__);
            if (cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__GetSessionsData_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch (Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Routes a finished GetSessionsData to excb__ on an Ice.Exception or to cb__ with the
        /// result.
        /// </summary>
        private void GetSessionsData_completed__(Ice.AsyncResult r__, Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_SessionServantV2_GetSessionsData cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.GetSessionsDataResult ret__;
            try
            {
                ret__ = end_GetSessionsData(r__);
            }
            catch (Ice.Exception ex__)
            {
                if (excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            if (cb__ != null)
            {
                cb__(ret__);
            }
        }

        /// <summary>
        /// Null gives null. A proxy that already implements SessionServantV2Prx is returned
        /// unchanged with no remote call; any other proxy is checked with a remote ice_isA call and
        /// wrapped in a new helper only when the server confirms the type, else null is returned.
        /// </summary>
        public static SessionServantV2Prx checkedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            SessionServantV2Prx r = b as SessionServantV2Prx;
            if (r == null)
            {
                if (b.ice_isA(ice_staticId()))
                {
                    SessionServantV2PrxHelper h = new SessionServantV2PrxHelper();
                    h.copyFrom__(b);
                    r = h;
                }
            }
            return r;
        }

        /// <summary>
        /// Same as the previous checkedCast, with ctx sent along with the ice_isA request.
        /// </summary>
        public static SessionServantV2Prx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            SessionServantV2Prx r = b as SessionServantV2Prx;
            if (r == null)
            {
                if (b.ice_isA(ice_staticId(), ctx))
                {
                    SessionServantV2PrxHelper h = new SessionServantV2PrxHelper();
                    h.copyFrom__(b);
                    r = h;
                }
            }
            return r;
        }

        /// <summary>
        /// Facet variant: it always switches to facet f and asks the server, without the local type
        /// shortcut; a missing facet yields null instead of an exception, and the returned helper
        /// targets the facet proxy bb.
        /// </summary>
        public static SessionServantV2Prx checkedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ice_staticId()))
                {
                    SessionServantV2PrxHelper h = new SessionServantV2PrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Facet variant with ctx passed to the ice_isA request; same null results for a missing
        /// facet or a wrong type.
        /// </summary>
        public static SessionServantV2Prx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if (bb.ice_isA(ice_staticId(), ctx))
                {
                    SessionServantV2PrxHelper h = new SessionServantV2PrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch (Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Makes no remote call: an existing SessionServantV2Prx is returned as is and any other
        /// proxy is wrapped without checking, so the caller must already know the target implements
        /// this interface.
        /// </summary>
        public static SessionServantV2Prx uncheckedCast(Ice.ObjectPrx b)
        {
            if (b == null)
            {
                return null;
            }
            SessionServantV2Prx r = b as SessionServantV2Prx;
            if (r == null)
            {
                SessionServantV2PrxHelper h = new SessionServantV2PrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Facet variant without a remote check; it always builds a new helper for the facet proxy,
        /// even when b is already of this type.
        /// </summary>
        public static SessionServantV2Prx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if (b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            SessionServantV2PrxHelper h = new SessionServantV2PrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Type ids of this interface and all its bases, in ascending string order: the
        /// SessionServant id sorts first because after the shared Contracts prefix ':' comes before
        /// 'V', and ::Ice::Object sorts last.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::Contracts::SessionServant",
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::SessionServantV2",
            "::Ice::Object"
        };

        /// <summary>
        /// Index 1 holds this interface's own id because of the order above; adding a base id that
        /// sorts earlier would shift it.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[1];
        }

        /// <summary>
        /// Factory the base class uses for the delegate that marshals invocations over the Ice
        /// protocol; it returns a SessionServantV2 delegate, so the casts in the blocking methods
        /// hold.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new SessionServantV2DelM_();
        }

        /// <summary>
        /// Factory for the delegate used for direct invocations on a collocated servant.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new SessionServantV2DelD_();
        }

        /// <summary>
        /// Writes the proxy reference, or a null proxy, to the internal stream without contacting
        /// the target object.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, SessionServantV2Prx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Reads a proxy and wraps it without a remote type check, like uncheckedCast; a null proxy
        /// on the stream comes back as null.
        /// </summary>
        public static SessionServantV2Prx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if (proxy != null)
            {
                SessionServantV2PrxHelper result = new SessionServantV2PrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Same as write__, but on the public Ice.OutputStream API.
        /// </summary>
        public static void write(Ice.OutputStream outS__, SessionServantV2Prx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Same as read__, but on the public Ice.InputStream API: a non-null proxy is wrapped
        /// unchecked and a null proxy yields null.
        /// </summary>
        public static SessionServantV2Prx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if (proxy != null)
            {
                SessionServantV2PrxHelper result = new SessionServantV2PrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
