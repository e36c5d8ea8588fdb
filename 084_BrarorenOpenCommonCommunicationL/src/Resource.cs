/*
 * Defines the Ice plumbing for a resource-transfer service: collocated delegates, an abstract
 * servant base with its request dispatcher, and a stream helper for ControllerStatusData. A call
 * that stays in-process goes through ResourceTransferServantDelD_, which builds an Ice.Current,
 * lets IceInternal.Direct locate the servant, and calls the servant method directly without
 * marshaling. A call that arrives over the wire reaches ResourceTransferServantDisp_.dispatch__,
 * which finds the operation name in a sorted table and routes it to a static helper. That helper
 * unmarshals the request object, calls the abstract servant method, and writes the result object
 * back.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Collocated delegate with an empty body: it implements ResourceResultDel_ with only what
    /// Ice.ObjectDelD_ supplies. Most of the empty DelD_ classes that follow have the same shape
    /// for their own Del_ interfaces.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ResourceResultDelD_ : Ice.ObjectDelD_, ResourceResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetResourceRequestDelD_ : Ice.ObjectDelD_, GetResourceRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ResourceInfoListResultDelD_ : Ice.ObjectDelD_, ResourceInfoListResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class CreateResourceRequestDelD_ : Ice.ObjectDelD_, CreateResourceRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetResourceInfoRequestDelD_ : Ice.ObjectDelD_, GetResourceInfoRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ResourceInfoListRequestDelD_ : Ice.ObjectDelD_, ResourceInfoListRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ResourceCapabilitiesDelD_ : Ice.ObjectDelD_, ResourceCapabilitiesDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerCapabilitiesDelD_ : Ice.ObjectDelD_, ServerCapabilitiesDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ServerCapabilitiesResultDelD_ : Ice.ObjectDelD_, ServerCapabilitiesResultDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class DeleteResourcesRequestDelD_ : Ice.ObjectDelD_, DeleteResourcesRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class DeleteResourceRequestDelD_ : Ice.ObjectDelD_, DeleteResourceRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class AResourceMetadataDelD_ : Ice.ObjectDelD_, AResourceMetadataDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class CustomResourceMetadataDelD_ : Ice.ObjectDelD_, CustomResourceMetadataDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SetResourcesMetadataRequestDelD_ : Ice.ObjectDelD_, SetResourcesMetadataRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class SetResourceMetadataRequestDelD_ : Ice.ObjectDelD_, SetResourceMetadataRequestDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ResourcesServerEventDelD_ : Ice.ObjectDelD_, ResourcesServerEventDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ResourcesAddedServerEventDelD_ : Ice.ObjectDelD_, ResourcesAddedServerEventDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ResourcesUpdatedServerEventDelD_ : Ice.ObjectDelD_, ResourcesUpdatedServerEventDel_
    {
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ResourcesDeletedServerEventDelD_ : Ice.ObjectDelD_, ResourcesDeletedServerEventDel_
    {
    }

    /// <summary>
    /// Collocated delegate for ResourceTransferServant; unlike the empty delegates above, it has
    /// one method per servant operation, and each calls the local servant directly instead of
    /// marshaling a request.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ResourceTransferServantDelD_ : Ice.ObjectDelD_, ResourceTransferServantDel_
    {
        /// <summary>
        /// Runs DeleteResource on a servant in the same process: a Current is built for the
        /// operation, a closure that calls the servant is wrapped in IceInternal.Direct, and the
        /// result is returned through a captured local. The other methods of this class repeat
        /// these steps and change only the operation name, the servant call and the result type.
        /// </summary>
        public ResultContainer DeleteResource(DeleteResourceRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            // The operation name written into Current is what the dispatch path and
            // OperationNotExistException report, so it has to match the servant method the closure
            // calls.
            initCurrent__(ref current__, "DeleteResource", Ice.OperationMode.Normal, context__);
            // Declared before the closure so the closure can assign it; it stays null if the
            // servant is never reached.
            ResultContainer result__ = null;
            // The delegate gets the servant as a plain Ice.Object and runs once that servant has
            // been found for this identity and facet.
            IceInternal.Direct.RunDelegate del__ = delegate (Ice.Object obj__)
            {
                ResourceTransferServant servant__ = null;
                try
                {
                    servant__ = (ResourceTransferServant)obj__;
                }
                catch (System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id,
                                                             current__.facet,
                                                             current__.operation);
                }
                result__ = servant__.DeleteResource(request, current__);
                // DispatchOK tells the Direct machinery that the servant ran normally; any
                // exception from the servant passes through to the outer handlers.
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct direct__ = null;
            try
            {
                // Constructing Direct looks up the servant for current__; this lookup can throw,
                // which is why it sits inside the outer try.
                direct__ = new IceInternal.Direct(current__, del__);
                try
                {
                    // Hands control to the servant's collocated dispatch, which calls the delegate
                    // above and fills result__.
                    direct__.servant().collocDispatch__(direct__);
                }
                finally
                {
                    // Placed in finally so the Direct is released whether the servant returns or
                    // throws.
                    direct__.destroy();
                }
            }
            catch (Ice.SystemException)
            {
                throw;
            }
            catch (System.Exception ex__)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            // Reached after a normal dispatch; result__ then holds whatever the servant returned,
            // which may itself be null.
            return result__;
        }

        /// <summary>
        /// Same collocated steps as DeleteResource, for the operation that takes a
        /// DeleteResourcesRequest covering several resources.
        /// </summary>
        public ResultContainer DeleteResources(DeleteResourcesRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "DeleteResources", Ice.OperationMode.Normal, context__);
            ResultContainer result__ = null;
            IceInternal.Direct.RunDelegate del__ = delegate (Ice.Object obj__)
            {
                ResourceTransferServant servant__ = null;
                try
                {
                    servant__ = (ResourceTransferServant)obj__;
                }
                catch (System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id,
                                                             current__.facet,
                                                             current__.operation);
                }
                result__ = servant__.DeleteResources(request, current__);
                return Ice.DispatchStatus.DispatchOK;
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
            catch (Ice.SystemException)
            {
                throw;
            }
            catch (System.Exception ex__)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Same collocated steps, returning a ResourceResult instead of a ResultContainer.
        /// </summary>
        public ResourceResult GetResource(GetResourceRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "GetResource", Ice.OperationMode.Normal, context__);
            ResourceResult result__ = null;
            IceInternal.Direct.RunDelegate del__ = delegate (Ice.Object obj__)
            {
                ResourceTransferServant servant__ = null;
                try
                {
                    servant__ = (ResourceTransferServant)obj__;
                }
                catch (System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id,
                                                             current__.facet,
                                                             current__.operation);
                }
                result__ = servant__.GetResource(request, current__);
                return Ice.DispatchStatus.DispatchOK;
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
            catch (Ice.SystemException)
            {
                throw;
            }
            catch (System.Exception ex__)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Same collocated steps for listing resource info; the result type is
        /// ResourceInfoListResult.
        /// </summary>
        public ResourceInfoListResult GetResourceInfoList(ResourceInfoListRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "GetResourceInfoList", Ice.OperationMode.Normal, context__);
            ResourceInfoListResult result__ = null;
            IceInternal.Direct.RunDelegate del__ = delegate (Ice.Object obj__)
            {
                ResourceTransferServant servant__ = null;
                try
                {
                    servant__ = (ResourceTransferServant)obj__;
                }
                catch (System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id,
                                                             current__.facet,
                                                             current__.operation);
                }
                result__ = servant__.GetResourceInfoList(request, current__);
                return Ice.DispatchStatus.DispatchOK;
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
            catch (Ice.SystemException)
            {
                throw;
            }
            catch (System.Exception ex__)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// The only collocated call without a request parameter, so the servant receives just the
        /// Current.
        /// </summary>
        public ServerCapabilitiesResult GetServerCapabilities(global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "GetServerCapabilities", Ice.OperationMode.Normal, context__);
            ServerCapabilitiesResult result__ = null;
            IceInternal.Direct.RunDelegate del__ = delegate (Ice.Object obj__)
            {
                ResourceTransferServant servant__ = null;
                try
                {
                    servant__ = (ResourceTransferServant)obj__;
                }
                catch (System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id,
                                                             current__.facet,
                                                             current__.operation);
                }
                result__ = servant__.GetServerCapabilities(current__);
                return Ice.DispatchStatus.DispatchOK;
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
            catch (Ice.SystemException)
            {
                throw;
            }
            catch (System.Exception ex__)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Same collocated steps for setting metadata from a SetResourceMetadataRequest.
        /// </summary>
        public ResultContainer SetResourceMetadata(SetResourceMetadataRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "SetResourceMetadata", Ice.OperationMode.Normal, context__);
            ResultContainer result__ = null;
            IceInternal.Direct.RunDelegate del__ = delegate (Ice.Object obj__)
            {
                ResourceTransferServant servant__ = null;
                try
                {
                    servant__ = (ResourceTransferServant)obj__;
                }
                catch (System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id,
                                                             current__.facet,
                                                             current__.operation);
                }
                result__ = servant__.SetResourceMetadata(request, current__);
                return Ice.DispatchStatus.DispatchOK;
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
            catch (Ice.SystemException)
            {
                throw;
            }
            catch (System.Exception ex__)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Plural form of SetResourceMetadata; only the request type and operation name differ.
        /// </summary>
        public ResultContainer SetResourcesMetadata(SetResourcesMetadataRequest request, global::System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "SetResourcesMetadata", Ice.OperationMode.Normal, context__);
            ResultContainer result__ = null;
            IceInternal.Direct.RunDelegate del__ = delegate (Ice.Object obj__)
            {
                ResourceTransferServant servant__ = null;
                try
                {
                    servant__ = (ResourceTransferServant)obj__;
                }
                catch (System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id,
                                                             current__.facet,
                                                             current__.operation);
                }
                result__ = servant__.SetResourcesMetadata(request, current__);
                return Ice.DispatchStatus.DispatchOK;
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
            catch (Ice.SystemException)
            {
                throw;
            }
            catch (System.Exception ex__)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex__);
            }
            return result__;
        }
    }

    /// <summary>
    /// Another empty collocated delegate, implementing GetClientResourceRequestDel_.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public sealed class GetClientResourceRequestDelD_ : Ice.ObjectDelD_, GetClientResourceRequestDel_
    {
    }

    /// <summary>
    /// Abstract base for servants: subclasses implement the seven operations that take an
    /// Ice.Current, while this class supplies type-id queries, request dispatch and marshaling of
    /// the servant object.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [global::System.Runtime.InteropServices.ComVisible(false)]
    public abstract class ResourceTransferServantDisp_ : Ice.ObjectImpl, ResourceTransferServant
    {
        /// <summary>
        /// Each abstract operation has a companion overload without Current that passes
        /// defaultCurrent, so in-process code can call the servant without building a Current.
        /// </summary>
        public abstract ServerCapabilitiesResult GetServerCapabilities(Ice.Current current__);

        public ServerCapabilitiesResult GetServerCapabilities()
        {
            return GetServerCapabilities(defaultCurrent);
        }
        
        public abstract ResourceInfoListResult GetResourceInfoList(ResourceInfoListRequest request, Ice.Current current__);

        public ResourceInfoListResult GetResourceInfoList(ResourceInfoListRequest request)
        {
            return GetResourceInfoList(request, defaultCurrent);
        }
        
        public abstract ResultContainer DeleteResources(DeleteResourcesRequest request, Ice.Current current__);

        public ResultContainer DeleteResources(DeleteResourcesRequest request)
        {
            return DeleteResources(request, defaultCurrent);
        }
        
        public abstract ResultContainer DeleteResource(DeleteResourceRequest request, Ice.Current current__);

        public ResultContainer DeleteResource(DeleteResourceRequest request)
        {
            return DeleteResource(request, defaultCurrent);
        }
        
        public abstract ResourceResult GetResource(GetResourceRequest request, Ice.Current current__);

        public ResourceResult GetResource(GetResourceRequest request)
        {
            return GetResource(request, defaultCurrent);
        }
        
        public abstract ResultContainer SetResourcesMetadata(SetResourcesMetadataRequest request, Ice.Current current__);

        public ResultContainer SetResourcesMetadata(SetResourcesMetadataRequest request)
        {
            return SetResourcesMetadata(request, defaultCurrent);
        }
        
        public abstract ResultContainer SetResourceMetadata(SetResourceMetadataRequest request, Ice.Current current__);

        public ResultContainer SetResourceMetadata(SetResourceMetadataRequest request)
        {
            return SetResourceMetadata(request, defaultCurrent);
        }

        #region Slice type-related members
        
        /// <summary>
        /// Kept in ordinal sorted order because ice_isA binary-searches it: "::Braroren..." sorts
        /// before "::Ice::Object" because 'B' (66) is less than 'I' (73). The most-derived id comes
        /// first, which the ice_id methods depend on.
        /// </summary>
        public new static readonly string[] ids__ = { "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceTransferServant", "::Ice::Object" };

        /// <summary>
        /// True when s is one of the two ids in ids__, so asking for "::Ice::Object" succeeds,
        /// while a partial name such as "::Ice" gives a negative search result and returns false.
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

        /// <summary>
        /// Index 0 is this servant's own type id, not the base "::Ice::Object".
        /// </summary>
        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        /// <summary>
        /// Static form of ice_id; write__ uses it as the type id written ahead of the slice.
        /// </summary>
        public static new string ice_staticId()
        {
            return ids__[0];
        }
        #endregion
        
        #region Operation dispatch
        
        /// <summary>
        /// Incoming handler for GetServerCapabilities: the mode is checked, the empty parameter
        /// encapsulation is skipped, the servant is called, and the returned object is marshaled.
        /// </summary>
        public static Ice.DispatchStatus GetServerCapabilities___(ResourceTransferServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            // Rejects the request if the mode sent by the caller does not fit an operation
            // declared with Normal mode.
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            // The operation has no in-parameters, but the request still carries an encapsulation
            // that must be stepped over.
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            ServerCapabilitiesResult ret__ = obj__.GetServerCapabilities(current__);
            // The result is a class object, so it is written by reference and its state follows in
            // writePendingObjects; leaving out that call would leave the reply without the
            // object's data.
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }
        
        /// <summary>
        /// Unmarshals a ResourceInfoListRequest, calls the servant and writes back the
        /// ResourceInfoListResult; the handlers after it follow the same order with their own
        /// request types.
        /// </summary>
        public static Ice.DispatchStatus GetResourceInfoList___(ResourceTransferServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream iss__ = inS__.istr();
            iss__.startReadEncaps();
            // Class parameters are filled in through a patcher; the type id string lets the stream
            // check that the object it reads is of this request type.
            IceInternal.ParamPatcher<ResourceInfoListRequest> request__ = new IceInternal.ParamPatcher<ResourceInfoListRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceInfoListRequest");
            iss__.readObject(request__);
            // The patcher's value is set only once pending objects have been read, so this must
            // come before request__.value is used below.
            iss__.readPendingObjects();
            // Closes the parameter encapsulation before the reply stream is taken.
            iss__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            // The cast assumes the patcher received the expected type; a null request reaches the
            // servant as null.
            ResourceInfoListResult ret__ = obj__.GetResourceInfoList((ResourceInfoListRequest)request__.value, current__);
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }
        
        /// <summary>
        /// Incoming handler for DeleteResources; it reads a DeleteResourcesRequest and writes a
        /// ResultContainer.
        /// </summary>
        public static Ice.DispatchStatus DeleteResources___(ResourceTransferServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream iss__ = inS__.istr();
            iss__.startReadEncaps();
            IceInternal.ParamPatcher<DeleteResourcesRequest> request__ = new IceInternal.ParamPatcher<DeleteResourcesRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeleteResourcesRequest");
            iss__.readObject(request__);
            iss__.readPendingObjects();
            iss__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            ResultContainer ret__ = obj__.DeleteResources((DeleteResourcesRequest)request__.value, current__);
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }
        
        /// <summary>
        /// Incoming handler for DeleteResource; same decode, call and encode steps with a
        /// DeleteResourceRequest.
        /// </summary>
        public static Ice.DispatchStatus DeleteResource___(ResourceTransferServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream iss__ = inS__.istr();
            iss__.startReadEncaps();
            IceInternal.ParamPatcher<DeleteResourceRequest> request__ = new IceInternal.ParamPatcher<DeleteResourceRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::DeleteResourceRequest");
            iss__.readObject(request__);
            iss__.readPendingObjects();
            iss__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            ResultContainer ret__ = obj__.DeleteResource((DeleteResourceRequest)request__.value, current__);
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }
        
        /// <summary>
        /// Incoming handler for GetResource, returning a ResourceResult object.
        /// </summary>
        public static Ice.DispatchStatus GetResource___(ResourceTransferServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream iss__ = inS__.istr();
            iss__.startReadEncaps();
            IceInternal.ParamPatcher<GetResourceRequest> request__ = new IceInternal.ParamPatcher<GetResourceRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetResourceRequest");
            iss__.readObject(request__);
            iss__.readPendingObjects();
            iss__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            ResourceResult ret__ = obj__.GetResource((GetResourceRequest)request__.value, current__);
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }
        
        /// <summary>
        /// Incoming handler for SetResourcesMetadata, reading a SetResourcesMetadataRequest.
        /// </summary>
        public static Ice.DispatchStatus SetResourcesMetadata___(ResourceTransferServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream iss__ = inS__.istr();
            iss__.startReadEncaps();
            IceInternal.ParamPatcher<SetResourcesMetadataRequest> request__ = new IceInternal.ParamPatcher<SetResourcesMetadataRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetResourcesMetadataRequest");
            iss__.readObject(request__);
            iss__.readPendingObjects();
            iss__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            ResultContainer ret__ = obj__.SetResourcesMetadata((SetResourcesMetadataRequest)request__.value, current__);
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }
        
        /// <summary>
        /// Incoming handler for SetResourceMetadata, reading a SetResourceMetadataRequest.
        /// </summary>
        public static Ice.DispatchStatus SetResourceMetadata___(ResourceTransferServant obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream iss__ = inS__.istr();
            iss__.startReadEncaps();
            IceInternal.ParamPatcher<SetResourceMetadataRequest> request__ = new IceInternal.ParamPatcher<SetResourceMetadataRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetResourceMetadataRequest");
            iss__.readObject(request__);
            iss__.readPendingObjects();
            iss__.endReadEncaps();
            IceInternal.BasicStream os__ = inS__.ostr();
            ResultContainer ret__ = obj__.SetResourceMetadata((SetResourceMetadataRequest)request__.value, current__);
            os__.writeObject(ret__);
            os__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }
        
        /// <summary>
        /// Operation names in ordinal order, and each index is the case number in dispatch__. For
        /// example, "GetResource" precedes "GetResourceInfoList" because it is a prefix of it, and
        /// "SetResourceMetadata" precedes "SetResourcesMetadata" because 'M' (77) is less than 's'
        /// (115). The lowercase "ice_" names sort after all the uppercase ones. Adding a name means
        /// keeping this order and renumbering the switch to match.
        /// </summary>
        private static string[] all__ =
        {
            "DeleteResource",
            "DeleteResources",
            "GetResource",
            "GetResourceInfoList",
            "GetServerCapabilities",
            "SetResourceMetadata",
            "SetResourcesMetadata",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };

        /// <summary>
        /// Routes an incoming request by name: a binary search over all__ gives an index, and the
        /// switch maps that index to the handler.
        /// </summary>
        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            int pos = global::System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
            // A negative result means the name is not in all__, for example a wrong letter case,
            // because the comparison is ordinal.
            if(pos < 0)
            {
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }

            switch(pos)
            {
                case 0:
                {
                    return DeleteResource___(this, inS__, current__);
                }
                case 1:
                {
                    return DeleteResources___(this, inS__, current__);
                }
                case 2:
                {
                    return GetResource___(this, inS__, current__);
                }
                case 3:
                {
                    return GetResourceInfoList___(this, inS__, current__);
                }
                case 4:
                {
                    return GetServerCapabilities___(this, inS__, current__);
                }
                case 5:
                {
                    return SetResourceMetadata___(this, inS__, current__);
                }
                case 6:
                {
                    return SetResourcesMetadata___(this, inS__, current__);
                }
                // Indices 7 to 10 go to the built-in Ice operations that every object supports,
                // answered from ids__.
                case 7:
                {
                    return ice_id___(this, inS__, current__);
                }
                case 8:
                {
                    return ice_ids___(this, inS__, current__);
                }
                case 9:
                {
                    return ice_isA___(this, inS__, current__);
                }
                case 10:
                {
                    return ice_ping___(this, inS__, current__);
                }
            }

            // Reached only if the search returns an index with no case, which would happen only if
            // all__ and the switch get out of step.
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }

        #endregion
        
        #region Marshaling support
        
        /// <summary>
        /// Writes this type's slice with no data members: type id, an empty slice, and then the
        /// base part.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }
        
        /// <summary>
        /// rid__ says whether the type id still has to be read here; the base read is always passed
        /// true because its id follows in the stream.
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
        /// Same layout as the BasicStream writer, through the public OutputStream API.
        /// </summary>
        public override void write__(Ice.OutputStream outS__)
        {
            outS__.writeTypeId(ice_staticId());
            outS__.startSlice();
            outS__.endSlice();
            base.write__(outS__);
        }

        /// <summary>
        /// Same layout as the BasicStream reader, through the public InputStream API.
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
    
    #region Stream helpers
    
    /// <summary>
    /// Reads and writes ControllerStatusData objects on the public Ice stream API; one instance
    /// handles one read from the stream given to the constructor.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class ControllerStatusDataHelper
    {
        private Ice.InputStream _in;
        private IceInternal.ParamPatcher<ControllerStatusData> _pp;

        public ControllerStatusDataHelper(Ice.InputStream inS__)
        {
            _in = inS__;
            // The patcher is created per helper with the expected type id, so the object that is
            // read can be checked against ControllerStatusData.
            _pp = new IceInternal.ParamPatcher<ControllerStatusData>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ControllerStatusData");
        }

        /// <summary>
        /// Static, because writing needs no per-read state; the object goes out as a class
        /// reference like the results above.
        /// </summary>
        public static void write(Ice.OutputStream outS__, ControllerStatusData v__)
        {
            outS__.writeObject((Ice.Object)v__);
        }

        /// <summary>
        /// Only registers the patcher with the stream; the object may not be available yet when
        /// this returns.
        /// </summary>
        public void read()
        {
            _in.readObject((Ice.ReadObjectCallback)_pp);
        }

        /// <summary>
        /// Returns whatever the patcher holds, which stays null until the stream has patched the
        /// object in; the dispatch handlers above read pending objects before using such a value.
        /// </summary>
        public ControllerStatusData value
        {
            get
            {
                return (ControllerStatusData)_pp.value;
            }
        }
    }
    #endregion
}
