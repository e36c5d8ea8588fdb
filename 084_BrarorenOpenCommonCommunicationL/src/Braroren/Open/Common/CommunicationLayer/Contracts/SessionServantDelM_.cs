// The remote delegate of SessionServant in the slice2cs 3.4.2 pattern of their siblings (generated from the
// operations of the SessionServant delegate interface).
namespace Braroren.Open.Common.CommunicationLayer.Contracts
{
    /// <summary>
    /// Sealed remote delegate for the SessionServant operations. Each method sends one two-way
    /// request through the handler__ it inherits from Ice.ObjectDelM_ and follows the same order:
    /// take an Outgoing, marshal the in-parameters, invoke, turn a failed reply into an exception,
    /// unmarshal the result, and reclaim the Outgoing.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SessionServantDelM_ : Ice.ObjectDelM_, SessionServantDel_
    {
        /// <summary>
        /// Ping marshals no in-parameters, so the request carries only the operation name and
        /// context, and the reply is decoded into a new SessionResult.
        /// </summary>
        public SessionResult Ping(System.Collections.Generic.Dictionary<string, string> context__)
        {
            // getOutgoing prepares a request for the named operation. Mode Normal marks it as
            // non-idempotent, and context__ travels with the call as extra string key/value pairs.
            IceInternal.Outgoing og__ = handler__.getOutgoing("Ping", Ice.OperationMode.Normal, context__);
            try
            {
                // invoke blocks until the reply arrives; false means the server answered with a
                // user exception rather than a normal result.
                bool ok__ = og__.invoke();
                try
                {
                    // The operation declares no user exceptions, so any user exception read from
                    // the reply is rethrown as UnknownUserException carrying the exception's type
                    // id from ice_name.
                    if(!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    // The result travels inside an encapsulation: startReadEncaps opens it, read__
                    // fills the fields of the fresh SessionResult, and endReadEncaps closes it.
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    SessionResult ret__ = new SessionResult();
                    ret__.read__(is__);
                    is__.endReadEncaps();
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    // A local failure while reading the reply is wrapped with false. This tells
                    // the proxy layer the request may already have reached the server, so it is
                    // not silently resent.
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                // Running in finally returns the Outgoing to the handler on every path, including
                // thrown exceptions.
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// CloseSession has no in-parameters and no result, so it only has to check how the reply
        /// ended.
        /// </summary>
        public void CloseSession(System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("CloseSession", Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = og__.invoke();
                // For an operation with no out-parameters the reply body may be empty; only a
                // non-empty body is examined for a user exception or an empty encapsulation.
                if(!og__.istr().isEmpty())
                {
                    try
                    {
                        if(!ok__)
                        {
                            try
                            {
                                og__.throwUserException();
                            }
                            catch(Ice.UserException ex__)
                            {
                                throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                            }
                        }
                        // A normal reply to a void operation holds an empty encapsulation, which
                        // is consumed here without producing a value.
                        og__.istr().skipEmptyEncaps();
                    }
                    catch(Ice.LocalException ex__)
                    {
                        throw new IceInternal.LocalExceptionWrapper(ex__, false);
                    }
                }
            }
            finally
            {
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// CreateSession writes the SessionRequest as the only in-parameter and decodes a
        /// SessionResult from the reply.
        /// </summary>
        public SessionResult CreateSession(SessionRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("CreateSession", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    // A null request is replaced by a default SessionRequest, so a complete value
                    // is always written to the stream.
                    if(request == null)
                    {
                        new SessionRequest().write__(os__);
                    }
                    else
                    {
                        request.write__(os__);
                    }
                }
                catch(Ice.LocalException ex__)
                {
                    // A local failure while marshaling is handed to abort, so the call ends with
                    // that error instead of sending a partly written request.
                    og__.abort(ex__);
                }
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    SessionResult ret__ = new SessionResult();
                    ret__.read__(is__);
                    is__.endReadEncaps();
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// SubscribeToEvents sends its request as a class instance rather than a value type and
        /// decodes a Result.
        /// </summary>
        public Result SubscribeToEvents(SubscribeToEventsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("SubscribeToEvents", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    // writeObject writes the request as a class reference. writePendingObjects
                    // then marshals the instances those references point to, and it must come
                    // after every writeObject call.
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    og__.abort(ex__);
                }
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    Result ret__ = new Result();
                    ret__.read__(is__);
                    is__.endReadEncaps();
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// SetSubscriptionConfiguration writes its request as a value and decodes a Result.
        /// </summary>
        public Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("SetSubscriptionConfiguration", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    // Unlike CreateSession, no default is substituted here, so the caller must
                    // pass a non-null request.
                    request.write__(os__);
                }
                catch(Ice.LocalException ex__)
                {
                    og__.abort(ex__);
                }
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    // Result is read with the same encapsulation steps used for SessionResult
                    // above.
                    Result ret__ = new Result();
                    ret__.read__(is__);
                    is__.endReadEncaps();
                    return ret__;
                }
                catch(Ice.LocalException ex__)
                {
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(og__);
            }
        }
    }
}
