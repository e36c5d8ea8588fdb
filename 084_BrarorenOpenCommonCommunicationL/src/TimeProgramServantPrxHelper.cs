/*
 * Client-side typed proxy for the remote TimeProgramServant interface. It offers six operations,
 * each callable as a blocking call or as a begin_/end_ pair, plus static casts and stream helpers
 * that turn a plain Ice.ObjectPrx into this type. Blocking calls loop on a delegate taken from the
 * Ice base class and let the base class's exception handlers decide whether another attempt is
 * made. Asynchronous calls marshal the request into a TwowayOutgoingAsync and send it; end_ later
 * unmarshals the reply, and the private *_completed__ method calls end_ to feed the typed success
 * or exception callback. Each operation-name field is shared by both paths, so the twoway checks,
 * the async-result check and the request header all use the same name.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;

    /// <summary>
    /// Hidden from COM interop. The class is sealed, so the casts below create instances of exactly
    /// this class and hand them out as TimeProgramServantPrx.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class TimeProgramServantPrxHelper : Ice.ObjectPrxHelperBase, TimeProgramServantPrx
    {
        #region Synchronous operations

        /// <summary>
        /// Wire name of the operation. It is passed to the twoway check, to the result check in
        /// end_GetCalendarDefinition and to the request header, so changing it changes which
        /// operation the server is asked to run.
        /// </summary>
        private static readonly string __GetCalendarDefinition_name = "GetCalendarDefinition";

        /// <summary>
        /// Call without a context. explicitContext__ is false, so the null context is passed on to
        /// the delegate as null rather than being forced to empty.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult GetCalendarDefinition()
        {
            return GetCalendarDefinition(null, false);
        }

        /// <summary>
        /// Caller-chosen context. Marking it explicit means that even a null argument becomes the
        /// empty context, so a caller can send no entries on purpose.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult GetCalendarDefinition(System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetCalendarDefinition(context__, true);
        }

        /// <summary>
        /// Shared body of both public overloads. It blocks until the server's result arrives, goes
        /// through the base-class handlers when a local failure occurs, and returns the result the
        /// delegate produced.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult GetCalendarDefinition(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            // Only an explicit null is replaced. With explicitContext__ false, the null reaches
            // the delegate unchanged.
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            // Attempt counter, declared outside the loop and passed by ref to handleException__ so
            // the count survives retries. It starts at 0 for every call.
            int cnt__ = 0;
            // The loop exits only by returning the delegate's result or by an exception escaping a
            // handler. A handler that returns normally means one more attempt.
            while(true)
            {
                // Reset on each pass. If the twoway check or getDelegate__ throws, the handlers
                // then receive null rather than a delegate from an earlier attempt.
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    // Runs before any delegate is fetched. An operation with a return value needs
                    // a reply, so proxies that cannot receive one are rejected here with an
                    // exception.
                    checkTwowayOnly__(__GetCalendarDefinition_name);
                    delBase__ = getDelegate__(false);
                    // This cast relies on the delegates built by createDelegateM__ and
                    // createDelegateD__ below implementing TimeProgramServantDel_.
                    TimeProgramServantDel_ del__ = (TimeProgramServantDel_)delBase__;
                    // Performs the invocation, remote or collocated depending on the delegate, and
                    // on success returns straight out of the loop.
                    return del__.GetCalendarDefinition(context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    // Wrapped local exceptions go to their own handler, which does not touch
                    // cnt__. It either rethrows or returns, and returning leads to another
                    // attempt.
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    // Other local exceptions: the base class looks at the failure and cnt__, then
                    // either throws, which ends the call, or returns so the loop tries again with
                    // a fresh delegate.
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// Operation name for GetTimeProgramItems, shared by the blocking and the begin_/end_
        /// paths.
        /// </summary>
        private static readonly string __GetTimeProgramItems_name = "GetTimeProgramItems";

        /// <summary>
        /// No-context overload. request is forwarded as given; no check on it is made here.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult GetTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsRequest request)
        {
            return GetTimeProgramItems(request, null, false);
        }

        /// <summary>
        /// Explicit-context overload. A null context becomes the empty one in the private body.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult GetTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetTimeProgramItems(request, context__, true);
        }

        /// <summary>
        /// Same retry loop as GetCalendarDefinition. The same request object is handed to the
        /// delegate on every attempt.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult GetTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            // Attempt count for this call only; it drives whether handleException__ allows another
            // pass.
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__GetTimeProgramItems_name);
                    delBase__ = getDelegate__(false);
                    TimeProgramServantDel_ del__ = (TimeProgramServantDel_)delBase__;
                    // Success ends the loop with the server's result; request is not modified by
                    // this method between attempts.
                    return del__.GetTimeProgramItems(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    // Wrapper failures bypass the counter and either rethrow or loop again.
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    // Returning here means the base class allowed one more attempt.
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// Operation name for SendAction, used by both call styles.
        /// </summary>
        private static readonly string __SendAction_name = "SendAction";

        /// <summary>
        /// Sends one SendTimeProgramAction without a context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramAction request)
        {
            return SendAction(request, null, false);
        }

        /// <summary>
        /// Sends one action with a caller-chosen context; null becomes empty.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramAction request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SendAction(request, context__, true);
        }

        /// <summary>
        /// Blocking SendAction. The structure matches the other loops; only the argument type, the
        /// delegate method and the result type differ.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramAction request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            // Per-call retry counter, updated by handleException__ through ref.
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__SendAction_name);
                    delBase__ = getDelegate__(false);
                    TimeProgramServantDel_ del__ = (TimeProgramServantDel_)delBase__;
                    // On a retried local failure the delegate may be invoked again with the same
                    // request object.
                    return del__.SendAction(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    // Either throws to the caller or lets the loop run another attempt.
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// Operation name for SendActions, the batch form taking SendTimeProgramActions.
        /// </summary>
        private static readonly string __SendActions_name = "SendActions";

        /// <summary>
        /// Batch send without a context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActions request)
        {
            return SendActions(request, null, false);
        }

        /// <summary>
        /// Batch send with an explicit context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActions request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SendActions(request, context__, true);
        }

        /// <summary>
        /// Blocking SendActions, built like SendAction: twoway check, delegate fetch, cast, call,
        /// with the base class deciding on retries.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActions request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            // Starts at 0 for each call, so earlier calls never use up retries for this one.
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__SendActions_name);
                    delBase__ = getDelegate__(false);
                    TimeProgramServantDel_ del__ = (TimeProgramServantDel_)delBase__;
                    // The whole SendTimeProgramActions object goes to the delegate in one
                    // invocation; the result covers the batch.
                    return del__.SendActions(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    // Failure handling is shared with the other operations through the base class.
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// Operation name for UpdateTimeProgramItem.
        /// </summary>
        private static readonly string __UpdateTimeProgramItem_name = "UpdateTimeProgramItem";

        /// <summary>
        /// Updates one item without a context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemResult UpdateTimeProgramItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemRequest request)
        {
            return UpdateTimeProgramItem(request, null, false);
        }

        /// <summary>
        /// Updates one item with an explicit context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemResult UpdateTimeProgramItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return UpdateTimeProgramItem(request, context__, true);
        }

        /// <summary>
        /// Blocking UpdateTimeProgramItem with the same loop and retry handling as the other
        /// operations.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemResult UpdateTimeProgramItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            // Retry counter local to this invocation.
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__UpdateTimeProgramItem_name);
                    delBase__ = getDelegate__(false);
                    TimeProgramServantDel_ del__ = (TimeProgramServantDel_)delBase__;
                    // The delegate returns the typed result, which leaves the loop.
                    return del__.UpdateTimeProgramItem(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    // A thrown exception here ends the call; a normal return retries.
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// Operation name for UpdateTimeProgramItems, the multi-item form.
        /// </summary>
        private static readonly string __UpdateTimeProgramItems_name = "UpdateTimeProgramItems";

        /// <summary>
        /// Updates several items without a context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResult UpdateTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequest request)
        {
            return UpdateTimeProgramItems(request, null, false);
        }

        /// <summary>
        /// Updates several items with an explicit context.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResult UpdateTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return UpdateTimeProgramItems(request, context__, true);
        }

        /// <summary>
        /// Blocking UpdateTimeProgramItems; same pattern as UpdateTimeProgramItem with the batch
        /// request and result types.
        /// </summary>
        private Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResult UpdateTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            // Counter shared across attempts of this call only.
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__UpdateTimeProgramItems_name);
                    delBase__ = getDelegate__(false);
                    TimeProgramServantDel_ del__ = (TimeProgramServantDel_)delBase__;
                    // A single invocation carries the whole batch request.
                    return del__.UpdateTimeProgramItems(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    // The base class decides between rethrowing and another attempt.
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }
        #endregion

        #region Asynchronous operations
        /// <summary>
        /// Starts GetCalendarDefinition with no context and no callback. The returned result is
        /// later passed to end_GetCalendarDefinition to get the value.
        /// </summary>
        public Ice.AsyncResult<Callback_TimeProgramServant_GetCalendarDefinition> begin_GetCalendarDefinition()
        {
            return begin_GetCalendarDefinition(null, false, null, null);
        }

        /// <summary>
        /// Asynchronous start with an explicit context and no callback.
        /// </summary>
        public Ice.AsyncResult<Callback_TimeProgramServant_GetCalendarDefinition> begin_GetCalendarDefinition(System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetCalendarDefinition(ctx__, true, null, null);
        }

        /// <summary>
        /// Untyped-callback form: cb__ is registered on the outgoing call and cookie__ travels with
        /// it. The value still has to be collected with end_GetCalendarDefinition.
        /// </summary>
        public Ice.AsyncResult begin_GetCalendarDefinition(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetCalendarDefinition(null, false, cb__, cookie__);
        }

        /// <summary>
        /// Explicit context combined with the untyped callback and cookie.
        /// </summary>
        public Ice.AsyncResult begin_GetCalendarDefinition(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetCalendarDefinition(ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Collects the reply of a begin_GetCalendarDefinition call. It waits for completion,
        /// converts user exceptions, then unmarshals the class-typed result.
        /// GetCalendarDefinition_completed__ also calls it.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult end_GetCalendarDefinition(Ice.AsyncResult r__)
        {
            // r__ must come from a begin_ call on an outgoing request; any other kind of
            // AsyncResult makes this cast throw InvalidCastException.
            IceInternal.OutgoingAsync t__ = (IceInternal.OutgoingAsync)r__;
            // Checks that r__ belongs to this proxy and to GetCalendarDefinition, so a result from
            // another operation or proxy is not read as this one.
            IceInternal.OutgoingAsyncBase.check__(t__, this, __GetCalendarDefinition_name);
            // wait__ blocks until the call completes. A false return means the reply carries a
            // user exception instead of a result.
            if(!t__.wait__())
            {
                try
                {
                    // Rethrows the user exception stored in the reply so that the catch below can
                    // convert it.
                    t__.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    // No specific user exception is caught, so every user exception in the reply
                    // becomes an UnknownUserException. It carries the original's type name and
                    // keeps the original as inner exception.
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult ret__;
            // Reply stream, read only after wait__ reported success.
            IceInternal.BasicStream iss__ = t__.istr__;
            // The result sits inside an encapsulation, which must be opened before reading and
            // closed afterwards, in this order.
            iss__.startReadEncaps();
            // The result is a class instance that may be filled in later from the stream, so it is
            // delivered through a patcher. The type id lets the patcher check the instance it
            // receives.
            IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult> __ret_patcher =
                new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetCalendarDefinitionResult");
            // Registers the patcher. The instance is not necessarily available yet at this point.
            iss__.readObject(__ret_patcher);
            // Resolves the class instances queued in the stream, which is what sets
            // __ret_patcher.value. Reading value before this line could give null.
            iss__.readPendingObjects();
            // Closes the encapsulation opened by startReadEncaps.
            iss__.endReadEncaps();
            // Can be null if the server returned a null instance.
            ret__ = __ret_patcher.value;
            return ret__;
        }

        /// <summary>
        /// Shared body of the begin_ overloads. It validates the proxy, builds the outgoing call,
        /// marshals and sends it, and returns at once without waiting for the reply.
        /// </summary>
        private Ice.AsyncResult<Callback_TimeProgramServant_GetCalendarDefinition> begin_GetCalendarDefinition(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            // Runs before the outgoing call exists. Unlike send failures below, an exception here
            // is thrown straight to the begin_ caller.
            checkAsyncTwowayOnly__(__GetCalendarDefinition_name);
            // The outgoing call keeps this proxy, the operation name,
            // GetCalendarDefinition_completed__ as the typed completion handler, and the cookie.
            IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_GetCalendarDefinition> t__ = new IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_GetCalendarDefinition>
                (this, __GetCalendarDefinition_name, GetCalendarDefinition_completed__,
                cookie__);
            // Only the untyped overloads supply cb__; the typed overloads pass null.
            if(cb__ != null)
            {
                t__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                // Writes the request header for a Normal-mode operation together with the context,
                // using explicitContext__ as the blocking path does.
                t__.prepare__(__GetCalendarDefinition_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = t__.ostr__;
                // GetCalendarDefinition takes no parameters, so the parameter encapsulation is
                // closed without anything written into it.
                os__.endWriteEncaps();
                // Hands the request over for sending. The reply is handled later and read by
                // end_GetCalendarDefinition.
                t__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                // Local failures while preparing or sending are not thrown from begin_. They are
                // recorded on the outgoing call, so they surface when the call is completed.
                t__.exceptionAsync__(ex__);
            }
            // Returned even after a failure, so the outcome is always observed through end_ or the
            // callbacks.
            return t__;
        }

        /// <summary>
        /// Completion handler for typed callbacks. It turns the finished call into either
        /// cb__(result) or excb__(exception).
        /// </summary>
        private void GetCalendarDefinition_completed__(Ice.AsyncResult r__, Callback_TimeProgramServant_GetCalendarDefinition cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.GetCalendarDefinitionResult ret__;
            try
            {
                // end_GetCalendarDefinition unmarshals the result and raises any failure, whether
                // local or user.
                ret__ = end_GetCalendarDefinition(r__);
            }
            catch(Ice.Exception ex__)
            {
                // With no exception callback registered, the failure is dropped and the success
                // callback is skipped.
                if(excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            // A missing success callback is allowed; the result is then discarded.
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        /// <summary>
        /// Starts GetTimeProgramItems with no context or callback; request is marshaled before this
        /// returns.
        /// </summary>
        public Ice.AsyncResult<Callback_TimeProgramServant_GetTimeProgramItems> begin_GetTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsRequest request)
        {
            return begin_GetTimeProgramItems(request, null, false, null, null);
        }

        /// <summary>
        /// Explicit-context asynchronous start.
        /// </summary>
        public Ice.AsyncResult<Callback_TimeProgramServant_GetTimeProgramItems> begin_GetTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetTimeProgramItems(request, ctx__, true, null, null);
        }

        /// <summary>
        /// Untyped callback and cookie, no context.
        /// </summary>
        public Ice.AsyncResult begin_GetTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetTimeProgramItems(request, null, false, cb__, cookie__);
        }

        /// <summary>
        /// Explicit context with the untyped callback and cookie.
        /// </summary>
        public Ice.AsyncResult begin_GetTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetTimeProgramItems(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Completes GetTimeProgramItems the same way end_GetCalendarDefinition does, producing a
        /// GetTimeProgramItemsResult.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult end_GetTimeProgramItems(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync t__ = (IceInternal.OutgoingAsync)r__;
            // Rejects an AsyncResult from another proxy or operation.
            IceInternal.OutgoingAsyncBase.check__(t__, this, __GetTimeProgramItems_name);
            if(!t__.wait__())
            {
                try
                {
                    t__.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    // All user exceptions are reported as UnknownUserException.
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult ret__;
            IceInternal.BasicStream iss__ = t__.istr__;
            iss__.startReadEncaps();
            IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult> __ret_patcher =
                new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetTimeProgramItemsResult");
            // The result instance arrives through the patcher only once pending objects are read
            // on the next line.
            iss__.readObject(__ret_patcher);
            iss__.readPendingObjects();
            iss__.endReadEncaps();
            ret__ = __ret_patcher.value;
            return ret__;
        }

        /// <summary>
        /// Asynchronous body for GetTimeProgramItems. Unlike GetCalendarDefinition, it writes the
        /// request into the parameter encapsulation before sending.
        /// </summary>
        private Ice.AsyncResult<Callback_TimeProgramServant_GetTimeProgramItems> begin_GetTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__GetTimeProgramItems_name);
            IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_GetTimeProgramItems> t__ = new IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_GetTimeProgramItems>
                (this, __GetTimeProgramItems_name, GetTimeProgramItems_completed__,
                cookie__);
            if(cb__ != null)
            {
                t__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                // Header and context first; the parameters must follow them in the stream.
                t__.prepare__(__GetTimeProgramItems_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = t__.ostr__;
                // The request is a class instance and is written by reference. Its data is queued
                // until the next line writes it.
                os__.writeObject(request);
                // Writes the queued instance data. It must come before endWriteEncaps, or the
                // request's contents would not be inside the encapsulation.
                os__.writePendingObjects();
                os__.endWriteEncaps();
                t__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                // Marshaling or send failures are deferred to the completion path rather than
                // thrown.
                t__.exceptionAsync__(ex__);
            }
            return t__;
        }

        /// <summary>
        /// Dispatches the GetTimeProgramItems outcome to the typed callbacks; a null callback for
        /// either outcome is skipped.
        /// </summary>
        private void GetTimeProgramItems_completed__(Ice.AsyncResult r__, Callback_TimeProgramServant_GetTimeProgramItems cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.GetTimeProgramItemsResult ret__;
            try
            {
                ret__ = end_GetTimeProgramItems(r__);
            }
            catch(Ice.Exception ex__)
            {
                // Any Ice.Exception from end_ goes to excb__ when one is set.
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
        /// Asynchronous SendAction without context or callback.
        /// </summary>
        public Ice.AsyncResult<Callback_TimeProgramServant_SendAction> begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramAction request)
        {
            return begin_SendAction(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_TimeProgramServant_SendAction> begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramAction request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SendAction(request, ctx__, true, null, null);
        }

        /// <summary>
        /// Untyped-callback form of begin_SendAction.
        /// </summary>
        public Ice.AsyncResult begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramAction request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendAction(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramAction request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendAction(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Completes SendAction: waits, converts user exceptions, then reads a SendActionResult
        /// through a patcher.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult end_SendAction(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync t__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(t__, this, __SendAction_name);
            if(!t__.wait__())
            {
                try
                {
                    t__.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult ret__;
            IceInternal.BasicStream iss__ = t__.istr__;
            iss__.startReadEncaps();
            IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult> __ret_patcher =
                new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult");
            // The result is read as a class instance and patched in by readPendingObjects.
            iss__.readObject(__ret_patcher);
            iss__.readPendingObjects();
            iss__.endReadEncaps();
            ret__ = __ret_patcher.value;
            return ret__;
        }

        /// <summary>
        /// Asynchronous body for SendAction: twoway check, outgoing call with
        /// SendAction_completed__, header, request object, pending objects, then send.
        /// </summary>
        private Ice.AsyncResult<Callback_TimeProgramServant_SendAction> begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramAction request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__SendAction_name);
            IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_SendAction> t__ = new IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_SendAction>
                (this, __SendAction_name, SendAction_completed__,
                cookie__);
            if(cb__ != null)
            {
                t__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                t__.prepare__(__SendAction_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = t__.ostr__;
                // The action object is written by reference, and its data follows on the next
                // line.
                os__.writeObject(request);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                t__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                // Recorded on the outgoing call and raised again by end_SendAction.
                t__.exceptionAsync__(ex__);
            }
            return t__;
        }

        /// <summary>
        /// Typed completion for SendAction, following the same success-or-exception dispatch as the
        /// other operations.
        /// </summary>
        private void SendAction_completed__(Ice.AsyncResult r__, Callback_TimeProgramServant_SendAction cb__, Ice.ExceptionCallback excb__)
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
        /// Asynchronous SendActions without context or callback.
        /// </summary>
        public Ice.AsyncResult<Callback_TimeProgramServant_SendActions> begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActions request)
        {
            return begin_SendActions(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_TimeProgramServant_SendActions> begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActions request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SendActions(request, ctx__, true, null, null);
        }

        /// <summary>
        /// Untyped-callback form of begin_SendActions.
        /// </summary>
        public Ice.AsyncResult begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActions request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendActions(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActions request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendActions(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Completes SendActions and returns the batch result read from the reply encapsulation.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult end_SendActions(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync t__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(t__, this, __SendActions_name);
            if(!t__.wait__())
            {
                try
                {
                    t__.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult ret__;
            IceInternal.BasicStream iss__ = t__.istr__;
            iss__.startReadEncaps();
            IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult> __ret_patcher =
                new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult");
            iss__.readObject(__ret_patcher);
            iss__.readPendingObjects();
            iss__.endReadEncaps();
            ret__ = __ret_patcher.value;
            return ret__;
        }

        /// <summary>
        /// Asynchronous body for SendActions; the whole batch object is marshaled into one request.
        /// </summary>
        private Ice.AsyncResult<Callback_TimeProgramServant_SendActions> begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendTimeProgramActions request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__SendActions_name);
            IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_SendActions> t__ = new IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_SendActions>
                (this, __SendActions_name, SendActions_completed__,
                cookie__);
            if(cb__ != null)
            {
                t__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                t__.prepare__(__SendActions_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = t__.ostr__;
                // The batch instance and anything it references are queued here and written by
                // writePendingObjects.
                os__.writeObject(request);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                t__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                // Send or marshal failures become the outcome of the async result.
                t__.exceptionAsync__(ex__);
            }
            return t__;
        }

        /// <summary>
        /// Typed completion for SendActions.
        /// </summary>
        private void SendActions_completed__(Ice.AsyncResult r__, Callback_TimeProgramServant_SendActions cb__, Ice.ExceptionCallback excb__)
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
        /// Asynchronous UpdateTimeProgramItem without context or callback.
        /// </summary>
        public Ice.AsyncResult<Callback_TimeProgramServant_UpdateTimeProgramItem> begin_UpdateTimeProgramItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemRequest request)
        {
            return begin_UpdateTimeProgramItem(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_TimeProgramServant_UpdateTimeProgramItem> begin_UpdateTimeProgramItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_UpdateTimeProgramItem(request, ctx__, true, null, null);
        }

        /// <summary>
        /// Untyped-callback form of begin_UpdateTimeProgramItem.
        /// </summary>
        public Ice.AsyncResult begin_UpdateTimeProgramItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateTimeProgramItem(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_UpdateTimeProgramItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateTimeProgramItem(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Completes UpdateTimeProgramItem; the result may be null if the server sent a null
        /// instance.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemResult end_UpdateTimeProgramItem(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync t__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(t__, this, __UpdateTimeProgramItem_name);
            if(!t__.wait__())
            {
                try
                {
                    t__.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemResult ret__;
            IceInternal.BasicStream iss__ = t__.istr__;
            iss__.startReadEncaps();
            IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemResult> __ret_patcher =
                new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemResult");
            iss__.readObject(__ret_patcher);
            iss__.readPendingObjects();
            iss__.endReadEncaps();
            ret__ = __ret_patcher.value;
            return ret__;
        }

        /// <summary>
        /// Asynchronous body for UpdateTimeProgramItem, following the same order: header, request
        /// object, pending objects, close, send.
        /// </summary>
        private Ice.AsyncResult<Callback_TimeProgramServant_UpdateTimeProgramItem> begin_UpdateTimeProgramItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__UpdateTimeProgramItem_name);
            IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_UpdateTimeProgramItem> t__ = new IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_UpdateTimeProgramItem>
                (this, __UpdateTimeProgramItem_name, UpdateTimeProgramItem_completed__,
                cookie__);
            if(cb__ != null)
            {
                t__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                t__.prepare__(__UpdateTimeProgramItem_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = t__.ostr__;
                // Request instance written by reference and completed by writePendingObjects.
                os__.writeObject(request);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                t__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                // Failure is stored and seen later through end_UpdateTimeProgramItem.
                t__.exceptionAsync__(ex__);
            }
            return t__;
        }

        /// <summary>
        /// Typed completion for UpdateTimeProgramItem.
        /// </summary>
        private void UpdateTimeProgramItem_completed__(Ice.AsyncResult r__, Callback_TimeProgramServant_UpdateTimeProgramItem cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemResult ret__;
            try
            {
                ret__ = end_UpdateTimeProgramItem(r__);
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
        /// Asynchronous UpdateTimeProgramItems without context or callback.
        /// </summary>
        public Ice.AsyncResult<Callback_TimeProgramServant_UpdateTimeProgramItems> begin_UpdateTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequest request)
        {
            return begin_UpdateTimeProgramItems(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_TimeProgramServant_UpdateTimeProgramItems> begin_UpdateTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_UpdateTimeProgramItems(request, ctx__, true, null, null);
        }

        /// <summary>
        /// Untyped-callback form of begin_UpdateTimeProgramItems.
        /// </summary>
        public Ice.AsyncResult begin_UpdateTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateTimeProgramItems(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_UpdateTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateTimeProgramItems(request, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Completes UpdateTimeProgramItems and returns the batch update result.
        /// </summary>
        public Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResult end_UpdateTimeProgramItems(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync t__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(t__, this, __UpdateTimeProgramItems_name);
            if(!t__.wait__())
            {
                try
                {
                    t__.throwUserException__();
                }
                catch(Ice.UserException ex__)
                {
                    throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                }
            }
            Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResult ret__;
            IceInternal.BasicStream iss__ = t__.istr__;
            iss__.startReadEncaps();
            IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResult> __ret_patcher =
                new IceInternal.ParamPatcher<Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateTimeProgramItemsResult");
            iss__.readObject(__ret_patcher);
            iss__.readPendingObjects();
            iss__.endReadEncaps();
            ret__ = __ret_patcher.value;
            return ret__;
        }

        /// <summary>
        /// Asynchronous body for UpdateTimeProgramItems.
        /// </summary>
        private Ice.AsyncResult<Callback_TimeProgramServant_UpdateTimeProgramItems> begin_UpdateTimeProgramItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__UpdateTimeProgramItems_name);
            IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_UpdateTimeProgramItems> t__ = new IceInternal.TwowayOutgoingAsync<Callback_TimeProgramServant_UpdateTimeProgramItems>
                (this, __UpdateTimeProgramItems_name, UpdateTimeProgramItems_completed__,
                cookie__);
            if(cb__ != null)
            {
                t__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                t__.prepare__(__UpdateTimeProgramItems_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = t__.ostr__;
                // Batch request written by reference, with its data flushed on the next line.
                os__.writeObject(request);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                t__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                // Deferred to the completion path like the other operations.
                t__.exceptionAsync__(ex__);
            }
            return t__;
        }

        /// <summary>
        /// Typed completion for UpdateTimeProgramItems.
        /// </summary>
        private void UpdateTimeProgramItems_completed__(Ice.AsyncResult r__, Callback_TimeProgramServant_UpdateTimeProgramItems cb__, Ice.ExceptionCallback excb__)
        {
            Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateTimeProgramItemsResult ret__;
            try
            {
                ret__ = end_UpdateTimeProgramItems(r__);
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
        /// Typed conversion that asks the server only when needed. Null stays null, and a proxy
        /// already of this type is returned as is with no remote call; otherwise ice_isA decides
        /// between a new typed proxy and null.
        /// </summary>
        public static TimeProgramServantPrx checkedCast(Ice.ObjectPrx b__)
        {
            if(b__ == null)
            {
                return null;
            }
            TimeProgramServantPrx d__ = b__ as TimeProgramServantPrx;
            // The remote ice_isA call happens only when the local cast failed. For example, a
            // plain ObjectPrx to a TimeProgramServant yields a new helper, while one to another
            // interface yields null.
            if(d__ == null && b__.ice_isA(ice_staticId()))
            {
                TimeProgramServantPrxHelper h__ = new TimeProgramServantPrxHelper();
                // The new helper takes over b__'s reference, so it addresses the same object with
                // the same settings.
                h__.copyFrom__(b__);
                d__ = h__;
            }
            return d__;
        }

        /// <summary>
        /// Same as the one-argument checkedCast, except that ctx__ is sent with the ice_isA
        /// request.
        /// </summary>
        public static TimeProgramServantPrx checkedCast(Ice.ObjectPrx b__, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            if(b__ == null)
            {
                return null;
            }
            TimeProgramServantPrx d__ = b__ as TimeProgramServantPrx;
            if(d__ == null && b__.ice_isA(ice_staticId(), ctx__))
            {
                TimeProgramServantPrxHelper h__ = new TimeProgramServantPrxHelper();
                h__.copyFrom__(b__);
                d__ = h__;
            }
            return d__;
        }

        /// <summary>
        /// Facet variant. It always contacts the server, because the facet proxy is new, and a
        /// missing facet yields null instead of an exception; other failures still propagate.
        /// </summary>
        public static TimeProgramServantPrx checkedCast(Ice.ObjectPrx b__, string f__)
        {
            if(b__ == null)
            {
                return null;
            }
            // Proxy to facet f__ of the same object; the typed helper is built from this proxy,
            // not from b__.
            Ice.ObjectPrx bb__ = b__.ice_facet(f__);
            try
            {
                if(bb__.ice_isA(ice_staticId()))
                {
                    TimeProgramServantPrxHelper h__ = new TimeProgramServantPrxHelper();
                    h__.copyFrom__(bb__);
                    return h__;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Reached when the object is not of this type or the facet does not exist.
            return null;
        }

        /// <summary>
        /// Facet variant that sends ctx__ with the ice_isA request.
        /// </summary>
        public static TimeProgramServantPrx checkedCast(Ice.ObjectPrx b__, string f__, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            if(b__ == null)
            {
                return null;
            }
            Ice.ObjectPrx bb__ = b__.ice_facet(f__);
            try
            {
                if(bb__.ice_isA(ice_staticId(), ctx__))
                {
                    TimeProgramServantPrxHelper h__ = new TimeProgramServantPrxHelper();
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
        /// No remote call. A proxy already of this type is returned as is, and any other proxy is
        /// wrapped without checking its type, so a wrong target only shows when an operation is
        /// invoked.
        /// </summary>
        public static TimeProgramServantPrx uncheckedCast(Ice.ObjectPrx b__)
        {
            if(b__ == null)
            {
                return null;
            }
            TimeProgramServantPrx d__ = b__ as TimeProgramServantPrx;
            if(d__ == null)
            {
                TimeProgramServantPrxHelper h__ = new TimeProgramServantPrxHelper();
                h__.copyFrom__(b__);
                d__ = h__;
            }
            return d__;
        }

        /// <summary>
        /// Facet variant of uncheckedCast. It always builds a new helper, even when b__ is already
        /// typed.
        /// </summary>
        public static TimeProgramServantPrx uncheckedCast(Ice.ObjectPrx b__, string f__)
        {
            if(b__ == null)
            {
                return null;
            }
            Ice.ObjectPrx bb__ = b__.ice_facet(f__);
            TimeProgramServantPrxHelper h__ = new TimeProgramServantPrxHelper();
            h__.copyFrom__(bb__);
            return h__;
        }

        /// <summary>
        /// Type ids, most derived first. ice_staticId reads index 0, so that entry must remain this
        /// interface's id.
        /// </summary>
        public static readonly string[] ids__ = new string[]
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::TimeProgramServant",
            "::Ice::Object"
        };

        /// <summary>
        /// Used by the checked casts to ask whether the remote object implements this interface.
        /// </summary>
        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Called by the base class to build the delegate for remote invocations. Its type must
        /// implement TimeProgramServantDel_ for the casts in the blocking methods to succeed.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new TimeProgramServantDelM_();
        }

        /// <summary>
        /// Delegate used for collocated dispatch; it has the same type requirement as the remote
        /// delegate.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new TimeProgramServantDelD_();
        }

        /// <summary>
        /// Writes the proxy, which may be null, to an internal stream.
        /// </summary>
        public static void write__(IceInternal.BasicStream os__, TimeProgramServantPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Reads a proxy and wraps it as this type without any server check. A null proxy on the
        /// wire stays null.
        /// </summary>
        public static TimeProgramServantPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                TimeProgramServantPrxHelper result = new TimeProgramServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Counterpart of write__ for the public Ice.OutputStream API.
        /// </summary>
        public static void write(Ice.OutputStream outS__, TimeProgramServantPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Public-stream counterpart of read__, with the same null handling and no type check.
        /// </summary>
        public static TimeProgramServantPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                TimeProgramServantPrxHelper result = new TimeProgramServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }
}
