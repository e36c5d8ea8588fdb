/*
 * Client-side proxy for a remote ProfileServant object on the Ice runtime. It offers five
 * request/response operations, each as a blocking call and as a begin_/end_ asynchronous pair.
 * Every public overload passes into one private worker per operation, along with an optional
 * string context and a flag telling whether the caller supplied that context. Synchronous workers
 * loop: each pass takes a delegate from the base proxy and hands local failures to the base class,
 * which decides whether another attempt follows. Asynchronous workers marshal the request into an
 * encapsulation and send it; the reply is decoded later in end_ or in a completion handler that
 * feeds typed callbacks. Static helpers turn generic proxies into this type, with or without a
 * remote type check, and read or write such proxies on streams.
 */
using _System = System;
using _Microsoft = Microsoft;
#pragma warning disable 1591

namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

    /// <summary>
    /// Proxy class with no instance fields of its own; connection and delegate state live in
    /// ObjectPrxHelperBase. Instances are therefore built empty and filled by copyFrom__ from
    /// another proxy, as the casts and the read helpers below do.
    /// </summary>
    [_System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ProfileServantPrxHelper : Ice.ObjectPrxHelperBase, ProfileServantPrx
    {
        #region Synchronous operations

        /// <summary>
        /// Operation name shared by the twoway check, the async prepare__ call and the check__ in
        /// end_GetProfileItems, so every path names the same remote operation.
        /// </summary>
        private const string __GetProfileItems_name = "GetProfileItems";

        /// <summary>
        /// Blocking call without a context. It passes explicitContext__ false, so the null context
        /// is forwarded unchanged rather than replaced by the empty context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest)
        {
            return GetProfileItems(profileItemsRequest, null, false);
        }

        /// <summary>
        /// Blocking call with a caller-supplied context. A null dictionary here counts as an
        /// explicit empty context, not as "no context".
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetProfileItems(profileItemsRequest, context__, true);
        }

        /// <summary>
        /// Worker for both GetProfileItems overloads. It leaves the loop only by returning the
        /// delegate's result, so any failure reaches the caller as an exception that escapes one of
        /// the handlers.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            // Only an explicit null is replaced. Example: GetProfileItems(req, null) hands
            // emptyContext_ to the delegate, while GetProfileItems(req) hands it null.
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            // Retry counter passed by ref to handleException__, so whatever the base class records
            // in it survives from one attempt to the next instead of restarting at zero.
            int cnt = 0;
            // Keeps trying until the delegate call returns. A failed attempt goes round again only
            // when the handler returns instead of throwing.
            while(true)
            {
                // Reset to null before each attempt, so the handlers see null when getDelegate__
                // itself failed and no delegate was obtained on this pass.
                Ice.ObjectDel_ __delBase = null;
                try
                {
                    // Rejects proxies that cannot wait for a reply, since this operation returns a
                    // result the caller must receive.
                    checkTwowayOnly__(__GetProfileItems_name);
                    // Fetched again on every pass, so a retry uses whatever delegate the base
                    // class holds after handling the previous failure.
                    __delBase = getDelegate__(false);
                    // The cast succeeds only for delegates implementing ProfileServantDel_, such
                    // as those built by createDelegateM__ and createDelegateD__ near the end of
                    // the class.
                    ProfileServantDel_ __del = (ProfileServantDel_)__delBase;
                    return __del.GetProfileItems(profileItemsRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    // Wrapped local exceptions go to a separate base-class handler that, unlike
                    // the one below, gets no retry counter.
                    handleExceptionWrapper__(__delBase, ex);
                }
                catch(Ice.LocalException __ex)
                {
                    // Plain local exceptions go to the base class with the shared counter, which
                    // it may advance. If the handler returns normally, the loop makes another
                    // attempt.
                    handleException__(__delBase, __ex, true, ref cnt);
                }
            }
        }

        /// <summary>
        /// Operation name for SendAction, used in the same four places as the GetProfileItems name.
        /// </summary>
        private const string __SendAction_name = "SendAction";

        /// <summary>
        /// Blocking SendAction with no context; null stays null on the way to the delegate.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest)
        {
            return SendAction(profileActionRequest, null, false);
        }

        /// <summary>
        /// Blocking SendAction with an explicit context; null becomes the empty context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SendAction(profileActionRequest, context__, true);
        }

        /// <summary>
        /// Same retry loop as the GetProfileItems worker, sending a single profile action and
        /// returning the delegate's SendActionResult.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            // Counter is local to this call, so separate SendAction calls never share retry state.
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ __delBase = null;
                try
                {
                    checkTwowayOnly__(__SendAction_name);
                    __delBase = getDelegate__(false);
                    ProfileServantDel_ __del = (ProfileServantDel_)__delBase;
                    // The request object goes to the delegate as is; any marshaling happens inside
                    // the delegate.
                    return __del.SendAction(profileActionRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(__delBase, ex);
                }
                catch(Ice.LocalException __ex)
                {
                    handleException__(__delBase, __ex, true, ref cnt);
                }
            }
        }

        /// <summary>
        /// Operation name for the batch action call.
        /// </summary>
        private const string __SendActions_name = "SendActions";

        /// <summary>
        /// Blocking batch send without context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest)
        {
            return SendActions(profileActionsRequest, null, false);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SendActions(profileActionsRequest, context__, true);
        }

        /// <summary>
        /// Retry loop for SendActions. It differs from SendAction only in request and result types
        /// and in the operation name checked and invoked.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            // Fresh retry count per call, handed by ref to the base-class handler.
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ __delBase = null;
                try
                {
                    checkTwowayOnly__(__SendActions_name);
                    __delBase = getDelegate__(false);
                    ProfileServantDel_ __del = (ProfileServantDel_)__delBase;
                    return __del.SendActions(profileActionsRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(__delBase, ex);
                }
                catch(Ice.LocalException __ex)
                {
                    handleException__(__delBase, __ex, true, ref cnt);
                }
            }
        }

        /// <summary>
        /// Operation name for the single-item update.
        /// </summary>
        private const string __UpdateProfileItem_name = "UpdateProfileItem";

        /// <summary>
        /// Blocking single-item update without context; it returns the generic ResultContainer
        /// rather than an operation-specific result type.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest)
        {
            return UpdateProfileItem(profileRequest, null, false);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            return UpdateProfileItem(profileRequest, context__, true);
        }

        /// <summary>
        /// Retry loop for UpdateProfileItem; same context substitution and exception routing as the
        /// other workers.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ __delBase = null;
                try
                {
                    checkTwowayOnly__(__UpdateProfileItem_name);
                    __delBase = getDelegate__(false);
                    ProfileServantDel_ __del = (ProfileServantDel_)__delBase;
                    return __del.UpdateProfileItem(profileRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(__delBase, ex);
                }
                catch(Ice.LocalException __ex)
                {
                    handleException__(__delBase, __ex, true, ref cnt);
                }
            }
        }

        /// <summary>
        /// Operation name for the multi-item update.
        /// </summary>
        private const string __UpdateProfileItems_name = "UpdateProfileItems";

        /// <summary>
        /// Blocking multi-item update without context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest)
        {
            return UpdateProfileItems(profilesRequest, null, false);
        }

        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            return UpdateProfileItems(profilesRequest, context__, true);
        }

        /// <summary>
        /// Retry loop for UpdateProfileItems, returning ResultContainer like the single-item form.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, global::System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ __delBase = null;
                try
                {
                    // Same twoway requirement, since the caller waits for the ResultContainer.
                    checkTwowayOnly__(__UpdateProfileItems_name);
                    __delBase = getDelegate__(false);
                    ProfileServantDel_ __del = (ProfileServantDel_)__delBase;
                    return __del.UpdateProfileItems(profilesRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(__delBase, ex);
                }
                catch(Ice.LocalException __ex)
                {
                    handleException__(__delBase, __ex, true, ref cnt);
                }
            }
        }
        #endregion

        #region Asynchronous operations

        /// <summary>
        /// Starts GetProfileItems with no context and no callback. The outcome is collected by
        /// passing the returned result to end_GetProfileItems.
        /// </summary>
        public Ice.AsyncResult<Callback_ProfileServant_GetProfileItems> begin_GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest)
        {
            return begin_GetProfileItems(profileItemsRequest, null, false, null, null);
        }

        /// <summary>
        /// Typed start with an explicit context; it takes no AsyncCallback.
        /// </summary>
        public Ice.AsyncResult<Callback_ProfileServant_GetProfileItems> begin_GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetProfileItems(profileItemsRequest, ctx__, true, null, null);
        }

        /// <summary>
        /// Untyped variant taking an Ice.AsyncCallback and a cookie; the cookie is handed to the
        /// outgoing call object along with the completion handler.
        /// </summary>
        public Ice.AsyncResult begin_GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetProfileItems(profileItemsRequest, null, false, cb__, cookie__);
        }

        /// <summary>
        /// Explicit context plus callback and cookie; explicitContext__ is true, so the context is
        /// prepared as explicitly supplied.
        /// </summary>
        public Ice.AsyncResult begin_GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetProfileItems(profileItemsRequest, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Blocks until the reply to a GetProfileItems call begun on this proxy is in, then decodes
        /// and returns the result or throws.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult end_GetProfileItems(Ice.AsyncResult r__)
        {
            // The cast throws InvalidCastException if r__ is not an outgoing-call result.
            IceInternal.OutgoingAsync __result = (IceInternal.OutgoingAsync)r__;
            // Checks r__ against this proxy and this operation's name, so a result begun for
            // another operation is not decoded as a GetProfileItems reply.
            IceInternal.OutgoingAsyncBase.check__(__result, this, __GetProfileItems_name);
            // wait__ blocks until the call completes. A false return means the reply does not
            // carry a normal result.
            bool ok__ = __result.wait__();
            if(!ok__)
            {
                try
                {
                    // Raises the exception carried in the reply so it can be caught and rewrapped
                    // just below.
                    __result.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    // Every user exception is rewrapped as UnknownUserException, keeping its Ice
                    // type name and the original as the inner exception.
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult result__;
            IceInternal.BasicStream istr__ = __result.istr__;
            // The reply parameters sit in one encapsulation; the reads below must stay between
            // startReadEncaps and endReadEncaps.
            istr__.startReadEncaps();
            // The result is a class instance, so it is read through a patcher tied to its type id.
            // The patcher's value is only set once the instance has been resolved.
            IceInternal.ParamPatcher<GetProfileItemsResult> result__PP__ = new IceInternal.ParamPatcher<GetProfileItemsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetProfileItemsResult");
            istr__.readObject(result__PP__);
            // Must run before endReadEncaps and before reading the patcher's value; it resolves
            // the class instances still pending in the stream.
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            result__ = result__PP__.value;
            return result__;
        }

        /// <summary>
        /// Sets up the outgoing call, attaches the optional callback, marshals the request and
        /// sends it. Local errors in the try block are stored on the result instead of thrown, so
        /// the caller meets them in end_ or the exception callback.
        /// </summary>
        private Ice.AsyncResult<Callback_ProfileServant_GetProfileItems> begin_GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            // Placed before the try, so a proxy that cannot take replies makes begin_ throw at
            // once rather than return a failed result.
            checkAsyncTwowayOnly__(__GetProfileItems_name);
            // GetProfileItems_completed__ is registered here as the handler that turns the raw
            // reply into typed callbacks.
            IceInternal.TwowayOutgoingAsync<Callback_ProfileServant_GetProfileItems> result__ = new IceInternal.TwowayOutgoingAsync<Callback_ProfileServant_GetProfileItems>(this, __GetProfileItems_name, GetProfileItems_completed__, cookie__);
            if(cb__ != null)
            {
                // Attached before the request is sent, so the callback is registered no matter how
                // soon the call completes.
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                // Writes the request header with operation name, Normal mode and context, and
                // opens the parameter encapsulation that endWriteEncaps closes.
                result__.prepare__(__GetProfileItems_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result__.ostr__;
                // The request is written as a class instance. writePendingObjects must follow it
                // so the instance and anything it references are in the stream before the
                // encapsulation ends.
                ostr__.writeObject(profileItemsRequest);
                ostr__.writePendingObjects();
                ostr__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                // Failures while preparing or sending are recorded on the result object, and the
                // method still returns it normally.
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Connects the untyped completion to the typed callbacks. It decodes through
        /// end_GetProfileItems and then calls at most one of excb__ or cb__, each of which may be
        /// null.
        /// </summary>
        private void GetProfileItems_completed__(Ice.AsyncResult r__, Callback_ProfileServant_GetProfileItems cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult ret__;
            try
            {
                ret__ = end_GetProfileItems(r__);
            }
            catch(Ice.Exception ex__)
            {
                // Any Ice.Exception from end_, local or a rewrapped user exception, goes to the
                // exception callback. With no exception callback it is not rethrown.
                if(excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            // Reached only after a successful decode; a null success callback simply discards the
            // result.
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        /// <summary>
        /// Starts SendAction with neither context nor callback.
        /// </summary>
        public Ice.AsyncResult<Callback_ProfileServant_SendAction> begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest)
        {
            return begin_SendAction(profileActionRequest, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ProfileServant_SendAction> begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SendAction(profileActionRequest, ctx__, true, null, null);
        }

        /// <summary>
        /// Callback-and-cookie form of SendAction without a context.
        /// </summary>
        public Ice.AsyncResult begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendAction(profileActionRequest, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendAction(profileActionRequest, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Decodes a SendAction reply. Same wait, check, user-exception rewrap and patcher sequence
        /// as end_GetProfileItems, yielding SendActionResult.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult end_SendAction(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync __result = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(__result, this, __SendAction_name);
            bool ok__ = __result.wait__();
            if(!ok__)
            {
                try
                {
                    __result.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult result__;
            IceInternal.BasicStream istr__ = __result.istr__;
            istr__.startReadEncaps();
            // Patcher tied to the SendActionResult type id; its value is read only after
            // readPendingObjects.
            IceInternal.ParamPatcher<SendActionResult> result__PP__ = new IceInternal.ParamPatcher<SendActionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult");
            istr__.readObject(result__PP__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            result__ = result__PP__.value;
            return result__;
        }

        /// <summary>
        /// Marshals one profile action request and sends it. The twoway check throws directly, and
        /// later local failures are stored on the result.
        /// </summary>
        private Ice.AsyncResult<Callback_ProfileServant_SendAction> begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__SendAction_name);
            IceInternal.TwowayOutgoingAsync<Callback_ProfileServant_SendAction> result__ = new IceInternal.TwowayOutgoingAsync<Callback_ProfileServant_SendAction>(this, __SendAction_name, SendAction_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__SendAction_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result__.ostr__;
                ostr__.writeObject(profileActionRequest);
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
        /// Routes a completed SendAction either to the exception callback or, after a successful
        /// decode, to the typed success callback.
        /// </summary>
        private void SendAction_completed__(Ice.AsyncResult r__, Callback_ProfileServant_SendAction cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult ret__;
            try
            {
                ret__ = end_SendAction(r__);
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
        /// Starts the batch action call without context or callback.
        /// </summary>
        public Ice.AsyncResult<Callback_ProfileServant_SendActions> begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest)
        {
            return begin_SendActions(profileActionsRequest, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ProfileServant_SendActions> begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SendActions(profileActionsRequest, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendActions(profileActionsRequest, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendActions(profileActionsRequest, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Decodes a SendActions reply into SendActionsResult, rewrapping any user exception as
        /// UnknownUserException.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult end_SendActions(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync __result = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(__result, this, __SendActions_name);
            bool ok__ = __result.wait__();
            if(!ok__)
            {
                try
                {
                    __result.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult result__;
            IceInternal.BasicStream istr__ = __result.istr__;
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<SendActionsResult> result__PP__ = new IceInternal.ParamPatcher<SendActionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult");
            istr__.readObject(result__PP__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            result__ = result__PP__.value;
            return result__;
        }

        /// <summary>
        /// Marshals the batch request as a class instance, closes the encapsulation and sends it.
        /// Errors raised inside the try are stored on the result.
        /// </summary>
        private Ice.AsyncResult<Callback_ProfileServant_SendActions> begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__SendActions_name);
            IceInternal.TwowayOutgoingAsync<Callback_ProfileServant_SendActions> result__ = new IceInternal.TwowayOutgoingAsync<Callback_ProfileServant_SendActions>(this, __SendActions_name, SendActions_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__SendActions_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result__.ostr__;
                ostr__.writeObject(profileActionsRequest);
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
        /// Completion bridge for SendActions; an exception from end_SendActions stops the success
        /// callback from running.
        /// </summary>
        private void SendActions_completed__(Ice.AsyncResult r__, Callback_ProfileServant_SendActions cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult ret__;
            try
            {
                ret__ = end_SendActions(r__);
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
        /// Starts the single-item update without context or callback.
        /// </summary>
        public Ice.AsyncResult<Callback_ProfileServant_UpdateProfileItem> begin_UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest)
        {
            return begin_UpdateProfileItem(profileRequest, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ProfileServant_UpdateProfileItem> begin_UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_UpdateProfileItem(profileRequest, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateProfileItem(profileRequest, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateProfileItem(profileRequest, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Decodes an UpdateProfileItem reply into ResultContainer through the same encapsulation
        /// and patcher sequence.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer end_UpdateProfileItem(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync __result = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(__result, this, __UpdateProfileItem_name);
            bool ok__ = __result.wait__();
            if(!ok__)
            {
                try
                {
                    __result.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer result__;
            IceInternal.BasicStream istr__ = __result.istr__;
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<ResultContainer> result__PP__ = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
            istr__.readObject(result__PP__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            result__ = result__PP__.value;
            return result__;
        }

        /// <summary>
        /// Sends the single-item update request, with the same ordering of check, callback
        /// registration, marshaling and send as the other begin_ workers.
        /// </summary>
        private Ice.AsyncResult<Callback_ProfileServant_UpdateProfileItem> begin_UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__UpdateProfileItem_name);
            IceInternal.TwowayOutgoingAsync<Callback_ProfileServant_UpdateProfileItem> result__ = new IceInternal.TwowayOutgoingAsync<Callback_ProfileServant_UpdateProfileItem>(this, __UpdateProfileItem_name, UpdateProfileItem_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__UpdateProfileItem_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result__.ostr__;
                ostr__.writeObject(profileRequest);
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
        /// Completion bridge for UpdateProfileItem, calling at most one of the two callbacks.
        /// </summary>
        private void UpdateProfileItem_completed__(Ice.AsyncResult r__, Callback_ProfileServant_UpdateProfileItem cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer ret__;
            try
            {
                ret__ = end_UpdateProfileItem(r__);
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
        /// Starts the multi-item update without context or callback.
        /// </summary>
        public Ice.AsyncResult<Callback_ProfileServant_UpdateProfileItems> begin_UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest)
        {
            return begin_UpdateProfileItems(profilesRequest, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ProfileServant_UpdateProfileItems> begin_UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_UpdateProfileItems(profilesRequest, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateProfileItems(profilesRequest, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateProfileItems(profilesRequest, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Decodes an UpdateProfileItems reply; the result type matches end_UpdateProfileItem, but
        /// check__ compares against this operation's own name.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer end_UpdateProfileItems(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync __result = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(__result, this, __UpdateProfileItems_name);
            bool ok__ = __result.wait__();
            if(!ok__)
            {
                try
                {
                    __result.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer result__;
            IceInternal.BasicStream istr__ = __result.istr__;
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<ResultContainer> result__PP__ = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
            istr__.readObject(result__PP__);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            result__ = result__PP__.value;
            return result__;
        }

        /// <summary>
        /// Sends the multi-item update request; local errors during marshaling or sending are
        /// stored on the returned result.
        /// </summary>
        private Ice.AsyncResult<Callback_ProfileServant_UpdateProfileItems> begin_UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, global::System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__UpdateProfileItems_name);
            IceInternal.TwowayOutgoingAsync<Callback_ProfileServant_UpdateProfileItems> result__ = new IceInternal.TwowayOutgoingAsync<Callback_ProfileServant_UpdateProfileItems>(this, __UpdateProfileItems_name, UpdateProfileItems_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__UpdateProfileItems_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result__.ostr__;
                ostr__.writeObject(profilesRequest);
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
        /// Completion bridge for UpdateProfileItems.
        /// </summary>
        private void UpdateProfileItems_completed__(Ice.AsyncResult r__, Callback_ProfileServant_UpdateProfileItems cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer ret__;
            try
            {
                ret__ = end_UpdateProfileItems(r__);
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
        /// Returns null for null, and b itself when it already implements ProfileServantPrx.
        /// Otherwise it asks the remote object through ice_isA whether it supports this interface
        /// and, on yes, wraps a copy of b; on no it returns null.
        /// </summary>
        public new static ProfileServantPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ProfileServantPrx d = b as ProfileServantPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                ProfileServantPrxHelper result = new ProfileServantPrxHelper();
                result.copyFrom__(b);
                d = result;
            }
            return d;
        }

        /// <summary>
        /// Same as the previous cast, but the context is sent along with the remote ice_isA check.
        /// </summary>
        public new static ProfileServantPrx checkedCast(Ice.ObjectPrx b, global::System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            ProfileServantPrx d = b as ProfileServantPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                ProfileServantPrxHelper result = new ProfileServantPrxHelper();
                result.copyFrom__(b);
                d = result;
            }
            return d;
        }

        /// <summary>
        /// Builds a proxy for facet f first. Unlike the facet-less form, it asks the remote side
        /// even when b is already typed, and a missing facet gives null rather than an error.
        /// </summary>
        public new static ProfileServantPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            // Only FacetNotExistException is absorbed here; other failures of the remote check
            // reach the caller.
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ProfileServantPrxHelper result = new ProfileServantPrxHelper();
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
        /// Facet cast whose remote type check carries the given context.
        /// </summary>
        public new static ProfileServantPrx checkedCast(Ice.ObjectPrx b, string f, global::System.Collections.Generic.Dictionary<string, string> ctx)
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
                    ProfileServantPrxHelper result = new ProfileServantPrxHelper();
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
        /// Makes no remote call: a typed proxy is returned as is, any other non-null proxy is
        /// copied into a new helper, and the remote type is not checked.
        /// </summary>
        public new static ProfileServantPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            ProfileServantPrx d = b as ProfileServantPrx;
            if(d == null)
            {
                ProfileServantPrxHelper result = new ProfileServantPrxHelper();
                result.copyFrom__(b);
                d = result;
            }
            return d;
        }

        /// <summary>
        /// Always builds a new helper for facet f, even when b is already typed, with no remote
        /// check.
        /// </summary>
        public new static ProfileServantPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ProfileServantPrxHelper result = new ProfileServantPrxHelper();
            result.copyFrom__(bb);
            return result;
        }

        /// <summary>
        /// Entry 0 of ids__ is this interface's own type id, which the checked casts send to
        /// ice_isA.
        /// </summary>
        public new static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Factory override for this interface's marshaling delegate; the synchronous workers cast
        /// whatever getDelegate__ yields to ProfileServantDel_.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ProfileServantDelM_();
        }

        /// <summary>
        /// Factory override for the other delegate kind, which must also implement
        /// ProfileServantDel_ for the synchronous casts to succeed.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ProfileServantDelD_();
        }

        /// <summary>
        /// Type ids this interface answers to. Entry 0 must stay the interface's own id because
        /// ice_staticId reads it by index.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ProfileServant",
            "::Ice::Object"
        };

        /// <summary>
        /// Writes a typed proxy onto an internal stream, for proxies embedded in other messages.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, ProfileServantPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy on the stream comes back as null. Otherwise the generic proxy is copied
        /// into a new helper without any remote type check.
        /// </summary>
        public static ProfileServantPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ProfileServantPrxHelper result = new ProfileServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Same write as write__, but on the public Ice.OutputStream type.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ProfileServantPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Public-stream counterpart of read__, with the same null handling and unchecked wrapping.
        /// </summary>
        public static ProfileServantPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ProfileServantPrxHelper result = new ProfileServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
#pragma warning restore 1591
