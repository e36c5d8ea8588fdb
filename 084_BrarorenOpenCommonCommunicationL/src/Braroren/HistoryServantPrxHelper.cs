/*
 * Client-side proxy for a remote history service reached through the Ice runtime, with five
 * two-way operations: two reads that return their own result classes and three writes that return
 * a ResultContainer. Each operation can be called synchronously or through a begin_/end_ pair.
 * Synchronous calls get a delegate from the base class and loop, letting base-class handlers
 * decide after each local failure whether to try again or rethrow. Asynchronous calls encode the
 * request class into an outgoing stream and send it; the matching end_ method waits for and
 * decodes the reply class, and a private *_completed__ method feeds end_ into typed callbacks.
 * Static cast and stream helpers wrap any base proxy in this type, and ice_staticId with ids__
 * supplies the type id that checkedCast asks the server about.
 */
namespace Braroren
{
    namespace Open
    {
        namespace Common
        {
            namespace CommunicationLayer
            {
                namespace ContractsV2
                {
                    using global::System;
                    using global::System.Collections.Generic;
                    using global::System.Text;
                    using global::Ice;

                    /// <summary>
                    /// Sealed proxy type that inherits the runtime's generic proxy behavior and
                    /// implements HistoryServantPrx; it adds no instance fields, so every static
                    /// factory below creates an empty helper and fills it with copyFrom__ from
                    /// another proxy.
                    /// </summary>
                    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
                    [global::System.Runtime.InteropServices.ComVisibleAttribute(false)]
                    public sealed class HistoryServantPrxHelper : Ice.ObjectPrxHelperBase, HistoryServantPrx
                    {
                        /// <summary>
                        /// Operation names sent on the wire and passed to each two-way check, async
                        /// result and end_ check; each must match the server's operation name
                        /// exactly, and an end_ method uses the same constant to confirm that a
                        /// result belongs to its operation.
                        /// </summary>
                        private const string __GetHistoryItemData_name = "GetHistoryItemData";
                        private const string __GetHistoryItems_name = "GetHistoryItems";
                        private const string __SetHistoryItem_name = "SetHistoryItem";
                        private const string __SetHistoryItemData_name = "SetHistoryItemData";
                        private const string __SetHistoryItems_name = "SetHistoryItems";

#region Synchronous operations
                        /// <summary>
                        /// Overload without a context: passes explicitContext__ false, so the
                        /// delegate receives a null context and the runtime is told that the caller
                        /// supplied none.
                        /// </summary>
                        public GetHistoryItemDataResult GetHistoryItemData(GetHistoryItemDataRequest request)
                        {
                            return GetHistoryItemData(request, null, false);
                        }

                        /// <summary>
                        /// Overload with a context: passes explicitContext__ true even when
                        /// context__ is null; the private overload then replaces that null with the
                        /// shared empty context.
                        /// </summary>
                        public GetHistoryItemDataResult GetHistoryItemData(GetHistoryItemDataRequest request, Dictionary<string, string> context__)
                        {
                            return GetHistoryItemData(request, context__, true);
                        }

                        /// <summary>
                        /// Shared body for both public overloads. For example,
                        /// GetHistoryItemData(req, null) arrives with true and null, so it is sent
                        /// with emptyContext_, while GetHistoryItemData(req) arrives with false and
                        /// its context stays null.
                        /// </summary>
                        private GetHistoryItemDataResult GetHistoryItemData(GetHistoryItemDataRequest request, Dictionary<string, string> context__, bool explicitContext__)
                        {
                            // The null is replaced only when the caller chose the context
                            // overload, so an explicit null means a context with no entries and
                            // not the absence of a context.
                            if(explicitContext__ && context__ == null)
                            {
                                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
                            }
                            // Retry counter that lives across loop passes; handleException__
                            // receives it by ref and updates it to decide whether one more attempt
                            // is allowed.
                            int cnt__ = 0;
                            // The loop ends only by returning a reply or by a handler throwing;
                            // when a handler absorbs the exception instead, the next pass starts a
                            // fresh attempt with a newly fetched delegate.
                            while(true)
                            {
                                // Reset on each pass so the handlers learn which delegate failed,
                                // or get null when the failure came before a delegate was
                                // obtained.
                                Ice.ObjectDel_ delBase__ = null;
                                try
                                {
                                    // Rejects the call before any network work when the proxy is
                                    // not two-way, because this operation needs a reply to produce
                                    // its result.
                                    checkTwowayOnly__(__GetHistoryItemData_name);
                                    // Fetches the current delegate from the base class; the cast
                                    // below holds because createDelegateM__ and createDelegateD__
                                    // both return history delegates.
                                    delBase__ = getDelegate__(false);
                                    HistoryServantDel_ del__ = (HistoryServantDel_)delBase__;
                                    // Performs the invocation through the delegate; only local
                                    // runtime exceptions are caught below, so anything else passes
                                    // straight to the caller.
                                    return del__.GetHistoryItemData(request, context__);
                                }
                                catch(IceInternal.LocalExceptionWrapper ex__)
                                {
                                    // This handler takes no counter, so any retry it allows is not
                                    // counted in cnt__; when it does not allow one, it throws and
                                    // the loop ends.
                                    handleExceptionWrapper__(delBase__, ex__);
                                }
                                catch(Ice.LocalException ex__)
                                {
                                    // Passes cnt__ by ref so the base class can count this attempt
                                    // and choose between another pass of the loop and rethrowing
                                    // ex__.
                                    handleException__(delBase__, ex__, true, ref cnt__);
                                }
                            }
                        }

                        /// <summary>
                        /// Same calling pattern as GetHistoryItemData, but sends a
                        /// GetHistoryItemsRequest and returns the server's GetHistoryItemsResult.
                        /// </summary>
                        public GetHistoryItemsResult GetHistoryItems(GetHistoryItemsRequest request)
                        {
                            return GetHistoryItems(request, null, false);
                        }

                        /// <summary>
                        /// Context overload; a null context__ here still counts as explicit and is
                        /// sent as an empty context.
                        /// </summary>
                        public GetHistoryItemsResult GetHistoryItems(GetHistoryItemsRequest request, Dictionary<string, string> context__)
                        {
                            return GetHistoryItems(request, context__, true);
                        }

                        /// <summary>
                        /// Same retry loop as GetHistoryItemData, and only the operation name and
                        /// the delegate method differ, so a change to the retry handling has to be
                        /// made in all five loops to keep them consistent.
                        /// </summary>
                        private GetHistoryItemsResult GetHistoryItems(GetHistoryItemsRequest request, Dictionary<string, string> context__, bool explicitContext__)
                        {
                            if(explicitContext__ && context__ == null)
                            {
                                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
                            }
                            // Starts at zero for each call, so retries counted in one invocation
                            // never use up the allowance of another.
                            int cnt__ = 0;
                            while(true)
                            {
                                Ice.ObjectDel_ delBase__ = null;
                                try
                                {
                                    // Checks with the GetHistoryItems name, so the resulting error
                                    // names this operation.
                                    checkTwowayOnly__(__GetHistoryItems_name);
                                    delBase__ = getDelegate__(false);
                                    HistoryServantDel_ del__ = (HistoryServantDel_)delBase__;
                                    // Returns straight out of the loop on success; no further
                                    // attempt follows a completed reply.
                                    return del__.GetHistoryItems(request, context__);
                                }
                                catch(IceInternal.LocalExceptionWrapper ex__)
                                {
                                    // Same handling as in GetHistoryItemData: either the loop runs
                                    // again or the handler throws.
                                    handleExceptionWrapper__(delBase__, ex__);
                                }
                                catch(Ice.LocalException ex__)
                                {
                                    // Updates the shared counter for this invocation only.
                                    handleException__(delBase__, ex__, true, ref cnt__);
                                }
                            }
                        }

                        /// <summary>
                        /// Write operation for one item; unlike the two reads, it returns the
                        /// shared ResultContainer type.
                        /// </summary>
                        public ResultContainer SetHistoryItem(SetHistoryItemRequest request)
                        {
                            return SetHistoryItem(request, null, false);
                        }

                        /// <summary>
                        /// Context overload for SetHistoryItem; null context__ is treated as
                        /// explicit.
                        /// </summary>
                        public ResultContainer SetHistoryItem(SetHistoryItemRequest request, Dictionary<string, string> context__)
                        {
                            return SetHistoryItem(request, context__, true);
                        }

                        /// <summary>
                        /// Same retry loop as the read operations; the write goes through the same
                        /// base-class handlers, so any retry it gets follows the same rules as a
                        /// read.
                        /// </summary>
                        private ResultContainer SetHistoryItem(SetHistoryItemRequest request, Dictionary<string, string> context__, bool explicitContext__)
                        {
                            if(explicitContext__ && context__ == null)
                            {
                                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
                            }
                            // Fresh retry counter for this invocation.
                            int cnt__ = 0;
                            while(true)
                            {
                                Ice.ObjectDel_ delBase__ = null;
                                try
                                {
                                    // Two-way check with the SetHistoryItem name; the
                                    // ResultContainer reply is why this operation cannot be sent
                                    // one-way.
                                    checkTwowayOnly__(__SetHistoryItem_name);
                                    delBase__ = getDelegate__(false);
                                    HistoryServantDel_ del__ = (HistoryServantDel_)delBase__;
                                    // The delegate sends the request and returns the decoded
                                    // ResultContainer.
                                    return del__.SetHistoryItem(request, context__);
                                }
                                catch(IceInternal.LocalExceptionWrapper ex__)
                                {
                                    // Retry without counting, or rethrow, as the base class
                                    // decides.
                                    handleExceptionWrapper__(delBase__, ex__);
                                }
                                catch(Ice.LocalException ex__)
                                {
                                    // Counted retry, or rethrow, as the base class decides.
                                    handleException__(delBase__, ex__, true, ref cnt__);
                                }
                            }
                        }

                        /// <summary>
                        /// Write operation for item data; returns a ResultContainer like the other
                        /// two writes.
                        /// </summary>
                        public ResultContainer SetHistoryItemData(SetHistoryItemDataRequest request)
                        {
                            return SetHistoryItemData(request, null, false);
                        }

                        /// <summary>
                        /// Context overload; explicitContext__ is true whatever context__ holds.
                        /// </summary>
                        public ResultContainer SetHistoryItemData(SetHistoryItemDataRequest request, Dictionary<string, string> context__)
                        {
                            return SetHistoryItemData(request, context__, true);
                        }

                        /// <summary>
                        /// Same retry loop as the others, keyed on the SetHistoryItemData name.
                        /// </summary>
                        private ResultContainer SetHistoryItemData(SetHistoryItemDataRequest request, Dictionary<string, string> context__, bool explicitContext__)
                        {
                            if(explicitContext__ && context__ == null)
                            {
                                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
                            }
                            // Counter local to this call.
                            int cnt__ = 0;
                            while(true)
                            {
                                Ice.ObjectDel_ delBase__ = null;
                                try
                                {
                                    // Fails before any delegate is fetched if the proxy is not
                                    // two-way.
                                    checkTwowayOnly__(__SetHistoryItemData_name);
                                    delBase__ = getDelegate__(false);
                                    HistoryServantDel_ del__ = (HistoryServantDel_)delBase__;
                                    // Delegate invocation; its ResultContainer is returned
                                    // unchanged.
                                    return del__.SetHistoryItemData(request, context__);
                                }
                                catch(IceInternal.LocalExceptionWrapper ex__)
                                {
                                    // Uncounted retry path.
                                    handleExceptionWrapper__(delBase__, ex__);
                                }
                                catch(Ice.LocalException ex__)
                                {
                                    // Counted retry path.
                                    handleException__(delBase__, ex__, true, ref cnt__);
                                }
                            }
                        }

                        /// <summary>
                        /// Batch write operation taking a SetHistoryItemsRequest; returns a
                        /// ResultContainer.
                        /// </summary>
                        public ResultContainer SetHistoryItems(SetHistoryItemsRequest request)
                        {
                            return SetHistoryItems(request, null, false);
                        }

                        /// <summary>
                        /// Context overload; null is replaced with the empty context in the private
                        /// overload.
                        /// </summary>
                        public ResultContainer SetHistoryItems(SetHistoryItemsRequest request, Dictionary<string, string> context__)
                        {
                            return SetHistoryItems(request, context__, true);
                        }

                        /// <summary>
                        /// Last of the five identical retry loops, keyed on the SetHistoryItems
                        /// name.
                        /// </summary>
                        private ResultContainer SetHistoryItems(SetHistoryItemsRequest request, Dictionary<string, string> context__, bool explicitContext__)
                        {
                            if(explicitContext__ && context__ == null)
                            {
                                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
                            }
                            // Counter local to this call.
                            int cnt__ = 0;
                            while(true)
                            {
                                Ice.ObjectDel_ delBase__ = null;
                                try
                                {
                                    // Two-way check using the SetHistoryItems name.
                                    checkTwowayOnly__(__SetHistoryItems_name);
                                    delBase__ = getDelegate__(false);
                                    HistoryServantDel_ del__ = (HistoryServantDel_)delBase__;
                                    // Delegate invocation and return of its ResultContainer.
                                    return del__.SetHistoryItems(request, context__);
                                }
                                catch(IceInternal.LocalExceptionWrapper ex__)
                                {
                                    // Uncounted retry path.
                                    handleExceptionWrapper__(delBase__, ex__);
                                }
                                catch(Ice.LocalException ex__)
                                {
                                    // Counted retry path.
                                    handleException__(delBase__, ex__, true, ref cnt__);
                                }
                            }
                        }
#endregion

#region Asynchronous operations
                        /// <summary>
                        /// Typed result without a context or callback; callers attach success and
                        /// exception callbacks to the returned object.
                        /// </summary>
                        public Ice.AsyncResult<Callback_HistoryServant_GetHistoryItemData> begin_GetHistoryItemData(GetHistoryItemDataRequest request)
                        {
                            return begin_GetHistoryItemData(request, null, false, null, null);
                        }

                        /// <summary>
                        /// Typed variant with a context; explicitContext__ is true even if ctx__ is
                        /// null.
                        /// </summary>
                        public Ice.AsyncResult<Callback_HistoryServant_GetHistoryItemData> begin_GetHistoryItemData(GetHistoryItemDataRequest request, Dictionary<string, string> ctx__)
                        {
                            return begin_GetHistoryItemData(request, ctx__, true, null, null);
                        }

                        /// <summary>
                        /// Untyped variant for a plain AsyncCallback; cookie__ is stored on the
                        /// result so the caller's callback can read it back.
                        /// </summary>
                        public Ice.AsyncResult begin_GetHistoryItemData(GetHistoryItemDataRequest request, Ice.AsyncCallback cb__, object cookie__)
                        {
                            return begin_GetHistoryItemData(request, null, false, cb__, cookie__);
                        }

                        /// <summary>
                        /// Untyped variant that also carries a context.
                        /// </summary>
                        public Ice.AsyncResult begin_GetHistoryItemData(GetHistoryItemDataRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
                        {
                            return begin_GetHistoryItemData(request, ctx__, true, cb__, cookie__);
                        }

                        /// <summary>
                        /// Completes an asynchronous GetHistoryItemData and returns the decoded
                        /// reply, waiting if the reply has not arrived yet.
                        /// </summary>
                        public GetHistoryItemDataResult end_GetHistoryItemData(Ice.AsyncResult r__)
                        {
                            // The cast throws InvalidCastException if r__ did not come from an
                            // outgoing request.
                            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
                            // Verifies that r__ was started by this proxy for this operation, so a
                            // mismatched begin_/end_ pair fails here instead of decoding the wrong
                            // reply.
                            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetHistoryItemData_name);
                            // A false result from wait__ means the reply carries a user exception
                            // rather than a return value.
                            if(!outAsync__.wait__())
                            {
                                try
                                {
                                    // Rethrows the user exception from the reply so it can be
                                    // caught by type just below.
                                    outAsync__.throwUserException__();
                                }
                                catch(Ice.UserException ex__)
                                {
                                    // The operation declares no user exceptions, so any that
                                    // arrives becomes an UnknownUserException carrying the
                                    // original's name and the original as inner exception.
                                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                }
                            }
                            // Stays null unless the reply holds an instance.
                            GetHistoryItemDataResult ret__ = default(GetHistoryItemDataResult);
                            // The reply stream must be opened as an encapsulation before anything
                            // in it is read, and closed after.
                            IceInternal.BasicStream is__ = outAsync__.istr__;
                            is__.startReadEncaps();
                            // The reply is a class instance that the stream may only resolve
                            // later, so a patcher receives it; the type id lets the patcher reject
                            // an instance of an unrelated class.
                            IceInternal.ParamPatcher<GetHistoryItemDataResult> ret__PP = new IceInternal.ParamPatcher<GetHistoryItemDataResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemDataResult");
                            is__.readObject(ret__PP);
                            // Must come before endReadEncaps: referenced instances are only fully
                            // read and patched here, so ret__PP.value is not final until this call
                            // returns.
                            is__.readPendingObjects();
                            is__.endReadEncaps();
                            // The cast matches the type the patcher was built for; a null reply
                            // gives null.
                            ret__ = (GetHistoryItemDataResult)ret__PP.value;
                            return ret__;
                        }

                        /// <summary>
                        /// Shared body of the four begin_ overloads. Local errors while preparing
                        /// or sending are not thrown; they are stored on the returned result and
                        /// surface from end_GetHistoryItemData or through the exception callback.
                        /// </summary>
                        private Ice.AsyncResult<Callback_HistoryServant_GetHistoryItemData> begin_GetHistoryItemData(GetHistoryItemDataRequest request, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
                        {
                            // Throws to the caller of begin_ itself, before any result object
                            // exists, when the proxy is not two-way.
                            checkAsyncTwowayOnly__(__GetHistoryItemData_name);
                            // GetHistoryItemData_completed__ is registered here so typed callbacks
                            // attached later receive the decoded reply.
                            IceInternal.TwowayOutgoingAsync<Callback_HistoryServant_GetHistoryItemData> result__ = new IceInternal.TwowayOutgoingAsync<Callback_HistoryServant_GetHistoryItemData>(this, __GetHistoryItemData_name, GetHistoryItemData_completed__, cookie__);
                            // Only the untyped overloads pass cb__; the typed ones pass null and
                            // rely on callbacks attached to the returned result.
                            if(cb__ != null)
                            {
                                result__.whenCompletedWithAsyncCallback(cb__);
                            }
                            try
                            {
                                // Writes the request header and opens the parameter encapsulation;
                                // ctx__ and explicitContext__ follow the same rule as in the
                                // synchronous calls.
                                result__.prepare__(__GetHistoryItemData_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                                IceInternal.BasicStream os__ = result__.ostr__;
                                // The request is a class instance and is written by reference;
                                // writePendingObjects then writes the instances themselves, and
                                // only after that may the encapsulation be closed.
                                os__.writeObject(request);
                                os__.writePendingObjects();
                                os__.endWriteEncaps();
                                // Reached only once the whole request is encoded.
                                result__.send__(true);
                            }
                            catch(Ice.LocalException ex__)
                            {
                                // Records the failure on the result so it reaches the caller the
                                // same way a failed reply would.
                                result__.exceptionAsync__(ex__);
                            }
                            // Returned in every case, failed or not.
                            return result__;
                        }

                        /// <summary>
                        /// Bridge from the untyped result to the typed callbacks:
                        /// end_GetHistoryItemData decodes or throws, then at most one of the two
                        /// callbacks runs.
                        /// </summary>
                        private void GetHistoryItemData_completed__(Ice.AsyncResult r__, Callback_HistoryServant_GetHistoryItemData cb__, Ice.ExceptionCallback excb__)
                        {
                            // Default value kept only until end_ succeeds.
                            GetHistoryItemDataResult result__ = default(GetHistoryItemDataResult);
                            try
                            {
                                // Any Ice exception from end_, local or the UnknownUserException
                                // it raises, is routed to excb__.
                                result__ = end_GetHistoryItemData(r__);
                            }
                            catch(Ice.Exception ex__)
                            {
                                // When excb__ is null the exception is dropped without any further
                                // notice.
                                if(excb__ != null)
                                {
                                    excb__.Invoke(ex__);
                                }
                                // Returning here keeps the success callback from running with the
                                // default null result.
                                return;
                            }
                            // A null cb__ means the caller attached no success callback.
                            if(cb__ != null)
                            {
                                cb__.Invoke(result__);
                            }
                        }

                        /// <summary>
                        /// Typed result for GetHistoryItems, no context.
                        /// </summary>
                        public Ice.AsyncResult<Callback_HistoryServant_GetHistoryItems> begin_GetHistoryItems(GetHistoryItemsRequest request)
                        {
                            return begin_GetHistoryItems(request, null, false, null, null);
                        }

                        /// <summary>
                        /// Typed result with an explicit context.
                        /// </summary>
                        public Ice.AsyncResult<Callback_HistoryServant_GetHistoryItems> begin_GetHistoryItems(GetHistoryItemsRequest request, Dictionary<string, string> ctx__)
                        {
                            return begin_GetHistoryItems(request, ctx__, true, null, null);
                        }

                        /// <summary>
                        /// Untyped result for a plain AsyncCallback and cookie.
                        /// </summary>
                        public Ice.AsyncResult begin_GetHistoryItems(GetHistoryItemsRequest request, Ice.AsyncCallback cb__, object cookie__)
                        {
                            return begin_GetHistoryItems(request, null, false, cb__, cookie__);
                        }

                        /// <summary>
                        /// Untyped result with an explicit context.
                        /// </summary>
                        public Ice.AsyncResult begin_GetHistoryItems(GetHistoryItemsRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
                        {
                            return begin_GetHistoryItems(request, ctx__, true, cb__, cookie__);
                        }

                        /// <summary>
                        /// Same decoding steps as end_GetHistoryItemData, but produces a
                        /// GetHistoryItemsResult and checks against the GetHistoryItems name.
                        /// </summary>
                        public GetHistoryItemsResult end_GetHistoryItems(Ice.AsyncResult r__)
                        {
                            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
                            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetHistoryItems_name);
                            // False means the reply is a user exception.
                            if(!outAsync__.wait__())
                            {
                                try
                                {
                                    outAsync__.throwUserException__();
                                }
                                catch(Ice.UserException ex__)
                                {
                                    // No user exceptions are declared, so any that arrives is
                                    // wrapped as unknown.
                                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                }
                            }
                            GetHistoryItemsResult ret__ = default(GetHistoryItemsResult);
                            IceInternal.BasicStream is__ = outAsync__.istr__;
                            is__.startReadEncaps();
                            // The patcher's type id is the GetHistoryItemsResult id, so a reply of
                            // another class is rejected.
                            IceInternal.ParamPatcher<GetHistoryItemsResult> ret__PP = new IceInternal.ParamPatcher<GetHistoryItemsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetHistoryItemsResult");
                            is__.readObject(ret__PP);
                            // Completes any pending instances before the encapsulation is closed.
                            is__.readPendingObjects();
                            is__.endReadEncaps();
                            // Final value after patching; null if the reply held none.
                            ret__ = (GetHistoryItemsResult)ret__PP.value;
                            return ret__;
                        }

                        /// <summary>
                        /// Encodes the GetHistoryItemsRequest and sends it; local failures go onto
                        /// the returned result.
                        /// </summary>
                        private Ice.AsyncResult<Callback_HistoryServant_GetHistoryItems> begin_GetHistoryItems(GetHistoryItemsRequest request, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
                        {
                            // Thrown directly to the caller when the proxy is not two-way.
                            checkAsyncTwowayOnly__(__GetHistoryItems_name);
                            // Registers GetHistoryItems_completed__ for typed callbacks.
                            IceInternal.TwowayOutgoingAsync<Callback_HistoryServant_GetHistoryItems> result__ = new IceInternal.TwowayOutgoingAsync<Callback_HistoryServant_GetHistoryItems>(this, __GetHistoryItems_name, GetHistoryItems_completed__, cookie__);
                            if(cb__ != null)
                            {
                                result__.whenCompletedWithAsyncCallback(cb__);
                            }
                            try
                            {
                                // Header and context written as for the other operations.
                                result__.prepare__(__GetHistoryItems_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                                IceInternal.BasicStream os__ = result__.ostr__;
                                // Request instance followed by its pending instances, then the
                                // encapsulation is closed.
                                os__.writeObject(request);
                                os__.writePendingObjects();
                                os__.endWriteEncaps();
                                result__.send__(true);
                            }
                            catch(Ice.LocalException ex__)
                            {
                                // Failure is stored, not thrown.
                                result__.exceptionAsync__(ex__);
                            }
                            return result__;
                        }

                        /// <summary>
                        /// Routes the outcome of end_GetHistoryItems to exactly one callback, if
                        /// that callback is set.
                        /// </summary>
                        private void GetHistoryItems_completed__(Ice.AsyncResult r__, Callback_HistoryServant_GetHistoryItems cb__, Ice.ExceptionCallback excb__)
                        {
                            GetHistoryItemsResult result__ = default(GetHistoryItemsResult);
                            try
                            {
                                // Throws on failure, skipping the success branch.
                                result__ = end_GetHistoryItems(r__);
                            }
                            catch(Ice.Exception ex__)
                            {
                                if(excb__ != null)
                                {
                                    excb__.Invoke(ex__);
                                }
                                // The success callback never sees a failed call.
                                return;
                            }
                            if(cb__ != null)
                            {
                                // Receives the decoded GetHistoryItemsResult.
                                cb__.Invoke(result__);
                            }
                        }

                        /// <summary>
                        /// Typed result for SetHistoryItem, no context.
                        /// </summary>
                        public Ice.AsyncResult<Callback_HistoryServant_SetHistoryItem> begin_SetHistoryItem(SetHistoryItemRequest request)
                        {
                            return begin_SetHistoryItem(request, null, false, null, null);
                        }

                        /// <summary>
                        /// Typed result with an explicit context.
                        /// </summary>
                        public Ice.AsyncResult<Callback_HistoryServant_SetHistoryItem> begin_SetHistoryItem(SetHistoryItemRequest request, Dictionary<string, string> ctx__)
                        {
                            return begin_SetHistoryItem(request, ctx__, true, null, null);
                        }

                        /// <summary>
                        /// Untyped result for a plain AsyncCallback and cookie.
                        /// </summary>
                        public Ice.AsyncResult begin_SetHistoryItem(SetHistoryItemRequest request, Ice.AsyncCallback cb__, object cookie__)
                        {
                            return begin_SetHistoryItem(request, null, false, cb__, cookie__);
                        }

                        /// <summary>
                        /// Untyped result with an explicit context.
                        /// </summary>
                        public Ice.AsyncResult begin_SetHistoryItem(SetHistoryItemRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
                        {
                            return begin_SetHistoryItem(request, ctx__, true, cb__, cookie__);
                        }

                        /// <summary>
                        /// Decodes the ResultContainer reply for SetHistoryItem after checking that
                        /// r__ belongs to that operation.
                        /// </summary>
                        public ResultContainer end_SetHistoryItem(Ice.AsyncResult r__)
                        {
                            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
                            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __SetHistoryItem_name);
                            // False means the reply is a user exception.
                            if(!outAsync__.wait__())
                            {
                                try
                                {
                                    outAsync__.throwUserException__();
                                }
                                catch(Ice.UserException ex__)
                                {
                                    // Wrapped as unknown because none are declared.
                                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                }
                            }
                            ResultContainer ret__ = default(ResultContainer);
                            IceInternal.BasicStream is__ = outAsync__.istr__;
                            is__.startReadEncaps();
                            // Patcher keyed on the ResultContainer type id, shared by all three
                            // write operations.
                            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                            is__.readObject(ret__PP);
                            // Completes pending instances before closing the encapsulation.
                            is__.readPendingObjects();
                            is__.endReadEncaps();
                            // Null if the reply held no instance.
                            ret__ = (ResultContainer)ret__PP.value;
                            return ret__;
                        }

                        /// <summary>
                        /// Encodes and sends a SetHistoryItemRequest; failures are delivered
                        /// through the result.
                        /// </summary>
                        private Ice.AsyncResult<Callback_HistoryServant_SetHistoryItem> begin_SetHistoryItem(SetHistoryItemRequest request, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
                        {
                            // Two-way check done before the result exists.
                            checkAsyncTwowayOnly__(__SetHistoryItem_name);
                            // Registers SetHistoryItem_completed__ for typed callbacks.
                            IceInternal.TwowayOutgoingAsync<Callback_HistoryServant_SetHistoryItem> result__ = new IceInternal.TwowayOutgoingAsync<Callback_HistoryServant_SetHistoryItem>(this, __SetHistoryItem_name, SetHistoryItem_completed__, cookie__);
                            if(cb__ != null)
                            {
                                result__.whenCompletedWithAsyncCallback(cb__);
                            }
                            try
                            {
                                // Header, mode and context written first.
                                result__.prepare__(__SetHistoryItem_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                                IceInternal.BasicStream os__ = result__.ostr__;
                                // Request instance, pending instances, then the encapsulation is
                                // closed, in that order.
                                os__.writeObject(request);
                                os__.writePendingObjects();
                                os__.endWriteEncaps();
                                result__.send__(true);
                            }
                            catch(Ice.LocalException ex__)
                            {
                                // Failure stored on the result.
                                result__.exceptionAsync__(ex__);
                            }
                            return result__;
                        }

                        /// <summary>
                        /// Calls end_SetHistoryItem and passes its ResultContainer or its exception
                        /// to the matching callback.
                        /// </summary>
                        private void SetHistoryItem_completed__(Ice.AsyncResult r__, Callback_HistoryServant_SetHistoryItem cb__, Ice.ExceptionCallback excb__)
                        {
                            ResultContainer result__ = default(ResultContainer);
                            try
                            {
                                // Throws on failure, skipping the success branch.
                                result__ = end_SetHistoryItem(r__);
                            }
                            catch(Ice.Exception ex__)
                            {
                                if(excb__ != null)
                                {
                                    excb__.Invoke(ex__);
                                }
                                // Prevents the success callback after a failure.
                                return;
                            }
                            if(cb__ != null)
                            {
                                // Receives the ResultContainer.
                                cb__.Invoke(result__);
                            }
                        }

                        /// <summary>
                        /// Typed result for SetHistoryItemData, no context.
                        /// </summary>
                        public Ice.AsyncResult<Callback_HistoryServant_SetHistoryItemData> begin_SetHistoryItemData(SetHistoryItemDataRequest request)
                        {
                            return begin_SetHistoryItemData(request, null, false, null, null);
                        }

                        /// <summary>
                        /// Typed result with an explicit context.
                        /// </summary>
                        public Ice.AsyncResult<Callback_HistoryServant_SetHistoryItemData> begin_SetHistoryItemData(SetHistoryItemDataRequest request, Dictionary<string, string> ctx__)
                        {
                            return begin_SetHistoryItemData(request, ctx__, true, null, null);
                        }

                        /// <summary>
                        /// Untyped result for a plain AsyncCallback and cookie.
                        /// </summary>
                        public Ice.AsyncResult begin_SetHistoryItemData(SetHistoryItemDataRequest request, Ice.AsyncCallback cb__, object cookie__)
                        {
                            return begin_SetHistoryItemData(request, null, false, cb__, cookie__);
                        }

                        /// <summary>
                        /// Untyped result with an explicit context.
                        /// </summary>
                        public Ice.AsyncResult begin_SetHistoryItemData(SetHistoryItemDataRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
                        {
                            return begin_SetHistoryItemData(request, ctx__, true, cb__, cookie__);
                        }

                        /// <summary>
                        /// Same decoding as end_SetHistoryItem, but checked against the
                        /// SetHistoryItemData name.
                        /// </summary>
                        public ResultContainer end_SetHistoryItemData(Ice.AsyncResult r__)
                        {
                            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
                            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __SetHistoryItemData_name);
                            // False means a user exception reply.
                            if(!outAsync__.wait__())
                            {
                                try
                                {
                                    outAsync__.throwUserException__();
                                }
                                catch(Ice.UserException ex__)
                                {
                                    // Wrapped as unknown.
                                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                }
                            }
                            ResultContainer ret__ = default(ResultContainer);
                            IceInternal.BasicStream is__ = outAsync__.istr__;
                            is__.startReadEncaps();
                            // Same ResultContainer type id as the other writes.
                            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                            is__.readObject(ret__PP);
                            // Must run before endReadEncaps.
                            is__.readPendingObjects();
                            is__.endReadEncaps();
                            // Decoded ResultContainer or null.
                            ret__ = (ResultContainer)ret__PP.value;
                            return ret__;
                        }

                        /// <summary>
                        /// Encodes and sends a SetHistoryItemDataRequest.
                        /// </summary>
                        private Ice.AsyncResult<Callback_HistoryServant_SetHistoryItemData> begin_SetHistoryItemData(SetHistoryItemDataRequest request, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
                        {
                            // Two-way check.
                            checkAsyncTwowayOnly__(__SetHistoryItemData_name);
                            // Registers SetHistoryItemData_completed__.
                            IceInternal.TwowayOutgoingAsync<Callback_HistoryServant_SetHistoryItemData> result__ = new IceInternal.TwowayOutgoingAsync<Callback_HistoryServant_SetHistoryItemData>(this, __SetHistoryItemData_name, SetHistoryItemData_completed__, cookie__);
                            if(cb__ != null)
                            {
                                result__.whenCompletedWithAsyncCallback(cb__);
                            }
                            try
                            {
                                // Header and context.
                                result__.prepare__(__SetHistoryItemData_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                                IceInternal.BasicStream os__ = result__.ostr__;
                                // Request instance and its pending instances.
                                os__.writeObject(request);
                                os__.writePendingObjects();
                                os__.endWriteEncaps();
                                result__.send__(true);
                            }
                            catch(Ice.LocalException ex__)
                            {
                                // Failure stored on the result.
                                result__.exceptionAsync__(ex__);
                            }
                            return result__;
                        }

                        /// <summary>
                        /// Feeds end_SetHistoryItemData into the typed callbacks.
                        /// </summary>
                        private void SetHistoryItemData_completed__(Ice.AsyncResult r__, Callback_HistoryServant_SetHistoryItemData cb__, Ice.ExceptionCallback excb__)
                        {
                            ResultContainer result__ = default(ResultContainer);
                            try
                            {
                                // Throws on failure.
                                result__ = end_SetHistoryItemData(r__);
                            }
                            catch(Ice.Exception ex__)
                            {
                                if(excb__ != null)
                                {
                                    excb__.Invoke(ex__);
                                }
                                // No success callback after a failure.
                                return;
                            }
                            if(cb__ != null)
                            {
                                // Receives the ResultContainer.
                                cb__.Invoke(result__);
                            }
                        }

                        /// <summary>
                        /// Typed result for SetHistoryItems, no context.
                        /// </summary>
                        public Ice.AsyncResult<Callback_HistoryServant_SetHistoryItems> begin_SetHistoryItems(SetHistoryItemsRequest request)
                        {
                            return begin_SetHistoryItems(request, null, false, null, null);
                        }

                        /// <summary>
                        /// Typed result with an explicit context.
                        /// </summary>
                        public Ice.AsyncResult<Callback_HistoryServant_SetHistoryItems> begin_SetHistoryItems(SetHistoryItemsRequest request, Dictionary<string, string> ctx__)
                        {
                            return begin_SetHistoryItems(request, ctx__, true, null, null);
                        }

                        /// <summary>
                        /// Untyped result for a plain AsyncCallback and cookie.
                        /// </summary>
                        public Ice.AsyncResult begin_SetHistoryItems(SetHistoryItemsRequest request, Ice.AsyncCallback cb__, object cookie__)
                        {
                            return begin_SetHistoryItems(request, null, false, cb__, cookie__);
                        }

                        /// <summary>
                        /// Untyped result with an explicit context.
                        /// </summary>
                        public Ice.AsyncResult begin_SetHistoryItems(SetHistoryItemsRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
                        {
                            return begin_SetHistoryItems(request, ctx__, true, cb__, cookie__);
                        }

                        /// <summary>
                        /// Same decoding as the other writes, checked against the SetHistoryItems
                        /// name.
                        /// </summary>
                        public ResultContainer end_SetHistoryItems(Ice.AsyncResult r__)
                        {
                            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
                            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __SetHistoryItems_name);
                            // False means a user exception reply.
                            if(!outAsync__.wait__())
                            {
                                try
                                {
                                    outAsync__.throwUserException__();
                                }
                                catch(Ice.UserException ex__)
                                {
                                    // Wrapped as unknown.
                                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                                }
                            }
                            ResultContainer ret__ = default(ResultContainer);
                            IceInternal.BasicStream is__ = outAsync__.istr__;
                            is__.startReadEncaps();
                            // ResultContainer type id.
                            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                            is__.readObject(ret__PP);
                            // Must run before endReadEncaps.
                            is__.readPendingObjects();
                            is__.endReadEncaps();
                            // Decoded ResultContainer or null.
                            ret__ = (ResultContainer)ret__PP.value;
                            return ret__;
                        }

                        /// <summary>
                        /// Encodes and sends a SetHistoryItemsRequest.
                        /// </summary>
                        private Ice.AsyncResult<Callback_HistoryServant_SetHistoryItems> begin_SetHistoryItems(SetHistoryItemsRequest request, Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
                        {
                            // Two-way check.
                            checkAsyncTwowayOnly__(__SetHistoryItems_name);
                            // Registers SetHistoryItems_completed__.
                            IceInternal.TwowayOutgoingAsync<Callback_HistoryServant_SetHistoryItems> result__ = new IceInternal.TwowayOutgoingAsync<Callback_HistoryServant_SetHistoryItems>(this, __SetHistoryItems_name, SetHistoryItems_completed__, cookie__);
                            if(cb__ != null)
                            {
                                result__.whenCompletedWithAsyncCallback(cb__);
                            }
                            try
                            {
                                // Header and context.
                                result__.prepare__(__SetHistoryItems_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                                IceInternal.BasicStream os__ = result__.ostr__;
                                // Request instance and its pending instances.
                                os__.writeObject(request);
                                os__.writePendingObjects();
                                os__.endWriteEncaps();
                                result__.send__(true);
                            }
                            catch(Ice.LocalException ex__)
                            {
                                // Failure stored on the result.
                                result__.exceptionAsync__(ex__);
                            }
                            return result__;
                        }

                        /// <summary>
                        /// Feeds end_SetHistoryItems into the typed callbacks.
                        /// </summary>
                        private void SetHistoryItems_completed__(Ice.AsyncResult r__, Callback_HistoryServant_SetHistoryItems cb__, Ice.ExceptionCallback excb__)
                        {
                            ResultContainer result__ = default(ResultContainer);
                            try
                            {
                                // Throws on failure.
                                result__ = end_SetHistoryItems(r__);
                            }
                            catch(Ice.Exception ex__)
                            {
                                if(excb__ != null)
                                {
                                    excb__.Invoke(ex__);
                                }
                                // No success callback after a failure.
                                return;
                            }
                            if(cb__ != null)
                            {
                                // Receives the ResultContainer.
                                cb__.Invoke(result__);
                            }
                        }
#endregion

                        /// <summary>
                        /// Returns null for a null proxy and b__ itself when it already implements
                        /// HistoryServantPrx. Otherwise it asks the server with ice_isA whether the
                        /// object supports this interface; that is a remote call and can throw
                        /// local exceptions.
                        /// </summary>
                        public static HistoryServantPrx checkedCast(Ice.ObjectPrx b__)
                        {
                            if(b__ == null)
                            {
                                return null;
                            }
                            // The as cast avoids a round trip when the proxy is already of this
                            // type.
                            HistoryServantPrx d__ = b__ as HistoryServantPrx;
                            if(d__ == null && b__.ice_isA(ice_staticId()))
                            {
                                // A new helper is filled by copyFrom__, so b__ is left unchanged
                                // and the new proxy takes over its settings.
                                HistoryServantPrxHelper h__ = new HistoryServantPrxHelper();
                                h__.copyFrom__(b__);
                                d__ = h__;
                            }
                            // Null here means the server answered that the object is not of this
                            // type.
                            return d__;
                        }

                        /// <summary>
                        /// Same as the one-argument form, but ctx__ is sent with the ice_isA
                        /// request.
                        /// </summary>
                        public static HistoryServantPrx checkedCast(Ice.ObjectPrx b__, Dictionary<string, string> ctx__)
                        {
                            if(b__ == null)
                            {
                                return null;
                            }
                            // Reuses b__ when it already has this type, with no remote call.
                            HistoryServantPrx d__ = b__ as HistoryServantPrx;
                            if(d__ == null && b__.ice_isA(ice_staticId(), ctx__))
                            {
                                HistoryServantPrxHelper h__ = new HistoryServantPrxHelper();
                                h__.copyFrom__(b__);
                                d__ = h__;
                            }
                            return d__;
                        }

                        /// <summary>
                        /// Facet form: always builds a facet proxy with ice_facet and always asks
                        /// the server, even when b__ already has this type; a missing facet gives
                        /// null instead of an exception.
                        /// </summary>
                        public static HistoryServantPrx checkedCast(Ice.ObjectPrx b__, string f__)
                        {
                            if(b__ == null)
                            {
                                return null;
                            }
                            // The check and the copy both use the facet proxy, so the returned
                            // proxy addresses facet f__ and not the default facet.
                            Ice.ObjectPrx bb__ = b__.ice_facet(f__);
                            try
                            {
                                // Remote type check against the facet.
                                if(bb__.ice_isA(ice_staticId()))
                                {
                                    HistoryServantPrxHelper h__ = new HistoryServantPrxHelper();
                                    h__.copyFrom__(bb__);
                                    return h__;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            // Reached both when the facet has another type and when it does not
                            // exist.
                            return null;
                        }

                        /// <summary>
                        /// Facet form with a context sent on the ice_isA request; same null results
                        /// as the form without a context.
                        /// </summary>
                        public static HistoryServantPrx checkedCast(Ice.ObjectPrx b__, string f__, Dictionary<string, string> ctx__)
                        {
                            if(b__ == null)
                            {
                                return null;
                            }
                            // Facet proxy shared by the check and the copy.
                            Ice.ObjectPrx bb__ = b__.ice_facet(f__);
                            try
                            {
                                if(bb__.ice_isA(ice_staticId(), ctx__))
                                {
                                    HistoryServantPrxHelper h__ = new HistoryServantPrxHelper();
                                    h__.copyFrom__(bb__);
                                    return h__;
                                }
                            }
                            catch(Ice.FacetNotExistException)
                            {
                            }
                            return null;
                        }

                        /// <summary>
                        /// No remote call: the proxy is wrapped as this type without any check, so
                        /// a wrong target only shows up when an operation is invoked on it.
                        /// </summary>
                        public static HistoryServantPrx uncheckedCast(Ice.ObjectPrx b__)
                        {
                            if(b__ == null)
                            {
                                return null;
                            }
                            // Returned as is when it already has this type.
                            HistoryServantPrx d__ = b__ as HistoryServantPrx;
                            if(d__ == null)
                            {
                                HistoryServantPrxHelper h__ = new HistoryServantPrxHelper();
                                h__.copyFrom__(b__);
                                d__ = h__;
                            }
                            return d__;
                        }

                        /// <summary>
                        /// Facet form: never reuses b__, even if it already has this type, and
                        /// never contacts the server.
                        /// </summary>
                        public static HistoryServantPrx uncheckedCast(Ice.ObjectPrx b__, string f__)
                        {
                            if(b__ == null)
                            {
                                return null;
                            }
                            // The new proxy addresses facet f__ of the same object.
                            Ice.ObjectPrx bb__ = b__.ice_facet(f__);
                            HistoryServantPrxHelper h__ = new HistoryServantPrxHelper();
                            h__.copyFrom__(bb__);
                            return h__;
                        }

                        /// <summary>
                        /// Returns entry 0 of ids__, this interface's type id, which checkedCast
                        /// passes to ice_isA.
                        /// </summary>
                        public static string ice_staticId()
                        {
                            return ids__[0];
                        }

                        /// <summary>
                        /// The base class calls this to build a delegate for invocations sent over
                        /// a connection; the object must implement HistoryServantDel_ for the casts
                        /// in the synchronous calls to succeed.
                        /// </summary>
                        protected override Ice.ObjectDelM_ createDelegateM__()
                        {
                            return new HistoryServantDelM_();
                        }

                        /// <summary>
                        /// Counterpart used for direct dispatch to a servant in the same process;
                        /// it too must implement HistoryServantDel_.
                        /// </summary>
                        protected override Ice.ObjectDelD_ createDelegateD__()
                        {
                            return new HistoryServantDelD_();
                        }

                        /// <summary>
                        /// Stream helper for writing a HistoryServantPrx in the runtime's internal
                        /// stream format, for types that hold such a proxy.
                        /// </summary>
                        public static void write__(IceInternal.BasicStream os__, HistoryServantPrx v__)
                        {
                            os__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Reads a proxy and rewraps it as this type without a remote check; a null
                        /// proxy on the wire stays null.
                        /// </summary>
                        public static HistoryServantPrx read__(IceInternal.BasicStream is__)
                        {
                            Ice.ObjectPrx proxy = is__.readProxy();
                            if(proxy != null)
                            {
                                HistoryServantPrxHelper result = new HistoryServantPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        /// <summary>
                        /// Same as write__, but for the public OutputStream API.
                        /// </summary>
                        public static void write(Ice.OutputStream outS__, HistoryServantPrx v__)
                        {
                            outS__.writeProxy(v__);
                        }

                        /// <summary>
                        /// Same as read__, but for the public InputStream API; null stays null and
                        /// nothing else is checked.
                        /// </summary>
                        public static HistoryServantPrx read(Ice.InputStream inS__)
                        {
                            Ice.ObjectPrx proxy = inS__.readProxy();
                            if(proxy != null)
                            {
                                HistoryServantPrxHelper result = new HistoryServantPrxHelper();
                                result.copyFrom__(proxy);
                                return result;
                            }
                            return null;
                        }

                        /// <summary>
                        /// Type ids in the order ice_staticId relies on: index 0 is this interface
                        /// and index 1 is the root object type.
                        /// </summary>
                        public static readonly string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::HistoryServant", "::Ice::Object" };
                    }
                }
            }
        }
    }
}
