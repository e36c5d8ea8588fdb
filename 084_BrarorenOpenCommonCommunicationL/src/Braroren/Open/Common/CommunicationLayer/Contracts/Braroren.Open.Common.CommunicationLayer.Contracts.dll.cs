/*
 * Declares the Ice remoting contracts for a session service and a second callback interface, along
 * with shared constants and error codes. When a request arrives, Ice calls dispatch__ on
 * SessionServantDisp_ or SessionServantCallbackDisp_. dispatch__ looks the operation name up in a
 * sorted table and calls a static helper for that operation. The helper unmarshals the parameters,
 * invokes the abstract method that a concrete servant overrides, and marshals any result into the
 * reply. Callers reach the same operations through the Prx interfaces, either as blocking calls or
 * as begin_/end_ pairs whose typed completions use the Callback_ delegates. The constants, the
 * error enumeration and the ContractsV2 interfaces are declarations with no behavior of their own.
 */
namespace Braroren.Open.Common.CommunicationLayer.Contracts {
    /// <summary>
    /// Abstract dispatch base for the session service. A servant derives from it and overrides the
    /// five abstract methods that take Ice.Current. Every other member either routes requests to
    /// those methods, reports the Slice type ids, or marshals the object as an empty slice.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public abstract class SessionServantDisp_ : Ice.ObjectImpl, SessionServant, Ice.Object, System.ICloneable, SessionServantOperations_, SessionServantOperationsNC_
    {
        /// <summary>
        /// These abstract methods are the only members a servant must implement. Both the local
        /// overloads below and the static dispatch helpers end up calling them.
        /// </summary>
        public abstract SessionResult Ping(Ice.Current current__);
        public abstract void CloseSession(Ice.Current current__);
        public abstract SessionResult CreateSession(SessionRequest request, Ice.Current current__);
        public abstract Result SubscribeToEvents(SubscribeToEventsRequest request, Ice.Current current__);
        public abstract Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, Ice.Current current__);

        /// <summary>
        /// The overloads without a Current pass Ice.ObjectImpl.defaultCurrent. An in-process call
        /// therefore reaches the same overridden implementation as a remote one, only with a
        /// default Current instead of one describing a real request.
        /// </summary>
        public SessionResult Ping()
        {
            return Ping(Ice.ObjectImpl.defaultCurrent);
        }

        public void CloseSession()
        {
            CloseSession(Ice.ObjectImpl.defaultCurrent);
        }

        public SessionResult CreateSession(SessionRequest request)
        {
            return CreateSession(request, Ice.ObjectImpl.defaultCurrent);
        }

        public Result SubscribeToEvents(SubscribeToEventsRequest request)
        {
            return SubscribeToEvents(request, Ice.ObjectImpl.defaultCurrent);
        }

        public Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request)
        {
            return SetSubscriptionConfiguration(request, Ice.ObjectImpl.defaultCurrent);
        }

        /// <summary>
        /// Array.BinarySearch with the ordinal comparer works only because ids__ is kept in ordinal
        /// order. The service id starts with "::B" and so sorts before "::Ice::Object". For
        /// example, "::Ice::Object" is found at index 1 and returns true, while any id not in the
        /// array gives a negative index and returns false.
        /// </summary>
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        /// <summary>
        /// The Current argument is not used, so the answer is always the same as from the
        /// one-argument overload.
        /// </summary>
        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        /// <summary>
        /// Index 0 holds the most-derived type id. That is why ice_id and ice_staticId return it
        /// instead of "::Ice::Object".
        /// </summary>
        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Two rules hold for this array. It must stay in ordinal order for the binary search in
        /// ice_isA, and the most-derived id must stay at index 0 for ice_id. Adding another id
        /// means checking both rules again.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::Contracts::SessionServant",
            "::Ice::Object"
        };

        #region Slice operations

        /// <summary>
        /// Every request helper follows the same order. It checks the invocation mode, reads and
        /// closes the input encapsulation, calls the servant through the Current-taking interface,
        /// writes the return value to the output stream and reports DispatchOK. Ping has no
        /// in-parameters, so its encapsulation is skipped as empty.
        /// </summary>
        public static Ice.DispatchStatus Ping___(SessionServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            // Compares the Normal mode declared for the operation with the mode carried by the
            // request. This happens before any parameter is read or the servant runs.
            Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            // The cast to SessionServantOperations_ selects the overload that takes Ice.Current.
            // The servant therefore sees the Current of the actual request rather than
            // defaultCurrent.
            SessionResult ret__ = ((SessionServantOperations_)obj__).Ping(current__);
            // If the servant returns null, a freshly constructed SessionResult is written instead.
            // The reply therefore always holds a SessionResult the caller can read back.
            if(ret__ == null)
            {
                SessionResult tmp__ = new SessionResult();
                tmp__.write__(ostr__);
            }
            else
            {
                ret__.write__(ostr__);
            }
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// CloseSession has no parameters and no return value. Nothing is written to an output
        /// stream; the helper only skips the empty input, calls the servant and reports DispatchOK.
        /// </summary>
        public static Ice.DispatchStatus CloseSession___(SessionServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            ((SessionServantOperations_)obj__).CloseSession(current__);
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// The request parameter is read member by member with read__ into a new SessionRequest,
        /// between startReadEncaps and endReadEncaps. endReadEncaps has to come after the last read
        /// so that the whole encapsulation is consumed before the servant is called.
        /// </summary>
        public static Ice.DispatchStatus CreateSession___(SessionServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            // The variable starts as null, so the following check always creates a new
            // SessionRequest before reading.
            SessionRequest iceP_request = null;
            if(iceP_request == null)
            {
                iceP_request = new SessionRequest();
            }
            iceP_request.read__(istr__);
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            SessionResult ret__ = ((SessionServantOperations_)obj__).CreateSession(iceP_request, current__);
            if(ret__ == null)
            {
                SessionResult tmp__ = new SessionResult();
                tmp__.write__(ostr__);
            }
            else
            {
                ret__.write__(ostr__);
            }
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// SubscribeToEventsRequest is read as an object, not with read__. readObject hands the
        /// instance to a patcher, and readPendingObjects has to run before endReadEncaps so that
        /// the instance is in place when the servant is called.
        /// </summary>
        public static Ice.DispatchStatus SubscribeToEvents___(SessionServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            // The patcher is built with the Slice type id of the parameter. Once the pending
            // objects are read, the patcher exposes the instance through its value field.
            IceInternal.ParamPatcher<SubscribeToEventsRequest> iceP_request =
                new IceInternal.ParamPatcher<SubscribeToEventsRequest>("::Braroren::Open::Common::CommunicationLayer::Contracts::SubscribeToEventsRequest");
            istr__.readObject(iceP_request);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            // iceP_request.value is read only after readPendingObjects above and is cast to the
            // parameter type. If the caller sent a null reference, the servant receives null.
            Result ret__ = ((SessionServantOperations_)obj__).SubscribeToEvents((SubscribeToEventsRequest)iceP_request.value, current__);
            // The same null substitution as in Ping___ applies, here with an empty Result.
            if(ret__ == null)
            {
                Result tmp__ = new Result();
                tmp__.write__(ostr__);
            }
            else
            {
                ret__.write__(ostr__);
            }
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Same shape as CreateSession___: the request is read directly with read__ inside the
        /// encapsulation. The Result reply uses the same null substitution as the other helpers.
        /// </summary>
        public static Ice.DispatchStatus SetSubscriptionConfiguration___(SessionServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            SetSubscriptionConfigurationRequest iceP_request;
            iceP_request = new SetSubscriptionConfigurationRequest();
            iceP_request.read__(istr__);
            istr__.endReadEncaps();
            IceInternal.BasicStream ostr__ = inS__.ostr();
            Result ret__ = ((SessionServantOperations_)obj__).SetSubscriptionConfiguration(iceP_request, current__);
            if(ret__ == null)
            {
                Result tmp__ = new Result();
                tmp__.write__(ostr__);
            }
            else
            {
                ret__.write__(ostr__);
            }
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Operation names in ordinal sort order. dispatch__ binary-searches this array and uses
        /// the index it finds as the switch case. The order here and the case numbers below must
        /// therefore change together: inserting a name shifts the index of every name after it.
        /// </summary>
        private static string[] all__ =
        {
            "CloseSession",
            "CreateSession",
            "Ping",
            "SetSubscriptionConfiguration",
            "SubscribeToEvents",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };

        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            // Example: operation "Ping" is found at index 2 and handled by case 2. A name not in
            // the table, such as "Foo", gives a negative index and raises
            // OperationNotExistException carrying the target id, facet and operation.
            int pos = global::System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
            if(pos < 0)
            {
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }

            switch(pos)
            {
            // Cases 0 to 4 are the service's own operations. Cases 5 to 8 are the standard Ice
            // object operations and are handed to the static helpers of Ice.ObjectImpl.
            case 0:
            {
                return CloseSession___(this, inS__, current__);
            }
            case 1:
            {
                return CreateSession___(this, inS__, current__);
            }
            case 2:
            {
                return Ping___(this, inS__, current__);
            }
            case 3:
            {
                return SetSubscriptionConfiguration___(this, inS__, current__);
            }
            case 4:
            {
                return SubscribeToEvents___(this, inS__, current__);
            }
            case 5:
            {
                return Ice.ObjectImpl.ice_id___(this, inS__, current__);
            }
            case 6:
            {
                return Ice.ObjectImpl.ice_ids___(this, inS__, current__);
            }
            case 7:
            {
                return Ice.ObjectImpl.ice_isA___(this, inS__, current__);
            }
            case 8:
            {
                return Ice.ObjectImpl.ice_ping___(this, inS__, current__);
            }
            }

            // Reached only if all__ has more entries than the switch has cases. The assertion
            // flags that mismatch, and the throw then reports the call like an unknown operation.
            IceUtilInternal.Debug.Assert(false);
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// The object is marshaled as its own type id followed by an empty slice, because the class
        /// declares no data members. After that, the base class writes its own part.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// rid__ tells whether the type id is still unread. It is read here only in that case. The
        /// base is always called with true, because its type id follows this empty slice in the
        /// stream.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// Mirrors the BasicStream overload above through the Ice.OutputStream API, writing the
        /// same type id and an empty slice before the base part.
        /// </summary>
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Mirrors the BasicStream read__ through Ice.InputStream, with the same rid__ handling and
        /// the same true passed to the base.
        /// </summary>
        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }

    /// <summary>
    /// Abstract dispatch base for the callback interface, built the same way as
    /// SessionServantDisp_. A servant overrides the two abstract methods taking Ice.Current, and
    /// dispatch__ routes ServerClosing and SessionExpired requests to them.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public abstract class SessionServantCallbackDisp_ : Ice.ObjectImpl, SessionServantCallback, Ice.Object, System.ICloneable, SessionServantCallbackOperations_, SessionServantCallbackOperationsNC_
    {
        public abstract void ServerClosing(Ice.Current current__);
        public abstract void SessionExpired(Ice.Current current__);

        /// <summary>
        /// As in SessionServantDisp_, these local overloads forward with defaultCurrent to the
        /// abstract methods.
        /// </summary>
        public void ServerClosing()
        {
            ServerClosing(Ice.ObjectImpl.defaultCurrent);
        }

        public void SessionExpired()
        {
            SessionExpired(Ice.ObjectImpl.defaultCurrent);
        }

        /// <summary>
        /// Relies on ids__ being in ordinal order: the callback's own id begins with "::B" and
        /// sorts before "::Ice::Object".
        /// </summary>
        public override bool ice_isA(string s)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return global::System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Same rules as the service's ids__: ordinal order for the binary search, and the
        /// most-derived id at index 0.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::Contracts::SessionServantCallback",
            "::Ice::Object"
        };

        #region Slice operations

        /// <summary>
        /// Both callback operations take no parameters and return nothing. Each helper therefore
        /// only checks the mode, skips the empty encapsulation, calls the servant and reports
        /// DispatchOK.
        /// </summary>
        public static Ice.DispatchStatus ServerClosing___(SessionServantCallback obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            ((SessionServantCallbackOperations_)obj__).ServerClosing(current__);
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus SessionExpired___(SessionServantCallback obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            Ice.ObjectImpl.checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            ((SessionServantCallbackOperations_)obj__).SessionExpired(current__);
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Kept in ordinal order. "ServerClosing" sorts before "SessionExpired" because 'r' comes
        /// before 's' at the third character, and the lowercase "ice_" names follow the uppercase
        /// ones. Case numbers in dispatch__ match these positions.
        /// </summary>
        private static string[] all__ =
        {
            "ServerClosing",
            "SessionExpired",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };

        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            // Example: "SessionExpired" is found at index 1 and handled by case 1. "ice_ping" is
            // at index 5 and goes to Ice.ObjectImpl.ice_ping___. An unknown name gives a negative
            // index and the exception below.
            int pos = global::System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
            if(pos < 0)
            {
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }

            switch(pos)
            {
            case 0:
            {
                return ServerClosing___(this, inS__, current__);
            }
            case 1:
            {
                return SessionExpired___(this, inS__, current__);
            }
            case 2:
            {
                return Ice.ObjectImpl.ice_id___(this, inS__, current__);
            }
            case 3:
            {
                return Ice.ObjectImpl.ice_ids___(this, inS__, current__);
            }
            case 4:
            {
                return Ice.ObjectImpl.ice_isA___(this, inS__, current__);
            }
            case 5:
            {
                return Ice.ObjectImpl.ice_ping___(this, inS__, current__);
            }
            }

            // Reached only if the table and the switch fall out of step. The request is then
            // reported as an unknown operation.
            IceUtilInternal.Debug.Assert(false);
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Same layout as the service class: its own type id, an empty slice, then the base part.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// rid__ decides whether the type id is read here. The base is always told that its id is
        /// still in the stream.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.endSlice();
            base.write__(outS__);
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            if(rid__)
            {
                inS__.readTypeId();
            }
            inS__.startSlice();
            inS__.endSlice();
            base.read__(inS__, true);
        }

        #endregion
    }
}
namespace Braroren.Open.Common.CommunicationLayer.Contracts {
    /// <summary>
    /// Typed completion delegates for the begin_ overloads that return Ice.AsyncResult&lt;T&gt;.
    /// Operations with a return value pass it as ret__; void operations take no arguments.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public delegate void Callback_SessionServantCallback_ServerClosing();
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public delegate void Callback_SessionServantCallback_SessionExpired();
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public delegate void Callback_SessionServant_CloseSession();
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public delegate void Callback_SessionServant_CreateSession(SessionResult ret__);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public delegate void Callback_SessionServant_Ping(SessionResult ret__);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public delegate void Callback_SessionServant_SetSubscriptionConfiguration(Result ret__);
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public delegate void Callback_SessionServant_SubscribeToEvents(Result ret__);

    /// <summary>
    /// Delegate-layer form of the callback operations. Each one takes a string-to-string context
    /// dictionary in place of an Ice.Current.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServantCallbackDel_ : Ice.ObjectDel_
    {
        void ServerClosing(global::System.Collections.Generic.Dictionary<string, string> context__);

        void SessionExpired(global::System.Collections.Generic.Dictionary<string, string> context__);
    }

    /// <summary>
    /// Server-side forms with Ice.Current, implemented by SessionServantCallbackDisp_ alongside the
    /// OperationsNC_ forms that omit it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServantCallbackOperations_
    {
        void ServerClosing(Ice.Current current__);

        void SessionExpired(Ice.Current current__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServantCallbackOperationsNC_
    {
        void ServerClosing();

        void SessionExpired();
    }

    /// <summary>
    /// Each callback operation appears as a blocking call with and without a context. It also has
    /// four begin_ variants: a typed AsyncResult&lt;T&gt;, or an untyped AsyncCallback with a
    /// cookie object, each with and without a context. A matching end_ completes a call that began
    /// with begin_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServantCallbackPrx : Ice.ObjectPrx
    {
        void ServerClosing();
        void ServerClosing(global::System.Collections.Generic.Dictionary<string, string> context__);
        Ice.AsyncResult<Callback_SessionServantCallback_ServerClosing> begin_ServerClosing();
        Ice.AsyncResult<Callback_SessionServantCallback_ServerClosing> begin_ServerClosing(global::System.Collections.Generic.Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_ServerClosing(Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_ServerClosing(global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        void end_ServerClosing(Ice.AsyncResult r__);

        void SessionExpired();
        void SessionExpired(global::System.Collections.Generic.Dictionary<string, string> context__);
        Ice.AsyncResult<Callback_SessionServantCallback_SessionExpired> begin_SessionExpired();
        Ice.AsyncResult<Callback_SessionServantCallback_SessionExpired> begin_SessionExpired(global::System.Collections.Generic.Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_SessionExpired(Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_SessionExpired(global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        void end_SessionExpired(Ice.AsyncResult r__);
    }

    /// <summary>
    /// Delegate-layer form of the five session operations, each with a context dictionary as its
    /// last argument.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServantDel_ : Ice.ObjectDel_
    {
        SessionResult Ping(global::System.Collections.Generic.Dictionary<string, string> context__);

        void CloseSession(global::System.Collections.Generic.Dictionary<string, string> context__);

        SessionResult CreateSession(SessionRequest request, global::System.Collections.Generic.Dictionary<string, string> context__);

        Result SubscribeToEvents(SubscribeToEventsRequest request, global::System.Collections.Generic.Dictionary<string, string> context__);

        Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, global::System.Collections.Generic.Dictionary<string, string> context__);
    }

    /// <summary>
    /// Every operation here carries Obsolete, so code that calls them through this interface gets
    /// an obsolete warning. SessionServantDisp_ still implements all five, and its dispatch helpers
    /// call them through this interface.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServantOperations_
    {
        
        [global::System.Obsolete("This operation has been deprecated.")]
        SessionResult Ping(Ice.Current current__);
        
        [global::System.Obsolete("This operation has been deprecated.")]
        void CloseSession(Ice.Current current__);
        
        [global::System.Obsolete("This operation has been deprecated.")]
        SessionResult CreateSession(SessionRequest request, Ice.Current current__);
        
        [global::System.Obsolete("This operation has been deprecated.")]
        Result SubscribeToEvents(SubscribeToEventsRequest request, Ice.Current current__);
        
        [global::System.Obsolete("This operation has been deprecated.")]
        Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, Ice.Current current__);
    }

    /// <summary>
    /// The forms without Ice.Current; SessionServantDisp_ implements them by forwarding with
    /// defaultCurrent.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServantOperationsNC_
    {
        
        [global::System.Obsolete("This operation has been deprecated.")]
        SessionResult Ping();
        
        [global::System.Obsolete("This operation has been deprecated.")]
        void CloseSession();
        
        [global::System.Obsolete("This operation has been deprecated.")]
        SessionResult CreateSession(SessionRequest request);
        
        [global::System.Obsolete("This operation has been deprecated.")]
        Result SubscribeToEvents(SubscribeToEventsRequest request);
        
        [global::System.Obsolete("This operation has been deprecated.")]
        Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request);
    }

    /// <summary>
    /// The blocking and begin_ overloads are all marked Obsolete, but the end_ methods are not.
    /// Completing a call that has already started therefore raises no obsolete warning of its own.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface SessionServantPrx : Ice.ObjectPrx
    {

        [global::System.Obsolete("This operation has been deprecated.")]
        SessionResult Ping();
        [global::System.Obsolete("This operation has been deprecated.")]
        SessionResult Ping(global::System.Collections.Generic.Dictionary<string, string> context__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult<Callback_SessionServant_Ping> begin_Ping();
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult<Callback_SessionServant_Ping> begin_Ping(global::System.Collections.Generic.Dictionary<string, string> ctx__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult begin_Ping(Ice.AsyncCallback cb__, object cookie__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult begin_Ping(global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        /// <summary>
        /// Returns the SessionResult of a Ping started with any of the begin_Ping overloads.
        /// </summary>
        SessionResult end_Ping(Ice.AsyncResult r__);

        [global::System.Obsolete("This operation has been deprecated.")]
        void CloseSession();
        [global::System.Obsolete("This operation has been deprecated.")]
        void CloseSession(global::System.Collections.Generic.Dictionary<string, string> context__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult<Callback_SessionServant_CloseSession> begin_CloseSession();
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult<Callback_SessionServant_CloseSession> begin_CloseSession(global::System.Collections.Generic.Dictionary<string, string> ctx__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult begin_CloseSession(Ice.AsyncCallback cb__, object cookie__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult begin_CloseSession(global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        void end_CloseSession(Ice.AsyncResult r__);

        [global::System.Obsolete("This operation has been deprecated.")]
        SessionResult CreateSession(SessionRequest request);
        [global::System.Obsolete("This operation has been deprecated.")]
        SessionResult CreateSession(SessionRequest request, global::System.Collections.Generic.Dictionary<string, string> context__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult<Callback_SessionServant_CreateSession> begin_CreateSession(SessionRequest request);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult<Callback_SessionServant_CreateSession> begin_CreateSession(SessionRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult begin_CreateSession(SessionRequest request, Ice.AsyncCallback cb__, object cookie__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult begin_CreateSession(SessionRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        SessionResult end_CreateSession(Ice.AsyncResult r__);

        [global::System.Obsolete("This operation has been deprecated.")]
        Result SubscribeToEvents(SubscribeToEventsRequest request);
        [global::System.Obsolete("This operation has been deprecated.")]
        Result SubscribeToEvents(SubscribeToEventsRequest request, global::System.Collections.Generic.Dictionary<string, string> context__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult<Callback_SessionServant_SubscribeToEvents> begin_SubscribeToEvents(SubscribeToEventsRequest request);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult<Callback_SessionServant_SubscribeToEvents> begin_SubscribeToEvents(SubscribeToEventsRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult begin_SubscribeToEvents(SubscribeToEventsRequest request, Ice.AsyncCallback cb__, object cookie__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult begin_SubscribeToEvents(SubscribeToEventsRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Result end_SubscribeToEvents(Ice.AsyncResult r__);

        [global::System.Obsolete("This operation has been deprecated.")]
        Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request);
        [global::System.Obsolete("This operation has been deprecated.")]
        Result SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, global::System.Collections.Generic.Dictionary<string, string> context__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult<Callback_SessionServant_SetSubscriptionConfiguration> begin_SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult<Callback_SessionServant_SetSubscriptionConfiguration> begin_SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult begin_SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, Ice.AsyncCallback cb__, object cookie__);
        [global::System.Obsolete("This operation has been deprecated.")]
        Ice.AsyncResult begin_SetSubscriptionConfiguration(SetSubscriptionConfigurationRequest request, global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Result end_SetSubscriptionConfiguration(Ice.AsyncResult r__);
    }
}
namespace Braroren.Open.Common.CommunicationLayer.Contracts.Constants {

    /// <summary>
    /// All members of these constant classes are const. Their values are copied into any assembly
    /// that uses them at build time, so changing one here does not reach such an assembly until it
    /// is rebuilt.
    /// </summary>
    public static class CallbackIdentifiers
    {
        public const string SessionServantCallbackName = "SessionServantCallback";
        public const string SessionProxyCallbackName = "SessionProxyCallback";
    }
    public static class Common
    {
        /// <summary>
        /// An int constant and a string constant. Neither is read by any code shown here.
        /// </summary>
        public const int PING_INTERVAL = 30000;
        public const string CONTEXT_SESSION_ID = "SessionId";
    }
    /// <summary>
    /// Plain string names; nothing shown here reads them.
    /// </summary>
    public static class ServantIdentifiers
    {
        public const string DeviceServantIdentity = "DeviceServant";
        public const string HistoryServantIdentity = "HistoryServant";
        public const string SessionServantIdentity = "SessionServant";
        public const string AutomationServantIdentity = "AutomationServant";
        public const string DataAccessServantIdentity = "DataAccessServant";
        public const string ResourceTransferServantIdentity = "ResourceTransferServant";
        public const string ServerServantIdentity = "ServerServant";
        public const string ProfileServantIdentity = "ProfileServant";
        public const string TimeProgramServantIdentity = "TimeProgramServant";
    }
    /// <summary>
    /// Version strings stored as const, so the same build-time copying applies to them.
    /// </summary>
    public static class ServantVersions
    {
        public const string COMMUNICATION_LAYER = "3.0.0.0";
        public const string DEVICE_SERVANT = "3.0.1.0";
        public const string SESSION_SERVANT = "3.0.0.0";
        public const string AUTOMATION_SERVANT = "3.0.0.0";
        public const string DATA_ACCESS_SERVANT = "3.2.0.0";
        public const string RESOURCE_TRANSFER_SERVANT = "3.0.0.0";
        public const string SERVER_SERVANT = "3.4.0.0";
        public const string HISTORY_SERVANT = "3.1.0.0";
        public const string PROFILE_SERVANT = "3.0.0.0";
        public const string TIME_PROGRAM_SERVANT = "3.0.0.0";
    }
}
namespace Braroren.Open.Common.CommunicationLayer.Contracts.Enumerations
{
    /// <summary>
    /// Error codes with explicit values: NoError is 0 and every other member is negative. The
    /// numbering has gaps between -2 and -36 and between -53 and -100, so a range check does not
    /// line up with the members. Casting an int that is not listed yields an unnamed enum value,
    /// not an error.
    /// </summary>
    public enum ICEErrorCode
    {
        NoError = 0,
        UnknownError = -1,
        InvalidArgument = -2,
        UnknownAction = -36,
        ActionExecutionError = -37,
        SerializationError = -38,
        UnauthorizedResourceAccess = -39,
        UnknownResourceType = -40,
        ResourceNotFound = -41,
        InvalidCriterion = -42,
        DataAccessError = -43,
        SystemWriteError = -44,
        UploadNotEnoughSpace = -45,
        UploadMaxNumberOfResourcesReached = -46,
        UploadBackgroundTooLarge = -47,
        UploadIconTooLarge = -48,
        DeviceNotFound = -49,
        InvalidActionParameters = -50,
        InvalidRequestId = -51,
        TooManyFileTransferSessions = -52,
        ItemNotFound = -53,
        InvalidParameter = -100,
        InvalidSessionId = -101,
        AuthenticationFailed = -102,
        MaxNumberOfSessionsReached = -103,
        DeprecatedMethod = -104,
    }
}
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2 {
    /// <summary>
    /// Delegate-layer form of fourteen automation operations, each taking a string-to-string
    /// context dictionary as its last argument.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationServantDel_ : Ice.ObjectDel_
    {
        AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, global::System.Collections.Generic.Dictionary<string, string> context__);

        AutomationsPropertiesResult GetAllAutomationProperties(global::System.Collections.Generic.Dictionary<string, string> context__);

        AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, global::System.Collections.Generic.Dictionary<string, string> context__);

        SendActionsResult SendActions(SendAutomationActionsRequest actionsReq, global::System.Collections.Generic.Dictionary<string, string> context__);

        SendActionResult SendAction(SendAutomationActionRequest actionsReq, global::System.Collections.Generic.Dictionary<string, string> context__);

        ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, global::System.Collections.Generic.Dictionary<string, string> context__);

        ResultContainer SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, global::System.Collections.Generic.Dictionary<string, string> context__);

        ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, global::System.Collections.Generic.Dictionary<string, string> context__);

        GetSequenceNotificationsResult GetSequenceNotifications(global::System.Collections.Generic.Dictionary<string, string> context__);

        ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, global::System.Collections.Generic.Dictionary<string, string> context__);

        ResultContainer SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, global::System.Collections.Generic.Dictionary<string, string> context__);

        GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, global::System.Collections.Generic.Dictionary<string, string> context__);

        UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, global::System.Collections.Generic.Dictionary<string, string> context__);

        UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, global::System.Collections.Generic.Dictionary<string, string> context__);
    }

    /// <summary>
    /// The same fourteen operations with the same parameters and result types, minus the context
    /// dictionary.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface AutomationServantOperationsNC_
    {
        AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties);

        AutomationsPropertiesResult GetAllAutomationProperties();

        AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties);

        SendActionsResult SendActions(SendAutomationActionsRequest actionsReq);

        SendActionResult SendAction(SendAutomationActionRequest actionsReq);

        ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest);

        ResultContainer SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest);

        ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest);

        GetSequenceNotificationsResult GetSequenceNotifications();

        ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest);

        ResultContainer SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest);

        GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request);

        UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request);

        UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request);
    }
}
