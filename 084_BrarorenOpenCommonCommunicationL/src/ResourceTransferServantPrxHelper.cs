namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    public sealed class ResourceTransferServantPrxHelper : Ice.ObjectPrxHelperBase, ResourceTransferServantPrx
    {
        #region Synchronous operations

        private const string __DeleteResource_name = "DeleteResource";

        public ResultContainer DeleteResource(DeleteResourceRequest request)
        {
            return DeleteResource(request, null, false);
        }

        public ResultContainer DeleteResource(DeleteResourceRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return DeleteResource(request, context__, true);
        }

        private ResultContainer DeleteResource(DeleteResourceRequest request, System.Collections.Generic.Dictionary<string, string> context__,
                                               bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__DeleteResource_name);
                    delBase__ = getDelegate__(false);
                    ResourceTransferServantDel_ del__ = (ResourceTransferServantDel_)delBase__;
                    return del__.DeleteResource(request, context__);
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

        private const string __DeleteResources_name = "DeleteResources";

        public ResultContainer DeleteResources(DeleteResourcesRequest request)
        {
            return DeleteResources(request, null, false);
        }

        public ResultContainer DeleteResources(DeleteResourcesRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return DeleteResources(request, context__, true);
        }

        private ResultContainer DeleteResources(DeleteResourcesRequest request, System.Collections.Generic.Dictionary<string, string> context__,
                                                bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__DeleteResources_name);
                    delBase__ = getDelegate__(false);
                    ResourceTransferServantDel_ del__ = (ResourceTransferServantDel_)delBase__;
                    return del__.DeleteResources(request, context__);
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

        private const string __GetResource_name = "GetResource";

        public ResourceResult GetResource(GetResourceRequest request)
        {
            return GetResource(request, null, false);
        }

        public ResourceResult GetResource(GetResourceRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetResource(request, context__, true);
        }

        private ResourceResult GetResource(GetResourceRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__GetResource_name);
                    delBase__ = getDelegate__(false);
                    ResourceTransferServantDel_ del__ = (ResourceTransferServantDel_)delBase__;
                    return del__.GetResource(request, context__);
                }
                catch (IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        private const string __GetResourceInfoList_name = "GetResourceInfoList";

        public ResourceInfoListResult GetResourceInfoList(ResourceInfoListRequest request)
        {
            return GetResourceInfoList(request, null, false);
        }

        public ResourceInfoListResult GetResourceInfoList(ResourceInfoListRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetResourceInfoList(request, context__, true);
        }

        private ResourceInfoListResult GetResourceInfoList(ResourceInfoListRequest request, System.Collections.Generic.Dictionary<string, string> context__,
                                                           bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__GetResourceInfoList_name);
                    delBase__ = getDelegate__(false);
                    ResourceTransferServantDel_ del__ = (ResourceTransferServantDel_)delBase__;
                    return del__.GetResourceInfoList(request, context__);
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

        private const string __GetServerCapabilities_name = "GetServerCapabilities";

        public ServerCapabilitiesResult GetServerCapabilities()
        {
            return GetServerCapabilities(null, false);
        }

        public ServerCapabilitiesResult GetServerCapabilities(System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetServerCapabilities(context__, true);
        }

        private ServerCapabilitiesResult GetServerCapabilities(System.Collections.Generic.Dictionary<string, string> context__,
                                                               bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__GetServerCapabilities_name);
                    delBase__ = getDelegate__(false);
                    ResourceTransferServantDel_ del__ = (ResourceTransferServantDel_)delBase__;
                    return del__.GetServerCapabilities(context__);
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

        private const string __SetResourceMetadata_name = "SetResourceMetadata";

        public ResultContainer SetResourceMetadata(SetResourceMetadataRequest request)
        {
            return SetResourceMetadata(request, null, false);
        }

        public ResultContainer SetResourceMetadata(SetResourceMetadataRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SetResourceMetadata(request, context__, true);
        }

        private ResultContainer SetResourceMetadata(SetResourceMetadataRequest request, System.Collections.Generic.Dictionary<string, string> context__,
                                                    bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__SetResourceMetadata_name);
                    delBase__ = getDelegate__(false);
                    ResourceTransferServantDel_ del__ = (ResourceTransferServantDel_)delBase__;
                    return del__.SetResourceMetadata(request, context__);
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

        private const string __SetResourcesMetadata_name = "SetResourcesMetadata";

        public ResultContainer SetResourcesMetadata(SetResourcesMetadataRequest request)
        {
            return SetResourcesMetadata(request, null, false);
        }

        public ResultContainer SetResourcesMetadata(SetResourcesMetadataRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SetResourcesMetadata(request, context__, true);
        }

        private ResultContainer SetResourcesMetadata(SetResourcesMetadataRequest request, System.Collections.Generic.Dictionary<string, string> context__,
                                                     bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    checkTwowayOnly__(__SetResourcesMetadata_name);
                    delBase__ = getDelegate__(false);
                    ResourceTransferServantDel_ del__ = (ResourceTransferServantDel_)delBase__;
                    return del__.SetResourcesMetadata(request, context__);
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

        #endregion

        #region Asynchronous operations

        public Ice.AsyncResult<Callback_ResourceTransferServant_DeleteResource> begin_DeleteResource(DeleteResourceRequest request)
        {
            return begin_DeleteResource(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ResourceTransferServant_DeleteResource> begin_DeleteResource(DeleteResourceRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_DeleteResource(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_DeleteResource(DeleteResourceRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_DeleteResource(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_DeleteResource(DeleteResourceRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_DeleteResource(request, ctx__, true, cb__, cookie__);
        }

        public ResultContainer end_DeleteResource(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;

            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __DeleteResource_name);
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
            ResultContainer ret__;
            IceInternal.BasicStream istr__ = outAsync__.istr__;
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
            istr__.readObject(ret__PP);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            ret__ = (ResultContainer)ret__PP.value;
            return ret__;
        }

        private Ice.AsyncResult<Callback_ResourceTransferServant_DeleteResource> begin_DeleteResource(DeleteResourceRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__DeleteResource_name);
            IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_DeleteResource> result =
                new IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_DeleteResource>(this, __DeleteResource_name, DeleteResource_completed__, cookie__);
            if(cb__ != null)
            {
                result.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result.prepare__(__DeleteResource_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result.ostr__;
                ostr__.writeObject(request);
                ostr__.writePendingObjects();
                ostr__.endWriteEncaps();
                result.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result.exceptionAsync__(ex__);
            }
            return result;
        }

        private void DeleteResource_completed__(Ice.AsyncResult r__, Callback_ResourceTransferServant_DeleteResource cb__, Ice.ExceptionCallback excb__)
        {
            ResultContainer ret__;
            try
            {
                ret__ = end_DeleteResource(r__);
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

        public Ice.AsyncResult<Callback_ResourceTransferServant_DeleteResources> begin_DeleteResources(DeleteResourcesRequest request)
        {
            return begin_DeleteResources(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ResourceTransferServant_DeleteResources> begin_DeleteResources(DeleteResourcesRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_DeleteResources(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_DeleteResources(DeleteResourcesRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_DeleteResources(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_DeleteResources(DeleteResourcesRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_DeleteResources(request, ctx__, true, cb__, cookie__);
        }

        public ResultContainer end_DeleteResources(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;

            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __DeleteResources_name);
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
            ResultContainer ret__;
            IceInternal.BasicStream istr__ = outAsync__.istr__;
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
            istr__.readObject(ret__PP);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            ret__ = (ResultContainer)ret__PP.value;
            return ret__;
        }

        private Ice.AsyncResult<Callback_ResourceTransferServant_DeleteResources> begin_DeleteResources(DeleteResourcesRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__DeleteResources_name);
            IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_DeleteResources> result =
                new IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_DeleteResources>(this, __DeleteResources_name, DeleteResources_completed__, cookie__);
            if(cb__ != null)
            {
                result.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result.prepare__(__DeleteResources_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result.ostr__;
                ostr__.writeObject(request);
                ostr__.writePendingObjects();
                ostr__.endWriteEncaps();
                result.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result.exceptionAsync__(ex__);
            }
            return result;
        }

        private void DeleteResources_completed__(Ice.AsyncResult r__, Callback_ResourceTransferServant_DeleteResources cb__, Ice.ExceptionCallback excb__)
        {
            ResultContainer ret__;
            try
            {
                ret__ = end_DeleteResources(r__);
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

        public Ice.AsyncResult<Callback_ResourceTransferServant_GetResource> begin_GetResource(GetResourceRequest request)
        {
            return begin_GetResource(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ResourceTransferServant_GetResource> begin_GetResource(GetResourceRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetResource(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetResource(GetResourceRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetResource(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetResource(GetResourceRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetResource(request, ctx__, true, cb__, cookie__);
        }

        public ResourceResult end_GetResource(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;

            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetResource_name);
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
            ResourceResult ret__;
            IceInternal.BasicStream istr__ = outAsync__.istr__;
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<ResourceResult> ret__PP = new IceInternal.ParamPatcher<ResourceResult>(ResourceResult.ice_staticId());
            istr__.readObject(ret__PP);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            ret__ = (ResourceResult)ret__PP.value;
            return ret__;
        }

        private Ice.AsyncResult<Callback_ResourceTransferServant_GetResource> begin_GetResource(GetResourceRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__GetResource_name);
            IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_GetResource> result =
                new IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_GetResource>(this, __GetResource_name, GetResource_completed__, cookie__);
            if(cb__ != null)
            {
                result.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result.prepare__(__GetResource_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result.ostr__;
                ostr__.writeObject(request);
                ostr__.writePendingObjects();
                ostr__.endWriteEncaps();
                result.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result.exceptionAsync__(ex__);
            }
            return result;
        }

        private void GetResource_completed__(Ice.AsyncResult r__, Callback_ResourceTransferServant_GetResource cb__, Ice.ExceptionCallback excb__)
        {
            ResourceResult ret__;
            try
            {
                ret__ = end_GetResource(r__);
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

        public Ice.AsyncResult<Callback_ResourceTransferServant_GetResourceInfoList> begin_GetResourceInfoList(ResourceInfoListRequest request)
        {
            return begin_GetResourceInfoList(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ResourceTransferServant_GetResourceInfoList> begin_GetResourceInfoList(ResourceInfoListRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetResourceInfoList(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetResourceInfoList(ResourceInfoListRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetResourceInfoList(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetResourceInfoList(ResourceInfoListRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetResourceInfoList(request, ctx__, true, cb__, cookie__);
        }

        public ResourceInfoListResult end_GetResourceInfoList(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;

            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetResourceInfoList_name);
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
            ResourceInfoListResult ret__;
            IceInternal.BasicStream istr__ = outAsync__.istr__;
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<ResourceInfoListResult> ret__PP = new IceInternal.ParamPatcher<ResourceInfoListResult>(ResourceInfoListResult.ice_staticId());
            istr__.readObject(ret__PP);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            ret__ = (ResourceInfoListResult)ret__PP.value;
            return ret__;
        }

        private Ice.AsyncResult<Callback_ResourceTransferServant_GetResourceInfoList> begin_GetResourceInfoList(ResourceInfoListRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__GetResourceInfoList_name);
            IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_GetResourceInfoList> result =
                new IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_GetResourceInfoList>(this, __GetResourceInfoList_name, GetResourceInfoList_completed__, cookie__);
            if(cb__ != null)
            {
                result.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result.prepare__(__GetResourceInfoList_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result.ostr__;
                ostr__.writeObject(request);
                ostr__.writePendingObjects();
                ostr__.endWriteEncaps();
                result.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result.exceptionAsync__(ex__);
            }
            return result;
        }

        private void GetResourceInfoList_completed__(Ice.AsyncResult r__, Callback_ResourceTransferServant_GetResourceInfoList cb__, Ice.ExceptionCallback excb__)
        {
            ResourceInfoListResult ret__;
            try
            {
                ret__ = end_GetResourceInfoList(r__);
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

        public Ice.AsyncResult<Callback_ResourceTransferServant_GetServerCapabilities> begin_GetServerCapabilities()
        {
            return begin_GetServerCapabilities(null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ResourceTransferServant_GetServerCapabilities> begin_GetServerCapabilities(System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetServerCapabilities(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetServerCapabilities(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetServerCapabilities(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetServerCapabilities(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetServerCapabilities(ctx__, true, cb__, cookie__);
        }

        public ServerCapabilitiesResult end_GetServerCapabilities(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;

            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __GetServerCapabilities_name);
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
            ServerCapabilitiesResult ret__;
            IceInternal.BasicStream istr__ = outAsync__.istr__;
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<ServerCapabilitiesResult> ret__PP = new IceInternal.ParamPatcher<ServerCapabilitiesResult>(ServerCapabilitiesResult.ice_staticId());
            istr__.readObject(ret__PP);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            ret__ = (ServerCapabilitiesResult)ret__PP.value;
            return ret__;
        }

        private Ice.AsyncResult<Callback_ResourceTransferServant_GetServerCapabilities> begin_GetServerCapabilities(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__GetServerCapabilities_name);
            IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_GetServerCapabilities> result =
                new IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_GetServerCapabilities>(this, __GetServerCapabilities_name, GetServerCapabilities_completed__, cookie__);
            if(cb__ != null)
            {
                result.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result.prepare__(__GetServerCapabilities_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result.ostr__;
                ostr__.endWriteEncaps();
                result.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result.exceptionAsync__(ex__);
            }
            return result;
        }

        private void GetServerCapabilities_completed__(Ice.AsyncResult r__, Callback_ResourceTransferServant_GetServerCapabilities cb__, Ice.ExceptionCallback excb__)
        {
            ServerCapabilitiesResult ret__;
            try
            {
                ret__ = end_GetServerCapabilities(r__);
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

        public Ice.AsyncResult<Callback_ResourceTransferServant_SetResourceMetadata> begin_SetResourceMetadata(SetResourceMetadataRequest request)
        {
            return begin_SetResourceMetadata(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ResourceTransferServant_SetResourceMetadata> begin_SetResourceMetadata(SetResourceMetadataRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SetResourceMetadata(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SetResourceMetadata(SetResourceMetadataRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetResourceMetadata(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SetResourceMetadata(SetResourceMetadataRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetResourceMetadata(request, ctx__, true, cb__, cookie__);
        }

        public ResultContainer end_SetResourceMetadata(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;

            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __SetResourceMetadata_name);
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
            ResultContainer ret__;
            IceInternal.BasicStream istr__ = outAsync__.istr__;
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
            istr__.readObject(ret__PP);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            ret__ = (ResultContainer)ret__PP.value;
            return ret__;
        }

        private Ice.AsyncResult<Callback_ResourceTransferServant_SetResourceMetadata> begin_SetResourceMetadata(SetResourceMetadataRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__SetResourceMetadata_name);
            IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_SetResourceMetadata> result =
                new IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_SetResourceMetadata>(this, __SetResourceMetadata_name, SetResourceMetadata_completed__, cookie__);
            if(cb__ != null)
            {
                result.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result.prepare__(__SetResourceMetadata_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result.ostr__;
                ostr__.writeObject(request);
                ostr__.writePendingObjects();
                ostr__.endWriteEncaps();
                result.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result.exceptionAsync__(ex__);
            }
            return result;
        }

        private void SetResourceMetadata_completed__(Ice.AsyncResult r__, Callback_ResourceTransferServant_SetResourceMetadata cb__, Ice.ExceptionCallback excb__)
        {
            ResultContainer ret__;
            try
            {
                ret__ = end_SetResourceMetadata(r__);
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

        public Ice.AsyncResult<Callback_ResourceTransferServant_SetResourcesMetadata> begin_SetResourcesMetadata(SetResourcesMetadataRequest request)
        {
            return begin_SetResourcesMetadata(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_ResourceTransferServant_SetResourcesMetadata> begin_SetResourcesMetadata(SetResourcesMetadataRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SetResourcesMetadata(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SetResourcesMetadata(SetResourcesMetadataRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetResourcesMetadata(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SetResourcesMetadata(SetResourcesMetadataRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetResourcesMetadata(request, ctx__, true, cb__, cookie__);
        }

        public ResultContainer end_SetResourcesMetadata(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;

            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, __SetResourcesMetadata_name);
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
            ResultContainer ret__;
            IceInternal.BasicStream istr__ = outAsync__.istr__;
            istr__.startReadEncaps();
            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>(ResultContainer.ice_staticId());
            istr__.readObject(ret__PP);
            istr__.readPendingObjects();
            istr__.endReadEncaps();
            ret__ = (ResultContainer)ret__PP.value;
            return ret__;
        }

        private Ice.AsyncResult<Callback_ResourceTransferServant_SetResourcesMetadata> begin_SetResourcesMetadata(SetResourcesMetadataRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(__SetResourcesMetadata_name);
            IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_SetResourcesMetadata> result =
                new IceInternal.TwowayOutgoingAsync<Callback_ResourceTransferServant_SetResourcesMetadata>(this, __SetResourcesMetadata_name, SetResourcesMetadata_completed__, cookie__);
            if(cb__ != null)
            {
                result.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result.prepare__(__SetResourcesMetadata_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream ostr__ = result.ostr__;
                ostr__.writeObject(request);
                ostr__.writePendingObjects();
                ostr__.endWriteEncaps();
                result.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result.exceptionAsync__(ex__);
            }
            return result;
        }

        private void SetResourcesMetadata_completed__(Ice.AsyncResult r__, Callback_ResourceTransferServant_SetResourcesMetadata cb__, Ice.ExceptionCallback excb__)
        {
            ResultContainer ret__;
            try
            {
                ret__ = end_SetResourcesMetadata(r__);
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

        public static ResourceTransferServantPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b is null)
            {
                return null;
            }
            ResourceTransferServantPrx r = b as ResourceTransferServantPrx;
            if(r != null || !b.ice_isA(ice_staticId()))
            {
                return r;
            }
            ResourceTransferServantPrxHelper h = new ResourceTransferServantPrxHelper();
            h.copyFrom__(b);
            return h;
        }

        public static ResourceTransferServantPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b is null)
            {
                return null;
            }
            ResourceTransferServantPrx r = b as ResourceTransferServantPrx;
            if(r != null || !b.ice_isA(ice_staticId(), ctx))
            {
                return r;
            }
            ResourceTransferServantPrxHelper h = new ResourceTransferServantPrxHelper();
            h.copyFrom__(b);
            return h;
        }

        public static ResourceTransferServantPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b is null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    ResourceTransferServantPrxHelper h = new ResourceTransferServantPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static ResourceTransferServantPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b is null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    ResourceTransferServantPrxHelper h = new ResourceTransferServantPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static ResourceTransferServantPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b is null)
            {
                return null;
            }
            ResourceTransferServantPrx r = b as ResourceTransferServantPrx;
            if(r is null)
            {
                ResourceTransferServantPrxHelper h = new ResourceTransferServantPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static ResourceTransferServantPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b is null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            ResourceTransferServantPrxHelper h = new ResourceTransferServantPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new ResourceTransferServantDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new ResourceTransferServantDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, ResourceTransferServantPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static ResourceTransferServantPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                ResourceTransferServantPrxHelper result = new ResourceTransferServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, ResourceTransferServantPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static ResourceTransferServantPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                ResourceTransferServantPrxHelper result = new ResourceTransferServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }
        public static readonly string[] ids__ =
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResourceTransferServant",
            "::Ice::Object"
        };

    }
}
