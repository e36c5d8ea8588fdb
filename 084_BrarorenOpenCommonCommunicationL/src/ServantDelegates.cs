// Remote (DelM_) and collocated (DelD_) delegates in the slice2cs 3.4.2 pattern of their siblings (generated from the
// operations of the HistoryServant, ResourceTransferServant, TimeProgramServant delegate interfaces).
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Client-side delegate for HistoryServant calls that go over a connection. Each method
    /// marshals its request object and invokes it through the handler__ inherited from
    /// Ice.ObjectDelM_. It then decodes one class-typed reply. All five methods share the same
    /// try/finally shape and operation mode Normal, so a change made to one usually belongs in all
    /// of them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class HistoryServantDelM_ : Ice.ObjectDelM_, HistoryServantDel_
    {
        /// <summary>
        /// Sends "GetHistoryItems" and returns the decoded GetHistoryItemsResult. The operation
        /// name string is matched against the server's dispatch at run time, not by the compiler,
        /// so it must stay identical to the operation name the servant side registers.
        /// </summary>
        public GetHistoryItemsResult GetHistoryItems(GetHistoryItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            // The Outgoing taken here is always handed back by reclaimOutgoing in the outer
            // finally. That pairs each getOutgoing with exactly one reclaim on every exit path,
            // including the exception paths below.
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetHistoryItems", Ice.OperationMode.Normal, context__);
            try
            {
                // Marshaling has its own try so that a local failure while writing, before
                // anything has been sent, goes to og__.abort instead of reaching the reply-stage
                // wrapping further down.
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    // The request is written as a class instance. writePendingObjects must follow
                    // so the instances queued by writeObject are emitted into the stream before
                    // invoke sends it.
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    og__.abort(ex__);
                }
                // invoke sends the request and waits for the reply. true means a normal reply;
                // false means the reply carries a user exception that still has to be read from
                // the stream.
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            // throwUserException reads the user exception from the reply and
                            // throws it. This operation declares no user exceptions, so whatever
                            // arrives is reported to the caller as UnknownUserException, carrying
                            // its Ice type name and the original exception.
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    // The reply payload is an encapsulation: startReadEncaps and endReadEncaps
                    // must bracket every read so the stream position and encoding stay consistent.
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    // A class instance can be decoded later than the reference to it, so the
                    // result is read through a ParamPatcher that receives the object once it is
                    // known. The static id lets the patcher check the object's type.
                    IceInternal.ParamPatcher<GetHistoryItemsResult> ret__PP = new IceInternal.ParamPatcher<GetHistoryItemsResult>(GetHistoryItemsResult.ice_staticId());
                    is__.readObject(ret__PP);
                    // Only after readPendingObjects has run is ret__PP.value certain to be filled.
                    // Reading value earlier could see it still unset.
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    // The returned reference is whatever object the reply held for the result, so
                    // callers should be ready for null if the server sent a null instance.
                    return ret__PP.value;
                }
                catch(Ice.LocalException ex__)
                {
                    // A local failure while handling the reply is wrapped with retry false. By
                    // then the request has already gone out and the server may have executed it,
                    // so the proxy layer is told not to resend it.
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Sends "SetHistoryItems" with the same write, invoke and read sequence as
        /// GetHistoryItems. The reply is a ResultContainer, the result type shared by every set and
        /// delete operation in this document.
        /// </summary>
        public ResultContainer SetHistoryItems(SetHistoryItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            // The operation mode Normal is sent with the request. Together with the retry-false
            // wrapping below, this means a write that failed after sending is reported to the
            // caller, not silently repeated.
            IceInternal.Outgoing og__ = handler__.getOutgoing("SetHistoryItems", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    // Only failures raised while writing the request reach abort; the request has
                    // not been sent at that point.
                    og__.abort(ex__);
                }
                bool ok__ = og__.invoke();
                try
                {
                    if(!ok__)
                    {
                        try
                        {
                            // A false ok__ turns into an exception here, so the reading code below
                            // runs only for a normal reply.
                            og__.throwUserException();
                        }
                        catch(Ice.UserException ex__)
                        {
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    // ResultContainer.ice_staticId() is the expected type for the patched result
                    // object.
                    IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
                    is__.readObject(ret__PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    return ret__PP.value;
                }
                catch(Ice.LocalException ex__)
                {
                    // Reply-stage local failures are wrapped as not retryable, as in
                    // GetHistoryItems.
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                // Returns the Outgoing to the handler even when marshaling, invoke or decoding
                // threw.
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Sends "SetHistoryItem", the single-item counterpart of SetHistoryItems, with an
        /// identical request and reply sequence. Only the request type and the operation name
        /// differ.
        /// </summary>
        public ResultContainer SetHistoryItem(SetHistoryItemRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("SetHistoryItem", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    // writeObject followed by writePendingObjects is required for every
                    // class-typed parameter; dropping the second call would leave the request body
                    // incomplete.
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    og__.abort(ex__);
                }
                // Any exception thrown by invoke itself is not caught in this method; it
                // propagates to the caller after the finally reclaims the Outgoing.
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
                            // The name from ice_name() is kept in the UnknownUserException so the
                            // caller can still tell which user exception the server raised.
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    // The result is read as a ResultContainer instance through a patcher, as for
                    // the other set operations.
                    IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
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
                // The Outgoing goes back to the handler on every path.
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Sends "GetHistoryItemData" and decodes a GetHistoryItemDataResult. Apart from the result
        /// type, the flow matches GetHistoryItems.
        /// </summary>
        public GetHistoryItemDataResult GetHistoryItemData(GetHistoryItemDataRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetHistoryItemData", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    // The request object and any instances it references are queued by writeObject
                    // and flushed by writePendingObjects.
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    og__.abort(ex__);
                }
                // invoke blocks until a reply arrives or a local exception is raised.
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
                    // The patcher is typed to GetHistoryItemDataResult, so a reply object of
                    // another class is not accepted as this result.
                    IceInternal.ParamPatcher<GetHistoryItemDataResult> ret__PP = new IceInternal.ParamPatcher<GetHistoryItemDataResult>(GetHistoryItemDataResult.ice_staticId());
                    is__.readObject(ret__PP);
                    // Resolves pending instances; must come before endReadEncaps and before value
                    // is read.
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    return ret__PP.value;
                }
                catch(Ice.LocalException ex__)
                {
                    // Wrapping with false keeps the at-most-once behaviour for this call once the
                    // request has left.
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Sends "SetHistoryItemData" and returns the server's ResultContainer. It follows the same
        /// write, invoke and patch sequence as the other set operations.
        /// </summary>
        public ResultContainer SetHistoryItemData(SetHistoryItemDataRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("SetHistoryItemData", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    // A marshaling failure here means nothing reached the server, unlike failures
                    // in the reply-handling block below.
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
                            // The user-exception branch leaves the method by throwing, so no
                            // result is decoded for a false ok__.
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
                    is__.readObject(ret__PP);
                    is__.readPendingObjects();
                    // endReadEncaps closes the reply encapsulation opened at startReadEncaps
                    // before the value is returned.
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
                // Releases the Outgoing whether the call returned or threw.
                handler__.reclaimOutgoing(og__);
            }
        }
    }

    /// <summary>
    /// Collocated delegate for HistoryServant. When the target servant is local, these methods call
    /// it directly through IceInternal.Direct instead of marshaling, so request and result objects
    /// pass by reference and no wire encoding takes place.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class HistoryServantDelD_ : Ice.ObjectDelD_, HistoryServantDel_
    {
        /// <summary>
        /// Runs GetHistoryItems on the local servant and returns what the servant returned.
        /// </summary>
        public GetHistoryItemsResult GetHistoryItems(GetHistoryItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            // A fresh Ice.Current is filled by initCurrent__ with the operation name, mode and
            // context. The servant therefore receives the same dispatch information a remote call
            // would supply.
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "GetHistoryItems", Ice.OperationMode.Normal, context__);
            // result__ is captured by the anonymous delegate below and is only assigned when the
            // servant call returns, so it is returned only after dispatch has completed.
            GetHistoryItemsResult result__ = null;
            // run__ is the callback the servant's collocated dispatch invokes with the located
            // object. It stores the servant's result and reports DispatchOK.
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                HistoryServant servant__ = null;
                try
                {
                    // A located object that is not a HistoryServant cannot handle this call. The
                    // cast failure becomes OperationNotExistException with the identity, facet and
                    // operation from current__.
                    servant__ = (HistoryServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // request is the same reference the caller holds, so any change the servant makes
                // to it is visible to the caller, unlike on the remote path.
                result__ = servant__.GetHistoryItems(request, current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                // Direct is created inside the outer try so that exceptions from its construction
                // are sorted by the same catch clauses as exceptions from dispatch.
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    // collocDispatch__ runs run__ against the servant. destroy in the inner
                    // finally releases the Direct whether or not dispatch threw.
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                // System exceptions pass through unchanged. This clause must stay before the
                // System.Exception clause, which would otherwise catch them as well.
                throw;
            }
            catch(System.Exception ex__)
            {
                // Every other exception, including those the servant raises, is handed to
                // LocalExceptionWrapper.throwWrapper instead of being rethrown directly.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            // result__ holds the servant's return value, which may be null if the servant returned
            // null.
            return result__;
        }

        /// <summary>
        /// Collocated SetHistoryItems: the servant's ResultContainer is returned by reference,
        /// without a copy.
        /// </summary>
        public ResultContainer SetHistoryItems(SetHistoryItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            // The operation name placed in current__ is also what OperationNotExistException
            // reports if the cast fails.
            initCurrent__(ref current__, "SetHistoryItems", Ice.OperationMode.Normal, context__);
            ResultContainer result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                HistoryServant servant__ = null;
                try
                {
                    // The cast is the only type check on this path; no static id comparison is
                    // made.
                    servant__ = (HistoryServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // The servant receives the caller's request object and the Current built above.
                result__ = servant__.SetHistoryItems(request, current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    // Dispatch goes through the servant's collocDispatch__, not through a direct
                    // method call, so run__ executes inside that dispatch.
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    // destroy runs even if the servant threw.
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex__)
            {
                // Non-system exceptions leave through throwWrapper.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Collocated SetHistoryItem, following the same sequence as SetHistoryItems with a
        /// single-item request type.
        /// </summary>
        public ResultContainer SetHistoryItem(SetHistoryItemRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            // Mode Normal and the caller's context are recorded in current__ for the servant.
            initCurrent__(ref current__, "SetHistoryItem", Ice.OperationMode.Normal, context__);
            ResultContainer result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                HistoryServant servant__ = null;
                try
                {
                    servant__ = (HistoryServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    // Reported with current__.operation set to "SetHistoryItem".
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // Assigns result__ inside the delegate; the outer method reads it after dispatch
                // returns.
                result__ = servant__.SetHistoryItem(request, current__);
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
                    // Releases the Direct on every path.
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex__)
            {
                // Exceptions other than Ice.SystemException are passed to throwWrapper.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Collocated GetHistoryItemData, returning the servant's GetHistoryItemDataResult
        /// directly.
        /// </summary>
        public GetHistoryItemDataResult GetHistoryItemData(GetHistoryItemDataRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            // initCurrent__ must run before run__ is created and dispatched, because both the
            // servant call and the cast-failure exception read current__.
            initCurrent__(ref current__, "GetHistoryItemData", Ice.OperationMode.Normal, context__);
            GetHistoryItemDataResult result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                HistoryServant servant__ = null;
                try
                {
                    servant__ = (HistoryServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // The result object is the servant's own instance; changes the caller makes to it
                // afterwards are visible to anything the servant kept.
                result__ = servant__.GetHistoryItemData(request, current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    // run__ is invoked from within collocDispatch__ with the located object.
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
                // All remaining exceptions go through throwWrapper.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Collocated SetHistoryItemData, returning the servant's ResultContainer.
        /// </summary>
        public ResultContainer SetHistoryItemData(SetHistoryItemDataRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "SetHistoryItemData", Ice.OperationMode.Normal, context__);
            ResultContainer result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                HistoryServant servant__ = null;
                try
                {
                    servant__ = (HistoryServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    // A servant of another type yields OperationNotExistException instead of an
                    // InvalidCastException.
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // The request object is passed through unchanged.
                result__ = servant__.SetHistoryItemData(request, current__);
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
                    // Direct is destroyed even when dispatch fails.
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex__)
            {
                // Non-system exceptions are converted through throwWrapper.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }
    }

    /// <summary>
    /// Client-side delegate for ResourceTransferServant calls that go over a connection. It uses
    /// the same marshal, invoke, patch and reclaim sequence as the history delegate, with one
    /// operation that takes no request object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ResourceTransferServantDelM_ : Ice.ObjectDelM_, ResourceTransferServantDel_
    {
        /// <summary>
        /// Sends "GetServerCapabilities" with only the context. With no request to marshal there is
        /// no output stream and no abort step, so invoke follows getOutgoing directly.
        /// </summary>
        public ServerCapabilitiesResult GetServerCapabilities(System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetServerCapabilities", Ice.OperationMode.Normal, context__);
            try
            {
                // Any local exception from invoke propagates to the caller; only reply decoding
                // below is wrapped as not retryable.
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
                            // No user exceptions are declared, so any that arrive reach the caller
                            // as UnknownUserException.
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    // The capabilities come back as a class instance, decoded through a
                    // ParamPatcher like the other results.
                    IceInternal.ParamPatcher<ServerCapabilitiesResult> ret__PP = new IceInternal.ParamPatcher<ServerCapabilitiesResult>(ServerCapabilitiesResult.ice_staticId());
                    is__.readObject(ret__PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    return ret__PP.value;
                }
                catch(Ice.LocalException ex__)
                {
                    // Failures while reading the reply are wrapped with retry false.
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                // The Outgoing is reclaimed on every exit path.
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Sends "GetResourceInfoList" with a ResourceInfoListRequest and decodes a
        /// ResourceInfoListResult.
        /// </summary>
        public ResourceInfoListResult GetResourceInfoList(ResourceInfoListRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetResourceInfoList", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    // The request and its referenced instances are written before invoke;
                    // writePendingObjects completes the object graph.
                    os__.writeObject(request);
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    // abort handles failures that occur before anything is sent.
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
                    // The patcher expects a ResourceInfoListResult instance.
                    IceInternal.ParamPatcher<ResourceInfoListResult> ret__PP = new IceInternal.ParamPatcher<ResourceInfoListResult>(ResourceInfoListResult.ice_staticId());
                    is__.readObject(ret__PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    return ret__PP.value;
                }
                catch(Ice.LocalException ex__)
                {
                    // Not retryable once the request has gone out.
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Sends "DeleteResources" and returns the server's ResultContainer. Because the mode is
        /// Normal and reply-stage failures are marked not retryable, a delete whose reply is lost
        /// surfaces as an exception and is not repeated.
        /// </summary>
        public ResultContainer DeleteResources(DeleteResourcesRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("DeleteResources", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    // The delete request is marshaled as a class instance.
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
                            // Turns any user exception in the reply into UnknownUserException.
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    // The status reply is read as a ResultContainer.
                    IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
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
                // Reclaims the Outgoing on success and on failure.
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Sends "DeleteResource", the single-resource form of DeleteResources, with the same
        /// request and reply sequence.
        /// </summary>
        public ResultContainer DeleteResource(DeleteResourceRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("DeleteResource", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    os__.writeObject(request);
                    // The request is flushed with writePendingObjects before invoke.
                    os__.writePendingObjects();
                }
                catch(Ice.LocalException ex__)
                {
                    og__.abort(ex__);
                }
                // true from invoke leads straight to decoding the ResultContainer.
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
                    IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
                    // readObject only registers the patcher; the value is set once
                    // readPendingObjects resolves the instance.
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
                // Releases the Outgoing.
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Sends "GetResource" and decodes a ResourceResult.
        /// </summary>
        public ResourceResult GetResource(GetResourceRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("GetResource", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    os__.writeObject(request);
                    // writePendingObjects is required after writeObject for the request to be
                    // complete.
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
                            // Preserves the Ice type name of an unexpected user exception.
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    // The patcher is typed to ResourceResult.
                    IceInternal.ParamPatcher<ResourceResult> ret__PP = new IceInternal.ParamPatcher<ResourceResult>(ResourceResult.ice_staticId());
                    is__.readObject(ret__PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    return ret__PP.value;
                }
                catch(Ice.LocalException ex__)
                {
                    // Reply-stage failures are not retried.
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Sends "SetResourcesMetadata" and returns a ResultContainer.
        /// </summary>
        public ResultContainer SetResourcesMetadata(SetResourcesMetadataRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("SetResourcesMetadata", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    os__.writeObject(request);
                    // Completes marshaling of the metadata request's object graph.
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
                            // Unexpected user exceptions become UnknownUserException.
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    // The result is read as a ResultContainer.
                    IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
                    is__.readObject(ret__PP);
                    is__.readPendingObjects();
                    is__.endReadEncaps();
                    return ret__PP.value;
                }
                catch(Ice.LocalException ex__)
                {
                    // Wrapped as not retryable after sending.
                    throw new IceInternal.LocalExceptionWrapper(ex__, false);
                }
            }
            finally
            {
                // Returns the Outgoing to the handler.
                handler__.reclaimOutgoing(og__);
            }
        }

        /// <summary>
        /// Sends "SetResourceMetadata", the single-resource counterpart of SetResourcesMetadata,
        /// with the same sequence.
        /// </summary>
        public ResultContainer SetResourceMetadata(SetResourceMetadataRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing og__ = handler__.getOutgoing("SetResourceMetadata", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = og__.ostr();
                    os__.writeObject(request);
                    // The request is flushed to the stream before invoke.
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
                            // Reports any user exception as UnknownUserException.
                            throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                        }
                    }
                    IceInternal.BasicStream is__ = og__.istr();
                    is__.startReadEncaps();
                    IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
                    is__.readObject(ret__PP);
                    is__.readPendingObjects();
                    // The encapsulation is closed before the result is returned.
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
                // The Outgoing is reclaimed on all paths.
                handler__.reclaimOutgoing(og__);
            }
        }
    }

    /// <summary>
    /// Collocated delegate for TimeProgramServant. Each method dispatches straight to a local
    /// TimeProgramServant through IceInternal.Direct, so request and result objects cross by
    /// reference, not by marshaling.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class TimeProgramServantDelD_ : Ice.ObjectDelD_, TimeProgramServantDel_
    {
        /// <summary>
        /// Collocated GetCalendarDefinition. There is no request object, so the servant is called
        /// with current__ alone and only the context reaches it from the caller.
        /// </summary>
        public GetCalendarDefinitionResult GetCalendarDefinition(System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            // current__ carries the operation name, mode Normal and context for the servant.
            initCurrent__(ref current__, "GetCalendarDefinition", Ice.OperationMode.Normal, context__);
            GetCalendarDefinitionResult result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                TimeProgramServant servant__ = null;
                try
                {
                    // A located object that is not a TimeProgramServant is reported as
                    // OperationNotExistException.
                    servant__ = (TimeProgramServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // The servant's result is stored in the captured result__.
                result__ = servant__.GetCalendarDefinition(current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                direct__ = new IceInternal.Direct(current__, run__);
                try
                {
                    // Runs run__ through the servant's collocated dispatch; destroy in the finally
                    // releases the Direct.
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                // System exceptions are rethrown unchanged, ahead of the general catch.
                throw;
            }
            catch(System.Exception ex__)
            {
                // All other exceptions are passed to throwWrapper.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Collocated GetTimeProgramItems, returning the servant's GetTimeProgramItemsResult.
        /// </summary>
        public GetTimeProgramItemsResult GetTimeProgramItems(GetTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "GetTimeProgramItems", Ice.OperationMode.Normal, context__);
            GetTimeProgramItemsResult result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                TimeProgramServant servant__ = null;
                try
                {
                    servant__ = (TimeProgramServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // The request reference is passed directly to the servant.
                result__ = servant__.GetTimeProgramItems(request, current__);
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
                    // The Direct is released even if the servant threw.
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex__)
            {
                // Non-system exceptions go to throwWrapper.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Collocated UpdateTimeProgramItem. The servant may modify the request in place and the
        /// caller would see it, since nothing is copied here.
        /// </summary>
        public UpdateTimeProgramItemResult UpdateTimeProgramItem(UpdateTimeProgramItemRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "UpdateTimeProgramItem", Ice.OperationMode.Normal, context__);
            UpdateTimeProgramItemResult result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                TimeProgramServant servant__ = null;
                try
                {
                    servant__ = (TimeProgramServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    // A wrong servant type is reported with current__.operation set to
                    // "UpdateTimeProgramItem".
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // result__ is set only when the servant returns normally.
                result__ = servant__.UpdateTimeProgramItem(request, current__);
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
                    // Releases the Direct.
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

        /// <summary>
        /// Collocated UpdateTimeProgramItems, the multi-item form of UpdateTimeProgramItem.
        /// </summary>
        public UpdateTimeProgramItemsResult UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "UpdateTimeProgramItems", Ice.OperationMode.Normal, context__);
            UpdateTimeProgramItemsResult result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                TimeProgramServant servant__ = null;
                try
                {
                    servant__ = (TimeProgramServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // Servant call with the caller's request and the filled Current.
                result__ = servant__.UpdateTimeProgramItems(request, current__);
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
                    // destroy runs on every path.
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex__)
            {
                // Other exceptions are handed to throwWrapper.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Collocated SendAction with a SendTimeProgramAction request, returning a
        /// SendActionResult.
        /// </summary>
        public SendActionResult SendAction(SendTimeProgramAction request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "SendAction", Ice.OperationMode.Normal, context__);
            SendActionResult result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                TimeProgramServant servant__ = null;
                try
                {
                    servant__ = (TimeProgramServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // The action object is given to the servant as the same reference the caller
                // passed.
                result__ = servant__.SendAction(request, current__);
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
                    // Releases the Direct after dispatch.
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex__)
            {
                // Non-system exceptions go through throwWrapper.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Collocated SendActions, the batch counterpart of SendAction, with a
        /// SendTimeProgramActions request.
        /// </summary>
        public SendActionsResult SendActions(SendTimeProgramActions request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "SendActions", Ice.OperationMode.Normal, context__);
            SendActionsResult result__ = null;
            IceInternal.Direct.RunDelegate run__ = delegate(Ice.Object obj__)
            {
                TimeProgramServant servant__ = null;
                try
                {
                    servant__ = (TimeProgramServant)obj__;
                }
                catch(System.InvalidCastException)
                {
                    // A wrong servant type is reported as OperationNotExistException for
                    // "SendActions".
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                // Stores the servant's SendActionsResult for return after dispatch.
                result__ = servant__.SendActions(request, current__);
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
                    // The Direct is destroyed whether or not the servant threw.
                    direct__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex__)
            {
                // All non-system exceptions leave through throwWrapper.
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            // Returns the servant's result, which may be null.
            return result__;
        }
    }
}
