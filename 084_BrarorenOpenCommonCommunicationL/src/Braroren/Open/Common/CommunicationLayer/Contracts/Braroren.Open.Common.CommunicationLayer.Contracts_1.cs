/*
 * Lets Ice proxies call a SessionServant or SessionServantCallback servant in the same process: a
 * delegate invokes the servant object directly, without marshaling. Every operation follows the
 * same sequence. It fills an Ice.Current with the operation name, Normal mode and the caller's
 * context, then wraps a cast-and-invoke delegate in an IceInternal.Direct. The servant dispatches
 * that delegate through collocDispatch__, and the Direct is destroyed afterwards. Return values
 * come back through a local variable the delegate captures. Ice system exceptions propagate
 * unchanged, and any other exception goes to LocalExceptionWrapper.throwWrapper.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contracts
{

[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SubscribeToEventsRequestDelD_ : global::Ice.ObjectDelD_, SubscribeToEventsRequestDel_
{
}

[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SessionServantDelD_ : global::Ice.ObjectDelD_, SessionServantDel_
{
    public void CloseSession(global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        global::Ice.Current current__ = new global::Ice.Current();
        // The operation name given here is what OperationNotExistException reports if the cast
        // below fails, and the context dictionary reaches the servant through current__.
        initCurrent__(ref current__, "CloseSession", global::Ice.OperationMode.Normal, context__);
        // The delegate runs later, inside collocDispatch__, and gets the servant object registered
        // for the target identity.
        IceInternal.Direct.RunDelegate del__ = delegate(global::Ice.Object obj__)
                {
                    SessionServant servant__ = null;
                    // A failed cast means the object behind the identity does not implement
                    // SessionServant, so the caller sees a missing operation rather than a cast
                    // error.
                    try
                    {
                        servant__ = (SessionServant)obj__;
                    }
                    catch(System.InvalidCastException)
                    {
                        throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                    }
                    // The servant receives the same current__ built above, so its identity, facet,
                    // operation name and context all match this call.
                    servant__.CloseSession(current__);
                    return global::Ice.DispatchStatus.DispatchOK;
                };
        // Starts as null so the outer catch blocks stay valid if the Direct constructor itself
        // throws before anything needs destroying.
        IceInternal.Direct direct__ = null;
        try
        {
            direct__ = new IceInternal.Direct(current__, del__);
            try
            {
                // Dispatch goes through the servant held by the Direct, which runs del__ and so
                // calls the real servant method.
                direct__.servant().collocDispatch__(direct__);
            }
            finally
            {
                // Runs whether dispatch returns or throws, releasing the Direct exactly once for
                // each successful construction.
                direct__.destroy();
            }
        }
        catch(global::Ice.SystemException)
        {
            // Ice system exceptions, including the OperationNotExistException thrown by the
            // delegate, reach the caller unwrapped.
            throw;
        }
        catch(global::System.Exception ex__)
        {
            // Every non-system exception, such as one raised by the servant's own code, is handed
            // to throwWrapper instead of being rethrown directly.
            IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
    }

    public SessionResult CreateSession(SessionRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        global::Ice.Current current__ = new global::Ice.Current();
        initCurrent__(ref current__, "CreateSession", global::Ice.OperationMode.Normal, context__);
        // Must be assigned before the delegate captures it, because C# does not count the
        // assignment inside the delegate as definite assignment for the return below.
        SessionResult result__ = new SessionResult();
        IceInternal.Direct.RunDelegate del__ = delegate(global::Ice.Object obj__)
                {
                    SessionServant servant__ = null;
                    try
                    {
                        servant__ = (SessionServant)obj__;
                    }
                    catch(System.InvalidCastException)
                    {
                        throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                    }
                    // Writes to the captured result__, which is how the servant's SessionResult
                    // leaves the delegate and reaches the return below.
                    result__ = servant__.CreateSession(request, current__);
                    return global::Ice.DispatchStatus.DispatchOK;
                };
        IceInternal.Direct direct__ = null;
        try
        {
            direct__ = new IceInternal.Direct(current__, del__);
            try
            {
                direct__.servant().collocDispatch__(direct__);
            }
            finally
            {
                direct__.destroy();
            }
        }
        catch(global::Ice.SystemException)
        {
            throw;
        }
        catch(global::System.Exception ex__)
        {
            IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        // Returns whatever the delegate stored, after the Direct has already been destroyed in the
        // finally block.
        return result__;
    }

    public SessionResult Ping(global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        global::Ice.Current current__ = new global::Ice.Current();
        initCurrent__(ref current__, "Ping", global::Ice.OperationMode.Normal, context__);
        // Same capture pattern as CreateSession: the delegate replaces this placeholder with the
        // servant's reply.
        SessionResult result__ = new SessionResult();
        IceInternal.Direct.RunDelegate del__ = delegate(global::Ice.Object obj__)
                {
                    SessionServant servant__ = null;
                    try
                    {
                        servant__ = (SessionServant)obj__;
                    }
                    catch(System.InvalidCastException)
                    {
                        throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                    }
                    // Ping takes no request argument, so the only input the servant sees is
                    // current__ with its context.
                    result__ = servant__.Ping(current__);
                    return global::Ice.DispatchStatus.DispatchOK;
                };
        IceInternal.Direct direct__ = null;
        try
        {
            direct__ = new IceInternal.Direct(current__, del__);
            try
            {
                direct__.servant().collocDispatch__(direct__);
            }
            finally
            {
                direct__.destroy();
            }
        }
        catch(global::Ice.SystemException)
        {
            throw;
        }
        catch(global::System.Exception ex__)
        {
            IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        // The servant's SessionResult from Ping, passed back to the proxy caller.
        return result__;
    }

    public Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        global::Ice.Current current__ = new global::Ice.Current();
        initCurrent__(ref current__, "SetSubscriptionConfiguration", global::Ice.OperationMode.Normal, context__);
        // Result is initialised for the same definite-assignment reason, and the delegate
        // overwrites it with the servant's Result.
        Result result__ = new Result();
        IceInternal.Direct.RunDelegate del__ = delegate(global::Ice.Object obj__)
                {
                    SessionServant servant__ = null;
                    try
                    {
                        servant__ = (SessionServant)obj__;
                    }
                    catch(System.InvalidCastException)
                    {
                        throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                    }
                    // The request object is captured by the delegate and passed to the servant as
                    // it is.
                    result__ = servant__.SetSubscriptionConfiguration(request, current__);
                    return global::Ice.DispatchStatus.DispatchOK;
                };
        IceInternal.Direct direct__ = null;
        try
        {
            direct__ = new IceInternal.Direct(current__, del__);
            try
            {
                direct__.servant().collocDispatch__(direct__);
            }
            finally
            {
                direct__.destroy();
            }
        }
        catch(global::Ice.SystemException)
        {
            throw;
        }
        catch(global::System.Exception ex__)
        {
            IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        // Returned only after the inner finally and both catch blocks have run their course.
        return result__;
    }

    public Result SubscribeToEvents(SubscribeToEventsRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        global::Ice.Current current__ = new global::Ice.Current();
        initCurrent__(ref current__, "SubscribeToEvents", global::Ice.OperationMode.Normal, context__);
        // Placeholder that the delegate replaces with the servant's reply to the subscription
        // request.
        Result result__ = new Result();
        IceInternal.Direct.RunDelegate del__ = delegate(global::Ice.Object obj__)
                {
                    SessionServant servant__ = null;
                    try
                    {
                        servant__ = (SessionServant)obj__;
                    }
                    catch(System.InvalidCastException)
                    {
                        throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                    }
                    // The servant decides the outcome; this method only carries its Result back to
                    // the proxy caller.
                    result__ = servant__.SubscribeToEvents(request, current__);
                    return global::Ice.DispatchStatus.DispatchOK;
                };
        IceInternal.Direct direct__ = null;
        try
        {
            direct__ = new IceInternal.Direct(current__, del__);
            try
            {
                direct__.servant().collocDispatch__(direct__);
            }
            finally
            {
                direct__.destroy();
            }
        }
        catch(global::Ice.SystemException)
        {
            throw;
        }
        catch(global::System.Exception ex__)
        {
            IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
        return result__;
    }
}

/// <summary>
/// Direct-call delegate for the two SessionServantCallback operations; both return nothing, so no
/// result variable is captured.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public sealed class SessionServantCallbackDelD_ : global::Ice.ObjectDelD_, SessionServantCallbackDel_
{
    public void ServerClosing(global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        global::Ice.Current current__ = new global::Ice.Current();
        // The name recorded here is what the caller sees in OperationNotExistException if the
        // target is not a SessionServantCallback.
        initCurrent__(ref current__, "ServerClosing", global::Ice.OperationMode.Normal, context__);
        IceInternal.Direct.RunDelegate del__ = delegate(global::Ice.Object obj__)
                {
                    SessionServantCallback servant__ = null;
                    try
                    {
                        // Casts to the callback interface rather than SessionServant, so a session
                        // servant registered under this identity would be reported as lacking the
                        // operation.
                        servant__ = (SessionServantCallback)obj__;
                    }
                    catch(System.InvalidCastException)
                    {
                        throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                    }
                    // Nothing is returned, so completion of this call is the only signal back to
                    // the caller.
                    servant__.ServerClosing(current__);
                    return global::Ice.DispatchStatus.DispatchOK;
                };
        IceInternal.Direct direct__ = null;
        try
        {
            direct__ = new IceInternal.Direct(current__, del__);
            try
            {
                // Same dispatch path as the session operations: the Direct's servant runs del__
                // through collocDispatch__.
                direct__.servant().collocDispatch__(direct__);
            }
            finally
            {
                direct__.destroy();
            }
        }
        catch(global::Ice.SystemException)
        {
            throw;
        }
        catch(global::System.Exception ex__)
        {
            IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
    }

    public void SessionExpired(global::System.Collections.Generic.Dictionary<string, string> context__)
    {
        global::Ice.Current current__ = new global::Ice.Current();
        // Mirrors ServerClosing except for the operation name and the servant method the delegate
        // calls.
        initCurrent__(ref current__, "SessionExpired", global::Ice.OperationMode.Normal, context__);
        IceInternal.Direct.RunDelegate del__ = delegate(global::Ice.Object obj__)
                {
                    SessionServantCallback servant__ = null;
                    try
                    {
                        servant__ = (SessionServantCallback)obj__;
                    }
                    catch(System.InvalidCastException)
                    {
                        throw new global::Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                    }
                    // Reaches the callback servant in process with the caller's context carried in
                    // current__.
                    servant__.SessionExpired(current__);
                    return global::Ice.DispatchStatus.DispatchOK;
                };
        IceInternal.Direct direct__ = null;
        try
        {
            direct__ = new IceInternal.Direct(current__, del__);
            try
            {
                direct__.servant().collocDispatch__(direct__);
            }
            finally
            {
                // Destroyed in every case once construction succeeded, even if SessionExpired
                // throws.
                direct__.destroy();
            }
        }
        catch(global::Ice.SystemException)
        {
            throw;
        }
        catch(global::System.Exception ex__)
        {
            // Non-system exceptions from the callback servant go through the same wrapper as in
            // the session operations.
            IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
        }
    }
}

}
