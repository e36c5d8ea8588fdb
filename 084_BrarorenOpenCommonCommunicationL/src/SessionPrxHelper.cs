/*
 * Wraps a remote session object behind six typed operations, each of which sends a request and
 * gets back a single class-valued result. Every operation has a blocking path and an asynchronous
 * path. The blocking path keeps asking the base proxy for a delegate and retries through the base
 * class's exception handlers until it gets a reply or an exception escapes. The asynchronous path
 * has three steps: begin_ marshals the request, end_ waits and unmarshals the reply, and a private
 * completion method passes the outcome to the typed callbacks. Static checkedCast, uncheckedCast
 * and the read/write helpers turn untyped proxies into instances of this class.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

[global::System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SessionPrxHelper : Ice.ObjectPrxHelperBase, SessionPrx
{
    #region Begin/end invocation methods

    /// <summary>
    /// The operation name is used three times: in the twoway check, when the request is prepared,
    /// and when end_CloseSession checks that a result belongs to this operation. All three must
    /// agree, or the check in end_CloseSession rejects results that begin_CloseSession produced.
    /// </summary>
    private const string __CloseSession_name = "CloseSession";

    /// <summary>
    /// Passes null with explicitContext false, so the call carries no caller context and the base
    /// proxy decides which context applies.
    /// </summary>
    public ResultContainer CloseSession()
    {
        return CloseSession(null, false);
    }

    /// <summary>
    /// Marks the context as explicit, so a caller who passes null gets the empty context. For
    /// example, CloseSession(null) reaches the core method as (null, true) and sends emptyContext_,
    /// while CloseSession() arrives as (null, false) and leaves context__ null.
    /// </summary>
    public ResultContainer CloseSession(global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        return CloseSession(context__, true);
    }

    /// <summary>
    /// Blocking core shared by both public overloads. It returns only when the delegate produces a
    /// result. Any other exit is an exception thrown from the body or from a handler.
    /// </summary>
    private ResultContainer CloseSession(global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        // An explicit null becomes the empty context, so "no entries" can be told apart from "no
        // context supplied".
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        // The attempt counter lives outside the loop and is passed by reference, so the retry
        // logic in the base class sees every earlier attempt and not just the current one.
        int cnt__ = 0;
        // The loop has no exit condition. Each pass either returns the reply or lands in a catch
        // block, and the handler there rethrows or lets the next pass try again with a fresh
        // delegate.
        while(true)
        {
            // Reset to null on every pass, so if getDelegate__ itself throws, the handlers receive
            // null rather than the delegate from a previous attempt.
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                // The operation returns a value, so it needs a reply. The check runs inside the
                // try so that its failure goes through the same handlers as any other local
                // exception.
                checkTwowayOnly__(__CloseSession_name);
                delBase__ = getDelegate__(false);
                // The cast relies on createDelegateM__ and createDelegateD__ below, which only
                // produce Session delegates.
                SessionDel_ del__ = (SessionDel_)delBase__;
                return del__.CloseSession(context__);
            }
            catch(IceInternal.LocalExceptionWrapper ex__)
            {
                // Either rethrows the wrapped exception or returns, and returning starts another
                // pass of the loop.
                handleExceptionWrapper__(delBase__, ex__);
            }
            catch(Ice.LocalException ex__)
            {
                // Decides from the exception and the attempt count whether to rethrow or return
                // for another pass, and updates cnt__ as it goes.
                handleException__(delBase__, ex__, true, ref cnt__);
            }
        }
    }

    /// <summary>
    /// Same role as the CloseSession name constant: the twoway check, request preparation and
    /// end_GetPendingEvents all depend on this exact string.
    /// </summary>
    private const string __GetPendingEvents_name = "GetPendingEvents";

    public GetPendingEventsResult GetPendingEvents()
    {
        return GetPendingEvents(null, false);
    }

    public GetPendingEventsResult GetPendingEvents(global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        return GetPendingEvents(context__, true);
    }

    /// <summary>
    /// Same retry loop as CloseSession. Only the delegate call and the result type differ.
    /// </summary>
    private GetPendingEventsResult GetPendingEvents(global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__GetPendingEvents_name);
                delBase__ = getDelegate__(false);
                SessionDel_ del__ = (SessionDel_)delBase__;
                return del__.GetPendingEvents(context__);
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

    private const string __GetServantProxies_name = "GetServantProxies";

    /// <summary>
    /// The request object is passed to the delegate as is. Nothing here checks it for null before
    /// it is marshaled.
    /// </summary>
    public GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request)
    {
        return GetServantProxies(request, null, false);
    }

    public GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        return GetServantProxies(request, context__, true);
    }

    /// <summary>
    /// Same loop as CloseSession, with the request forwarded to the delegate on every pass,
    /// including retries.
    /// </summary>
    private GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request, global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__GetServantProxies_name);
                delBase__ = getDelegate__(false);
                SessionDel_ del__ = (SessionDel_)delBase__;
                return del__.GetServantProxies(request, context__);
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

    private const string __GetServantProxy_name = "GetServantProxy";

    public GetServantProxyResult GetServantProxy(GetServantProxyRequest request)
    {
        return GetServantProxy(request, null, false);
    }

    public GetServantProxyResult GetServantProxy(GetServantProxyRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        return GetServantProxy(request, context__, true);
    }

    /// <summary>
    /// Same retry structure as GetServantProxies, with a single-item request and result type.
    /// </summary>
    private GetServantProxyResult GetServantProxy(GetServantProxyRequest request, global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__GetServantProxy_name);
                delBase__ = getDelegate__(false);
                SessionDel_ del__ = (SessionDel_)delBase__;
                return del__.GetServantProxy(request, context__);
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

    private const string __GetSessionData_name = "GetSessionData";

    public GetSessionDataResult GetSessionData()
    {
        return GetSessionData(null, false);
    }

    public GetSessionDataResult GetSessionData(global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        return GetSessionData(context__, true);
    }

    /// <summary>
    /// Takes no arguments and follows the CloseSession retry pattern exactly.
    /// </summary>
    private GetSessionDataResult GetSessionData(global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__GetSessionData_name);
                delBase__ = getDelegate__(false);
                SessionDel_ del__ = (SessionDel_)delBase__;
                return del__.GetSessionData(context__);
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

    private const string __Ping_name = "Ping";

    public PingResult Ping()
    {
        return Ping(null, false);
    }

    public PingResult Ping(global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        return Ping(context__, true);
    }

    /// <summary>
    /// Ping follows the same blocking retry loop, so a ping can be retried by the base class just
    /// like any other operation.
    /// </summary>
    private PingResult Ping(global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
    {
        if(explicitContext__ && context__ == null)
        {
            context__ = emptyContext_;
        }
        int cnt__ = 0;
        while(true)
        {
            Ice.ObjectDel_ delBase__ = null;
            try
            {
                checkTwowayOnly__(__Ping_name);
                delBase__ = getDelegate__(false);
                SessionDel_ del__ = (SessionDel_)delBase__;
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
    /// No callback and no cookie. The caller gets a typed result and can attach typed callbacks to
    /// it, or call end_CloseSession on it later.
    /// </summary>
    public Ice.AsyncResult<Callback_Session_CloseSession> begin_CloseSession()
    {
        return begin_CloseSession(null, false, null, null);
    }

    public Ice.AsyncResult<Callback_Session_CloseSession> begin_CloseSession(global::System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_CloseSession(ctx__, true, null, null);
    }

    /// <summary>
    /// An untyped AsyncCallback, if given, is registered on the result before the request is sent,
    /// so it cannot miss a completion that happens early.
    /// </summary>
    public Ice.AsyncResult begin_CloseSession(Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_CloseSession(null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_CloseSession(global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_CloseSession(ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Blocks until the call has finished, then either throws the failure or decodes the returned
    /// object.
    /// </summary>
    public ResultContainer end_CloseSession(Ice.AsyncResult r__)
    {
        // The cast throws if r__ did not come from an outgoing asynchronous call.
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        // Rejects a result that belongs to another proxy or another operation name.
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __CloseSession_name);
        // wait__ returns false when the reply carries an exception instead of a result.
        if(!outAsync__.wait__())
        {
            try
            {
                // Rethrows the exception stored in the reply. Local exceptions pass through
                // unchanged, and user exceptions reach the catch below.
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                // The operation declares no user exceptions, so any user exception in the reply is
                // reported as unknown, with the original kept as the inner exception.
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        ResultContainer ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        // The patcher is created with the result's type id. The stream fills in the patcher's
        // value when the class instance is resolved.
        IceInternal.ParamPatcher<ResultContainer> ret_PP__ = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
        inS__.readObject(ret_PP__);
        // Class instances can be written after the reference to them, so the pending objects must
        // be read before ret_PP__.value is looked at.
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        // The value is read only after the encapsulation is closed, when every pending instance
        // has been patched in.
        ret__ = (ResultContainer)ret_PP__.value;
        return ret__;
    }

    /// <summary>
    /// Asynchronous core. It builds the outgoing call, attaches the optional callback, writes the
    /// request and sends it.
    /// </summary>
    private Ice.AsyncResult<Callback_Session_CloseSession> begin_CloseSession(global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        // This check sits outside the try, so a proxy that cannot receive replies throws straight
        // to the caller of begin_CloseSession instead of through the result.
        checkAsyncTwowayOnly__(__CloseSession_name);
        // CloseSession_completed__ is stored in the result. It is what turns completion into calls
        // on the typed success and exception callbacks.
        IceInternal.TwowayOutgoingAsync<Callback_Session_CloseSession> result__ =
            new IceInternal.TwowayOutgoingAsync<Callback_Session_CloseSession>(this, __CloseSession_name, CloseSession_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            // Writes the request header and opens the parameter encapsulation, using the same
            // name-and-context rule as the blocking path.
            result__.prepare__(__CloseSession_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            // The operation has no input parameters, so the encapsulation is closed right after it
            // is opened.
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            // Failures while preparing or sending are stored in the result rather than thrown.
            // They surface from end_CloseSession or through the callbacks.
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Runs when the call completes. It calls end_CloseSession, sends any Ice exception to the
    /// exception callback if there is one, and otherwise passes the result to the success callback
    /// if there is one. When the needed callback is null, the outcome is dropped.
    /// </summary>
    private void CloseSession_completed__(Ice.AsyncResult r__, Callback_Session_CloseSession cb__, Ice.ExceptionCallback excb__)
    {
        ResultContainer ret__;
        try
        {
            ret__ = end_CloseSession(r__);
        }
        catch(Ice.Exception ex__)
        {
            if(excb__ != null)
            {
                excb__(ex__);
            }
            // Returns early, so the success callback is never called with an unassigned result
            // after a failure.
            return;
        }
        if(cb__ != null)
        {
            cb__(ret__);
        }
    }

    /// <summary>
    /// The four public overloads map onto the private core. A context argument sets explicitContext
    /// to true, and the callback overloads forward the callback and the cookie.
    /// </summary>
    public Ice.AsyncResult<Callback_Session_GetPendingEvents> begin_GetPendingEvents()
    {
        return begin_GetPendingEvents(null, false, null, null);
    }

    public Ice.AsyncResult<Callback_Session_GetPendingEvents> begin_GetPendingEvents(global::System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_GetPendingEvents(ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_GetPendingEvents(Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetPendingEvents(null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_GetPendingEvents(global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetPendingEvents(ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Same wait, rethrow and decode sequence as end_CloseSession, here checked against the
    /// GetPendingEvents name and type id.
    /// </summary>
    public GetPendingEventsResult end_GetPendingEvents(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetPendingEvents_name);
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        GetPendingEventsResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<GetPendingEventsResult> ret_PP__ = new IceInternal.ParamPatcher<GetPendingEventsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetPendingEventsResult");
        inS__.readObject(ret_PP__);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (GetPendingEventsResult)ret_PP__.value;
        return ret__;
    }

    /// <summary>
    /// Same sequence as begin_CloseSession: check the proxy before the try, register the callback,
    /// then prepare, close an empty encapsulation and send.
    /// </summary>
    private Ice.AsyncResult<Callback_Session_GetPendingEvents> begin_GetPendingEvents(global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__GetPendingEvents_name);
        IceInternal.TwowayOutgoingAsync<Callback_Session_GetPendingEvents> result__ =
            new IceInternal.TwowayOutgoingAsync<Callback_Session_GetPendingEvents>(this, __GetPendingEvents_name, GetPendingEvents_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__GetPendingEvents_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Gives GetPendingEvents results or exceptions to whichever typed callbacks were supplied.
    /// </summary>
    private void GetPendingEvents_completed__(Ice.AsyncResult r__, Callback_Session_GetPendingEvents cb__, Ice.ExceptionCallback excb__)
    {
        GetPendingEventsResult ret__;
        try
        {
            ret__ = end_GetPendingEvents(r__);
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
            cb__(ret__);
        }
    }

    /// <summary>
    /// The request is captured now and marshaled inside the private core before this call returns.
    /// </summary>
    public Ice.AsyncResult<Callback_Session_GetServantProxies> begin_GetServantProxies(GetServantProxiesRequest request)
    {
        return begin_GetServantProxies(request, null, false, null, null);
    }

    public Ice.AsyncResult<Callback_Session_GetServantProxies> begin_GetServantProxies(GetServantProxiesRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_GetServantProxies(request, ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_GetServantProxies(GetServantProxiesRequest request, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetServantProxies(request, null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_GetServantProxies(GetServantProxiesRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetServantProxies(request, ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Decodes the class-valued GetServantProxies result, reading pending objects before the value
    /// is taken.
    /// </summary>
    public GetServantProxiesResult end_GetServantProxies(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetServantProxies_name);
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        GetServantProxiesResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<GetServantProxiesResult> ret_PP__ = new IceInternal.ParamPatcher<GetServantProxiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxiesResult");
        inS__.readObject(ret_PP__);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (GetServantProxiesResult)ret_PP__.value;
        return ret__;
    }

    /// <summary>
    /// Unlike the parameterless operations, this one writes the request object into the
    /// encapsulation before closing it.
    /// </summary>
    private Ice.AsyncResult<Callback_Session_GetServantProxies> begin_GetServantProxies(GetServantProxiesRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__GetServantProxies_name);
        IceInternal.TwowayOutgoingAsync<Callback_Session_GetServantProxies> result__ =
            new IceInternal.TwowayOutgoingAsync<Callback_Session_GetServantProxies>(this, __GetServantProxies_name, GetServantProxies_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__GetServantProxies_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            // The request goes out as a class instance. A null request is written as a null
            // reference, and any exception raised while writing is caught below and stored in the
            // result.
            os__.writeObject(request);
            // Pending class instances must be flushed before endWriteEncaps, or the instances the
            // request refers to would be left out of the encapsulation.
            os__.writePendingObjects();
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Completion path for GetServantProxies, with the same callback routing as the other
    /// operations.
    /// </summary>
    private void GetServantProxies_completed__(Ice.AsyncResult r__, Callback_Session_GetServantProxies cb__, Ice.ExceptionCallback excb__)
    {
        GetServantProxiesResult ret__;
        try
        {
            ret__ = end_GetServantProxies(r__);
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
            cb__(ret__);
        }
    }

    public Ice.AsyncResult<Callback_Session_GetServantProxy> begin_GetServantProxy(GetServantProxyRequest request)
    {
        return begin_GetServantProxy(request, null, false, null, null);
    }

    public Ice.AsyncResult<Callback_Session_GetServantProxy> begin_GetServantProxy(GetServantProxyRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_GetServantProxy(request, ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_GetServantProxy(GetServantProxyRequest request, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetServantProxy(request, null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_GetServantProxy(GetServantProxyRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetServantProxy(request, ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Same decode sequence, checked against the GetServantProxy name, with its own type id for the
    /// patcher.
    /// </summary>
    public GetServantProxyResult end_GetServantProxy(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetServantProxy_name);
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        GetServantProxyResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<GetServantProxyResult> ret_PP__ = new IceInternal.ParamPatcher<GetServantProxyResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetServantProxyResult");
        inS__.readObject(ret_PP__);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (GetServantProxyResult)ret_PP__.value;
        return ret__;
    }

    /// <summary>
    /// Same structure as begin_GetServantProxies: the single request object and its pending
    /// instances are written before the encapsulation is closed.
    /// </summary>
    private Ice.AsyncResult<Callback_Session_GetServantProxy> begin_GetServantProxy(GetServantProxyRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__GetServantProxy_name);
        IceInternal.TwowayOutgoingAsync<Callback_Session_GetServantProxy> result__ =
            new IceInternal.TwowayOutgoingAsync<Callback_Session_GetServantProxy>(this, __GetServantProxy_name, GetServantProxy_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__GetServantProxy_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            os__.writeObject(request);
            os__.writePendingObjects();
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Routes the GetServantProxy outcome to the typed callbacks. Null callbacks are skipped.
    /// </summary>
    private void GetServantProxy_completed__(Ice.AsyncResult r__, Callback_Session_GetServantProxy cb__, Ice.ExceptionCallback excb__)
    {
        GetServantProxyResult ret__;
        try
        {
            ret__ = end_GetServantProxy(r__);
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
            cb__(ret__);
        }
    }

    public Ice.AsyncResult<Callback_Session_GetSessionData> begin_GetSessionData()
    {
        return begin_GetSessionData(null, false, null, null);
    }

    public Ice.AsyncResult<Callback_Session_GetSessionData> begin_GetSessionData(global::System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_GetSessionData(ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_GetSessionData(Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetSessionData(null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_GetSessionData(global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_GetSessionData(ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Reads the GetSessionData result in the same order: start the encapsulation, register the
    /// patcher, read pending objects, end the encapsulation.
    /// </summary>
    public GetSessionDataResult end_GetSessionData(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetSessionData_name);
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        GetSessionDataResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<GetSessionDataResult> ret_PP__ = new IceInternal.ParamPatcher<GetSessionDataResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSessionDataResult");
        inS__.readObject(ret_PP__);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (GetSessionDataResult)ret_PP__.value;
        return ret__;
    }

    /// <summary>
    /// Parameterless, so it follows begin_CloseSession step for step.
    /// </summary>
    private Ice.AsyncResult<Callback_Session_GetSessionData> begin_GetSessionData(global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__GetSessionData_name);
        IceInternal.TwowayOutgoingAsync<Callback_Session_GetSessionData> result__ =
            new IceInternal.TwowayOutgoingAsync<Callback_Session_GetSessionData>(this, __GetSessionData_name, GetSessionData_completed__, cookie__);
        if(cb__ != null)
        {
            result__.whenCompletedWithAsyncCallback(cb__);
        }
        try
        {
            result__.prepare__(__GetSessionData_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
            IceInternal.BasicStream os__ = result__.ostr__;
            os__.endWriteEncaps();
            result__.send__(true);
        }
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Completion routing for GetSessionData.
    /// </summary>
    private void GetSessionData_completed__(Ice.AsyncResult r__, Callback_Session_GetSessionData cb__, Ice.ExceptionCallback excb__)
    {
        GetSessionDataResult ret__;
        try
        {
            ret__ = end_GetSessionData(r__);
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
            cb__(ret__);
        }
    }

    public Ice.AsyncResult<Callback_Session_Ping> begin_Ping()
    {
        return begin_Ping(null, false, null, null);
    }

    public Ice.AsyncResult<Callback_Session_Ping> begin_Ping(global::System.Collections.Generic.Dictionary<string, string> ctx__)
    {
        return begin_Ping(ctx__, true, null, null);
    }

    public Ice.AsyncResult begin_Ping(Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_Ping(null, false, cb__, cookie__);
    }

    public Ice.AsyncResult begin_Ping(global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
    {
        return begin_Ping(ctx__, true, cb__, cookie__);
    }

    /// <summary>
    /// Ping has no special handling: its result is decoded like every other class-valued reply.
    /// </summary>
    public PingResult end_Ping(Ice.AsyncResult r__)
    {
        IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
        IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __Ping_name);
        if(!outAsync__.wait__())
        {
            try
            {
                outAsync__.throwUserException__();
            }
            catch(Ice.UserException ex__)
            {
                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
            }
        }
        PingResult ret__;
        IceInternal.BasicStream inS__ = outAsync__.istr__;
        inS__.startReadEncaps();
        IceInternal.ParamPatcher<PingResult> ret_PP__ = new IceInternal.ParamPatcher<PingResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::PingResult");
        inS__.readObject(ret_PP__);
        inS__.readPendingObjects();
        inS__.endReadEncaps();
        ret__ = (PingResult)ret_PP__.value;
        return ret__;
    }

    /// <summary>
    /// Sends a Ping with an empty parameter encapsulation, using the same checks and error capture
    /// as the other begin methods.
    /// </summary>
    private Ice.AsyncResult<Callback_Session_Ping> begin_Ping(global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
    {
        checkAsyncTwowayOnly__(__Ping_name);
        IceInternal.TwowayOutgoingAsync<Callback_Session_Ping> result__ =
            new IceInternal.TwowayOutgoingAsync<Callback_Session_Ping>(this, __Ping_name, Ping_completed__, cookie__);
        if(cb__ != null)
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
        catch(Ice.LocalException ex__)
        {
            result__.exceptionAsync__(ex__);
        }
        return result__;
    }

    /// <summary>
    /// Completion routing for Ping. A failed ping reaches only the exception callback.
    /// </summary>
    private void Ping_completed__(Ice.AsyncResult r__, Callback_Session_Ping cb__, Ice.ExceptionCallback excb__)
    {
        PingResult ret__;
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
            cb__(ret__);
        }
    }
    #endregion

    /// <summary>
    /// Returns the argument itself when it is already this proxy type. Otherwise it asks the remote
    /// object whether it implements the Session type id, which is a round trip, and returns null if
    /// the answer is no.
    /// </summary>
    public static SessionPrx checkedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        SessionPrx d = b as SessionPrx;
        // The remote check runs only when the local type test fails, so a proxy that is already
        // typed never causes network traffic.
        if(d == null && b.ice_isA(ice_staticId()))
        {
            SessionPrxHelper h = new SessionPrxHelper();
            // The new helper copies the state of the untyped proxy, so both refer to the same
            // target.
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// Same as the one-argument version, except that the context travels with the remote type
    /// check.
    /// </summary>
    public static SessionPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
    {
        if(b == null)
        {
            return null;
        }
        SessionPrx d = b as SessionPrx;
        if(d == null && b.ice_isA(ice_staticId(), ctx))
        {
            SessionPrxHelper h = new SessionPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// For a facet the remote check always runs, because ice_facet gives back a new proxy whose
    /// type cannot be known locally.
    /// </summary>
    public static SessionPrx checkedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        // The facet proxy, not the original, is both checked and copied into the result.
        Ice.ObjectPrx bb = b.ice_facet(f);
        try
        {
            // A missing facet makes this throw FacetNotExistException, which the empty catch turns
            // into a null result. Any other exception reaches the caller.
            if(bb.ice_isA(ice_staticId()))
            {
                SessionPrxHelper result = new SessionPrxHelper();
                result.copyFrom__(bb);
                return result;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        // Reached when the type check is false or the facet does not exist.
        return null;
    }

    /// <summary>
    /// Facet version with a context, behaving like the facet overload above.
    /// </summary>
    public static SessionPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                SessionPrxHelper result = new SessionPrxHelper();
                result.copyFrom__(bb);
                return result;
            }
        }
        catch(Ice.FacetNotExistException)
        {
        }
        return null;
    }

    /// <summary>
    /// Makes no remote call and does not check the type. The result is typed even if the target is
    /// not a Session, and a mismatch only shows up when an operation is invoked.
    /// </summary>
    public static SessionPrx uncheckedCast(Ice.ObjectPrx b)
    {
        if(b == null)
        {
            return null;
        }
        // As in checkedCast, a proxy that is already typed is returned as the same object.
        SessionPrx d = b as SessionPrx;
        if(d == null)
        {
            SessionPrxHelper h = new SessionPrxHelper();
            h.copyFrom__(b);
            d = h;
        }
        return d;
    }

    /// <summary>
    /// Always builds a new helper from the facet proxy, without the local type test used by the
    /// one-argument overload.
    /// </summary>
    public static SessionPrx uncheckedCast(Ice.ObjectPrx b, string f)
    {
        if(b == null)
        {
            return null;
        }
        Ice.ObjectPrx bb = b.ice_facet(f);
        SessionPrxHelper result = new SessionPrxHelper();
        result.copyFrom__(bb);
        return result;
    }

    /// <summary>
    /// The type ids of this interface, most specific first. ice_staticId relies on the Session id
    /// being at index 0.
    /// </summary>
    public static readonly string[] ids__ =
    {
        "::Braroren::Open::Common::CommunicationLayer::ContractsV2::Session",
        "::Ice::Object"
    };

    /// <summary>
    /// This id is what the checked casts send to ice_isA.
    /// </summary>
    public static string ice_staticId()
    {
        return ids__[0];
    }

    /// <summary>
    /// Delegate used for calls that go through marshaling. getDelegate__ in the blocking methods
    /// casts whatever it gets to SessionDel_, so both factories must return Session delegates.
    /// </summary>
    protected override Ice.ObjectDelM_ createDelegateM__()
    {
        return new SessionDelM_();
    }

    /// <summary>
    /// Delegate used for collocated dispatch, and it must satisfy the same SessionDel_ cast.
    /// </summary>
    protected override Ice.ObjectDelD_ createDelegateD__()
    {
        return new SessionDelD_();
    }

    /// <summary>
    /// Writes the proxy through the internal stream. A null proxy is passed to writeProxy
    /// unchanged.
    /// </summary>
    public static void write__(IceInternal.BasicStream os__, SessionPrx v__)
    {
        os__.writeProxy(v__);
    }

    /// <summary>
    /// Returns null for a null proxy on the wire. Otherwise it wraps the proxy without any remote
    /// type check, the same way uncheckedCast does.
    /// </summary>
    public static SessionPrx read__(IceInternal.BasicStream is__)
    {
        Ice.ObjectPrx proxy = is__.readProxy();
        if(proxy != null)
        {
            SessionPrxHelper result = new SessionPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }

    /// <summary>
    /// Counterpart of write__ for the public stream API.
    /// </summary>
    public static void write(Ice.OutputStream outS__, SessionPrx v__)
    {
        outS__.writeProxy(v__);
    }

    /// <summary>
    /// Counterpart of read__ for the public stream API, with the same null handling and no type
    /// check.
    /// </summary>
    public static SessionPrx read(Ice.InputStream inS__)
    {
        Ice.ObjectPrx proxy = inS__.readProxy();
        if(proxy != null)
        {
            SessionPrxHelper result = new SessionPrxHelper();
            result.copyFrom__(proxy);
            return result;
        }
        return null;
    }
}

}
