// The typed proxy and the remote and collocated delegates of DataAccessServant in the slice2cs 3.4.2 pattern of their siblings (generated from the
// operations of the DataAccessServant delegate interface).
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Client-side typed proxy for DataAccessServant. Synchronous calls go through a delegate
    /// inside a retry loop. The begin_/end_ pairs marshal the request themselves on an
    /// outgoing-async object. The static helpers cast, narrow and stream proxies of this type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class DataAccessServantPrxHelper : Ice.ObjectPrxHelperBase, DataAccessServantPrx
    {
        /// <summary>
        /// The same operation name goes to the twoway check, the async request and the end_ check,
        /// so all three must use this constant and it must match the name the servant dispatches
        /// on.
        /// </summary>
        private const string GetHouseConfiguration_name = "GetHouseConfiguration";

        /// <summary>
        /// Passes explicitContext__ = false, so the null context stays null on its way to the
        /// delegate.
        /// </summary>
        public HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest)
        {
            return GetHouseConfiguration(houseConfigRequest, null, false);
        }

        /// <summary>
        /// Marks the context as explicit, so even a null argument counts as a context the caller
        /// chose.
        /// </summary>
        public HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetHouseConfiguration(houseConfigRequest, context__, true);
        }

        /// <summary>
        /// Shared body of both synchronous overloads. It returns the first successful reply, or the
        /// exception the Ice handlers let through.
        /// </summary>
        private HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            // An explicit null becomes the empty context. It then differs from the implicit case,
            // where null is passed on to the delegate.
            if(explicitContext__ && context__ == null)
            {
                context__ = emptyContext_;
            }
            // Declared outside the loop so that handleException__ can keep counting attempts
            // across iterations through the ref parameter.
            int cnt__ = 0;
            // The loop ends only by the return below or by one of the two handlers throwing. A
            // handled exception falls through to another attempt with a freshly obtained delegate.
            while(true)
            {
                // Reset to null on each pass. If the failure happens before a delegate is
                // obtained, the handlers receive null rather than the delegate of an earlier
                // attempt.
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    // GetHouseConfiguration returns a value, so it needs a reply. The proxy's
                    // twoway mode is checked before any delegate is fetched.
                    checkTwowayOnly__(GetHouseConfiguration_name);
                    // The delegate is either a DataAccessServantDelM_ or a DataAccessServantDelD_,
                    // created through the createDelegateM__/createDelegateD__ overrides below.
                    // Both implement DataAccessServantDel_, which is why the following cast holds.
                    delBase__ = getDelegate__(false);
                    DataAccessServantDel_ del__ = (DataAccessServantDel_)delBase__;
                    return del__.GetHouseConfiguration(houseConfigRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    // Wrapped local exceptions come from the delegates once a request has been
                    // handed to the runtime, for example DelM_ wraps failures met while reading
                    // the reply. They take this path instead of the counted retry below.
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    // Plain local exceptions, such as a failure to obtain a delegate, go through
                    // the counted handler. The true flag and cnt__ decide whether another pass of
                    // the loop follows.
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        /// <summary>
        /// The four public begin_ overloads only choose the explicit-context flag and the optional
        /// callback and cookie. All of them delegate to the private overload.
        /// </summary>
        public Ice.AsyncResult<Callback_DataAccessServant_GetHouseConfiguration> begin_GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest)
        {
            return begin_GetHouseConfiguration(houseConfigRequest, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_DataAccessServant_GetHouseConfiguration> begin_GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetHouseConfiguration(houseConfigRequest, ctx__, true, null, null);
        }

        /// <summary>
        /// Uses the untyped AsyncCallback form. The caller then collects the result with
        /// end_GetHouseConfiguration.
        /// </summary>
        public Ice.AsyncResult begin_GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetHouseConfiguration(houseConfigRequest, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetHouseConfiguration(houseConfigRequest, ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// Starts the call without waiting. Marshalling or sending failures are recorded on the
        /// returned result instead of being thrown, so the caller always gets an AsyncResult back.
        /// </summary>
        private Ice.AsyncResult<Callback_DataAccessServant_GetHouseConfiguration> begin_GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            // The twoway check happens before the result object exists, so a oneway proxy makes
            // begin_ throw directly instead of failing asynchronously.
            checkAsyncTwowayOnly__(GetHouseConfiguration_name);
            // The typed result keeps GetHouseConfiguration_completed__, which later turns
            // completion into calls of the typed success and exception callbacks.
            IceInternal.TwowayOutgoingAsync<Callback_DataAccessServant_GetHouseConfiguration> result__ = new IceInternal.TwowayOutgoingAsync<Callback_DataAccessServant_GetHouseConfiguration>(this, GetHouseConfiguration_name, GetHouseConfiguration_completed__, cookie__);
            if(cb__ != null)
            {
                // An untyped callback is attached only when one was given. A caller of the typed
                // overloads can add callbacks on the returned object instead.
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                // prepare__ opens the request encapsulation. endWriteEncaps below closes it, so
                // the two must stay paired around the argument writes.
                result__.prepare__(GetHouseConfiguration_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                // The request is a class instance, so it is written by reference.
                // writePendingObjects must follow to emit the instance data before the
                // encapsulation is closed.
                os__.writeObject(houseConfigRequest);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                // Sending happens last, after the argument is fully marshalled and the
                // encapsulation is closed.
                result__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                // Routes the failure to the async result, where end_ or the exception callback
                // will see it.
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Completion handler given to the async result. It converts the reply through
        /// end_GetHouseConfiguration and routes the outcome to exactly one of the two typed
        /// callbacks.
        /// </summary>
        private void GetHouseConfiguration_completed__(Ice.AsyncResult r__, Callback_DataAccessServant_GetHouseConfiguration cb__, Ice.ExceptionCallback excb__)
        {
            HouseConfigurationResult ret__;
            try
            {
                ret__ = end_GetHouseConfiguration(r__);
            }
            catch(Ice.Exception ex__)
            {
                // If no exception callback was supplied, the exception is dropped here, and the
                // success callback is skipped because of the return.
                if(excb__ != null)
                {
                    excb__(ex__);
                }
                return;
            }
            // A null success callback is allowed. The result is then discarded.
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        /// <summary>
        /// Blocks until the call finishes and unmarshals the returned class instance. It may be
        /// called with a result from any of the begin_ overloads.
        /// </summary>
        public HouseConfigurationResult end_GetHouseConfiguration(Ice.AsyncResult r__)
        {
            // Every result built by begin_GetHouseConfiguration is an outgoing-async object, so
            // the cast holds for those results.
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            // check__ is given this proxy and the operation name to match r__ against. It runs
            // before waiting on the result.
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, GetHouseConfiguration_name);
            // wait__ returning false means the reply carries a user exception.
            // GetHouseConfiguration declares none, so any user exception that arrives is rethrown
            // as UnknownUserException under its Ice name.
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
            IceInternal.BasicStream is__ = outAsync__.istr__;
            is__.startReadEncaps();
            // Class instances are resolved by patching. The patcher receives the expected static
            // type id, and its value is only complete after readPendingObjects.
            IceInternal.ParamPatcher<HouseConfigurationResult> ret__PP = new IceInternal.ParamPatcher<HouseConfigurationResult>(HouseConfigurationResult.ice_staticId());
            is__.readObject(ret__PP);
            is__.readPendingObjects();
            is__.endReadEncaps();
            // Read only after endReadEncaps, so the whole reply encapsulation has been consumed
            // first.
            return ret__PP.value;
        }

        /// <summary>
        /// Operation name for the second operation, used the same way as
        /// GetHouseConfiguration_name.
        /// </summary>
        private const string GetHouseConfigurationVersions_name = "GetHouseConfigurationVersions";

        public HouseConfigurationVersionsResult GetHouseConfigurationVersions()
        {
            return GetHouseConfigurationVersions(null, false);
        }

        public HouseConfigurationVersionsResult GetHouseConfigurationVersions(System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetHouseConfigurationVersions(context__, true);
        }

        /// <summary>
        /// Same retry loop as the GetHouseConfiguration worker, without arguments. Only the context
        /// travels with the call.
        /// </summary>
        private HouseConfigurationVersionsResult GetHouseConfigurationVersions(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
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
                    checkTwowayOnly__(GetHouseConfigurationVersions_name);
                    delBase__ = getDelegate__(false);
                    DataAccessServantDel_ del__ = (DataAccessServantDel_)delBase__;
                    // A successful reply leaves the loop here. Failures fall into the same two
                    // handlers as the other operation.
                    return del__.GetHouseConfigurationVersions(context__);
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

        public Ice.AsyncResult<Callback_DataAccessServant_GetHouseConfigurationVersions> begin_GetHouseConfigurationVersions()
        {
            return begin_GetHouseConfigurationVersions(null, false, null, null);
        }

        public Ice.AsyncResult<Callback_DataAccessServant_GetHouseConfigurationVersions> begin_GetHouseConfigurationVersions(System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetHouseConfigurationVersions(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetHouseConfigurationVersions(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetHouseConfigurationVersions(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetHouseConfigurationVersions(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetHouseConfigurationVersions(ctx__, true, cb__, cookie__);
        }

        /// <summary>
        /// The operation takes no arguments, so the request encapsulation opened by prepare__ is
        /// closed at once with nothing written between.
        /// </summary>
        private Ice.AsyncResult<Callback_DataAccessServant_GetHouseConfigurationVersions> begin_GetHouseConfigurationVersions(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(GetHouseConfigurationVersions_name);
            IceInternal.TwowayOutgoingAsync<Callback_DataAccessServant_GetHouseConfigurationVersions> result__ = new IceInternal.TwowayOutgoingAsync<Callback_DataAccessServant_GetHouseConfigurationVersions>(this, GetHouseConfigurationVersions_name, GetHouseConfigurationVersions_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(GetHouseConfigurationVersions_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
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
        /// Same routing as GetHouseConfiguration_completed__: end_ first, then either the exception
        /// callback or the success callback, each skipped when null.
        /// </summary>
        private void GetHouseConfigurationVersions_completed__(Ice.AsyncResult r__, Callback_DataAccessServant_GetHouseConfigurationVersions cb__, Ice.ExceptionCallback excb__)
        {
            HouseConfigurationVersionsResult ret__;
            try
            {
                ret__ = end_GetHouseConfigurationVersions(r__);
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
        /// Mirrors end_GetHouseConfiguration, but reads a HouseConfigurationVersionsResult instance
        /// from the reply.
        /// </summary>
        public HouseConfigurationVersionsResult end_GetHouseConfigurationVersions(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, GetHouseConfigurationVersions_name);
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
            IceInternal.BasicStream is__ = outAsync__.istr__;
            is__.startReadEncaps();
            IceInternal.ParamPatcher<HouseConfigurationVersionsResult> ret__PP = new IceInternal.ParamPatcher<HouseConfigurationVersionsResult>(HouseConfigurationVersionsResult.ice_staticId());
            is__.readObject(ret__PP);
            is__.readPendingObjects();
            is__.endReadEncaps();
            return ret__PP.value;
        }

        /// <summary>
        /// Narrows a proxy after asking the target. A null proxy yields null. A proxy that already
        /// has this type is returned as is without a remote call. Otherwise the ice_isA call
        /// decides between a new typed proxy and null.
        /// </summary>
        public static DataAccessServantPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            // The as cast comes first, so a proxy that is already typed skips the remote ice_isA
            // call.
            DataAccessServantPrx r = b as DataAccessServantPrx;
            if((r == null) && b.ice_isA(ice_staticId()))
            {
                DataAccessServantPrxHelper h = new DataAccessServantPrxHelper();
                // copyFrom__ gives the new helper the state of b, so both refer to the same
                // target.
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Same as the overload above, but the ice_isA request carries ctx.
        /// </summary>
        public static DataAccessServantPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            DataAccessServantPrx r = b as DataAccessServantPrx;
            if((r == null) && b.ice_isA(ice_staticId(), ctx))
            {
                DataAccessServantPrxHelper h = new DataAccessServantPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Narrows to facet f. Unlike the facet-less overloads, this always sends ice_isA, even if
        /// b already has this type, because the facet proxy is a different proxy.
        /// </summary>
        public static DataAccessServantPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            // b is left unchanged. The facet proxy bb is the one checked and copied.
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    DataAccessServantPrxHelper h = new DataAccessServantPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            // Reached when the facet does not exist, since FacetNotExistException is swallowed, or
            // when the target is not a DataAccessServant.
            return null;
        }

        public static DataAccessServantPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    DataAccessServantPrxHelper h = new DataAccessServantPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Narrows without any remote check. A proxy of the wrong type only fails once an operation
        /// is invoked on it.
        /// </summary>
        public static DataAccessServantPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            DataAccessServantPrx r = b as DataAccessServantPrx;
            if(r == null)
            {
                DataAccessServantPrxHelper h = new DataAccessServantPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        /// <summary>
        /// Always builds a new helper for the facet proxy. The target is never contacted, and a
        /// missing facet shows up only on a later call.
        /// </summary>
        public static DataAccessServantPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            DataAccessServantPrxHelper h = new DataAccessServantPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// Type ids ordered with the most-derived id first, so ice_staticId can take entry 0.
        /// </summary>
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::DataAccessServant",
            "::Ice::Object"
        };

        public static string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Factory for the remote delegate that getDelegate__ may return.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new DataAccessServantDelM_();
        }

        /// <summary>
        /// Factory for the collocated delegate, used when the target servant runs in this process.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new DataAccessServantDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, DataAccessServantPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// A null proxy on the stream reads as null. Any other proxy is wrapped in a new typed
        /// helper without a remote type check.
        /// </summary>
        public static DataAccessServantPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                DataAccessServantPrxHelper result = new DataAccessServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, DataAccessServantPrx v__)
        {
            outS__.writeProxy(v__);
        }

        /// <summary>
        /// Same as read__, but for the public InputStream API.
        /// </summary>
        public static DataAccessServantPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                DataAccessServantPrxHelper result = new DataAccessServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
    }

    /// <summary>
    /// Remote delegate. It sends each operation over the proxy's connection handler and turns reply
    /// failures into LocalExceptionWrapper for the proxy's retry loop.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class DataAccessServantDelM_ : Ice.ObjectDelM_, DataAccessServantDel_
    {
        public HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, System.Collections.Generic.Dictionary<string, string> context__)
        {
            // The Outgoing object comes from the handler and must be handed back through
            // reclaimOutgoing in the finally block, on every path.
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetHouseConfiguration", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    // Writes the request instance and then the pending class data, the same as in
                    // the async path.
                    os__.writeObject(houseConfigRequest);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    // A marshalling failure is handed to og__.abort before invoke is reached.
                    og__.abort(ex__);
                }
                // invoke returns false when the reply carries a user exception instead of a
                // result.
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
                            // The operation declares no user exceptions, so any user exception is
                            // reported as UnknownUserException with the original as inner
                            // exception.
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    IceInternal.ParamPatcher<HouseConfigurationResult> ret__PP = new IceInternal.ParamPatcher<HouseConfigurationResult>(HouseConfigurationResult.ice_staticId());
                    is__.readObject(ret__PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    return ret__PP.value;
                }
                catch(Ice.LocalException ex__)
                {
                    // A failure while reading the reply happens after invoke. It is wrapped with a
                    // false flag, so the proxy catches it in its LocalExceptionWrapper branch
                    // instead of the counted handler.
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Same as GetHouseConfiguration on this delegate, but there are no arguments, so invoke is
        /// called straight away with nothing written.
        /// </summary>
        public HouseConfigurationVersionsResult GetHouseConfigurationVersions(System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetHouseConfigurationVersions", Ice.OperationMode.Normal, context__);
            try
            {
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
                    IceInternal.ParamPatcher<HouseConfigurationVersionsResult> ret__PP = new IceInternal.ParamPatcher<HouseConfigurationVersionsResult>(HouseConfigurationVersionsResult.ice_staticId());
                    is__.readObject(ret__PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    return ret__PP.value;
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

    /// <summary>
    /// Collocated delegate. It dispatches directly to a servant in the same process through
    /// IceInternal.Direct, without marshalling the request or the reply.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class DataAccessServantDelD_ : Ice.ObjectDelD_, DataAccessServantDel_
    {
        public HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, System.Collections.Generic.Dictionary<string, string> context__)
        {
            // The Current carries the operation name, mode and context the servant will see. It
            // plays the part of the dispatch information of a remote call.
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "GetHouseConfiguration", Ice.OperationMode.Normal, context__);
            HouseConfigurationResult result__ = null;
            // Run by the Direct dispatch with the located servant. The result is returned to the
            // outer method through the captured result__ variable.
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                DataAccessServant servant__ = null;
                try
                {
                    // A servant that does not implement DataAccessServant cannot handle the call.
                    // The cast failure is reported as OperationNotExistException with the target's
                    // id, facet and operation.
                    servant__ = (DataAccessServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                result__ = servant__.GetHouseConfiguration(houseConfigRequest, current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                // Constructed inside the try, so a failure in the constructor reaches the same
                // catch clauses as a failure during dispatch.
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    // destroy runs whether or not the dispatch threw.
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                // Ice system exceptions propagate unchanged.
                throw;
            }
            catch(System.Exception ex__)
            {
                // Every other exception, including user exceptions raised by the servant, is
                // passed to throwWrapper.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            // Holds the servant's result once the dispatch has completed without an exception.
            return result__;
        }

        /// <summary>
        /// Same collocated pattern as GetHouseConfiguration, calling the servant's
        /// GetHouseConfigurationVersions with only the Current.
        /// </summary>
        public HouseConfigurationVersionsResult GetHouseConfigurationVersions(System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "GetHouseConfigurationVersions", Ice.OperationMode.Normal, context__);
            HouseConfigurationVersionsResult result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                DataAccessServant servant__ = null;
                try
                {
                    servant__ = (DataAccessServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                result__ = servant__.GetHouseConfigurationVersions(current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex__)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }
    }
}
