namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class AutomationServantPrxHelper : Ice.ObjectPrxHelperBase, AutomationServantPrx
    {
        private const string GetAllAutomationProperties_name = "GetAllAutomationProperties";
        public AutomationsPropertiesResult GetAllAutomationProperties()
        {
            return GetAllAutomationProperties(null, false);
        }

        public AutomationsPropertiesResult GetAllAutomationProperties(System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetAllAutomationProperties(context__, true);
        }

        private AutomationsPropertiesResult GetAllAutomationProperties(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(GetAllAutomationProperties_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.GetAllAutomationProperties(context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string GetAutomationProperties_name = "GetAutomationProperties";
        public AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties)
        {
            return GetAutomationProperties(sequenceProperties, null, false);
        }

        public AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetAutomationProperties(sequenceProperties, context__, true);
        }

        private AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(GetAutomationProperties_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.GetAutomationProperties(sequenceProperties, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string GetAutomationsProperties_name = "GetAutomationsProperties";
        public AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties)
        {
            return GetAutomationsProperties(sequenceProperties, null, false);
        }

        public AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetAutomationsProperties(sequenceProperties, context__, true);
        }

        private AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(GetAutomationsProperties_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.GetAutomationsProperties(sequenceProperties, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string GetSchedulationDefinitions_name = "GetSchedulationDefinitions";
        public GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request)
        {
            return GetSchedulationDefinitions(request, null, false);
        }

        public GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetSchedulationDefinitions(request, context__, true);
        }

        private GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(GetSchedulationDefinitions_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.GetSchedulationDefinitions(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string GetScheduledObjects_name = "GetScheduledObjects";
        public ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest)
        {
            return GetScheduledObjects(scheduledObjectRequest, null, false);
        }

        public ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetScheduledObjects(scheduledObjectRequest, context__, true);
        }

        private ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(GetScheduledObjects_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.GetScheduledObjects(scheduledObjectRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string GetSequenceNotifications_name = "GetSequenceNotifications";
        public GetSequenceNotificationsResult GetSequenceNotifications()
        {
            return GetSequenceNotifications(null, false);
        }

        public GetSequenceNotificationsResult GetSequenceNotifications(System.Collections.Generic.Dictionary<string, string> context__)
        {
            return GetSequenceNotifications(context__, true);
        }

        private GetSequenceNotificationsResult GetSequenceNotifications(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(GetSequenceNotifications_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.GetSequenceNotifications(context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string SendAction_name = "SendAction";
        public SendActionResult SendAction(SendAutomationActionRequest actionsReq)
        {
            return SendAction(actionsReq, null, false);
        }

        public SendActionResult SendAction(SendAutomationActionRequest actionsReq, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SendAction(actionsReq, context__, true);
        }

        private SendActionResult SendAction(SendAutomationActionRequest actionsReq, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(SendAction_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.SendAction(actionsReq, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string SendActions_name = "SendActions";
        public SendActionsResult SendActions(SendAutomationActionsRequest actionsReq)
        {
            return SendActions(actionsReq, null, false);
        }

        public SendActionsResult SendActions(SendAutomationActionsRequest actionsReq, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SendActions(actionsReq, context__, true);
        }

        private SendActionsResult SendActions(SendAutomationActionsRequest actionsReq, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(SendActions_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.SendActions(actionsReq, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string SendExtendedNotificationResponse_name = "SendExtendedNotificationResponse";
        public ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest)
        {
            return SendExtendedNotificationResponse(sendRequest, null, false);
        }

        public ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SendExtendedNotificationResponse(sendRequest, context__, true);
        }

        private ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(SendExtendedNotificationResponse_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.SendExtendedNotificationResponse(sendRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string SendExtendedNotificationsResponse_name = "SendExtendedNotificationsResponse";
        public ResultContainer SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest)
        {
            return SendExtendedNotificationsResponse(sendRequest, null, false);
        }

        public ResultContainer SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SendExtendedNotificationsResponse(sendRequest, context__, true);
        }

        private ResultContainer SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(SendExtendedNotificationsResponse_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.SendExtendedNotificationsResponse(sendRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string SetScheduledInstanceState_name = "SetScheduledInstanceState";
        public ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest)
        {
            return SetScheduledInstanceState(scheduledInstanceRequest, null, false);
        }

        public ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SetScheduledInstanceState(scheduledInstanceRequest, context__, true);
        }

        private ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(SetScheduledInstanceState_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.SetScheduledInstanceState(scheduledInstanceRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string SetScheduledInstancesState_name = "SetScheduledInstancesState";
        public ResultContainer SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest)
        {
            return SetScheduledInstancesState(scheduledInstanceRequest, null, false);
        }

        public ResultContainer SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return SetScheduledInstancesState(scheduledInstanceRequest, context__, true);
        }

        private ResultContainer SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(SetScheduledInstancesState_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.SetScheduledInstancesState(scheduledInstanceRequest, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string UpdateSchedulationDefinition_name = "UpdateSchedulationDefinition";
        public UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request)
        {
            return UpdateSchedulationDefinition(request, null, false);
        }

        public UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return UpdateSchedulationDefinition(request, context__, true);
        }

        private UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(UpdateSchedulationDefinition_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.UpdateSchedulationDefinition(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        private const string UpdateSchedulationDefinitions_name = "UpdateSchedulationDefinitions";
        public UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request)
        {
            return UpdateSchedulationDefinitions(request, null, false);
        }

        public UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
        {
            return UpdateSchedulationDefinitions(request, context__, true);
        }

        private UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase = null;
                try
                {
                    checkTwowayOnly__(UpdateSchedulationDefinitions_name);
                    delBase = getDelegate__(false);
                    AutomationServantDel_ del = (AutomationServantDel_)delBase;
                    return del.UpdateSchedulationDefinitions(request, context__);
                }
                catch(IceInternal.LocalExceptionWrapper ex)
                {
                    handleExceptionWrapper__(delBase, ex);
                }
                catch(Ice.LocalException ex)
                {
                    handleException__(delBase, ex, true, ref cnt);
                }
            }
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetAllAutomationProperties> begin_GetAllAutomationProperties()
        {
            return begin_GetAllAutomationProperties(null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetAllAutomationProperties> begin_GetAllAutomationProperties(System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetAllAutomationProperties(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetAllAutomationProperties(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetAllAutomationProperties(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetAllAutomationProperties(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetAllAutomationProperties(ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_GetAllAutomationProperties> begin_GetAllAutomationProperties(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(GetAllAutomationProperties_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetAllAutomationProperties> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetAllAutomationProperties>(this, GetAllAutomationProperties_name, GetAllAutomationProperties_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(GetAllAutomationProperties_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void GetAllAutomationProperties_completed__(Ice.AsyncResult r__, Callback_AutomationServant_GetAllAutomationProperties cb__, Ice.ExceptionCallback excb__)
        {
            AutomationsPropertiesResult ret__;
            try
            {
                ret__ = end_GetAllAutomationProperties(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public AutomationsPropertiesResult end_GetAllAutomationProperties(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, GetAllAutomationProperties_name);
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
            AutomationsPropertiesResult ret__;
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<AutomationsPropertiesResult> ret__PP = new IceInternal.ParamPatcher<AutomationsPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationsPropertiesResult");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (AutomationsPropertiesResult)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetAutomationProperties> begin_GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties)
        {
            return begin_GetAutomationProperties(sequenceProperties, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetAutomationProperties> begin_GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetAutomationProperties(sequenceProperties, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetAutomationProperties(sequenceProperties, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetAutomationProperties(sequenceProperties, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_GetAutomationProperties> begin_GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(GetAutomationProperties_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetAutomationProperties> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetAutomationProperties>(this, GetAutomationProperties_name, GetAutomationProperties_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(GetAutomationProperties_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(sequenceProperties);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void GetAutomationProperties_completed__(Ice.AsyncResult r__, Callback_AutomationServant_GetAutomationProperties cb__, Ice.ExceptionCallback excb__)
        {
            AutomationPropertiesResult ret__;
            try
            {
                ret__ = end_GetAutomationProperties(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public AutomationPropertiesResult end_GetAutomationProperties(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, GetAutomationProperties_name);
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
            AutomationPropertiesResult ret__;
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<AutomationPropertiesResult> ret__PP = new IceInternal.ParamPatcher<AutomationPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationPropertiesResult");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (AutomationPropertiesResult)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetAutomationsProperties> begin_GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties)
        {
            return begin_GetAutomationsProperties(sequenceProperties, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetAutomationsProperties> begin_GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetAutomationsProperties(sequenceProperties, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetAutomationsProperties(sequenceProperties, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetAutomationsProperties(sequenceProperties, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_GetAutomationsProperties> begin_GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(GetAutomationsProperties_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetAutomationsProperties> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetAutomationsProperties>(this, GetAutomationsProperties_name, GetAutomationsProperties_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(GetAutomationsProperties_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(sequenceProperties);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void GetAutomationsProperties_completed__(Ice.AsyncResult r__, Callback_AutomationServant_GetAutomationsProperties cb__, Ice.ExceptionCallback excb__)
        {
            AutomationsPropertiesResult ret__;
            try
            {
                ret__ = end_GetAutomationsProperties(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public AutomationsPropertiesResult end_GetAutomationsProperties(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, GetAutomationsProperties_name);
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
            AutomationsPropertiesResult ret__;
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<AutomationsPropertiesResult> ret__PP = new IceInternal.ParamPatcher<AutomationsPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationsPropertiesResult");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (AutomationsPropertiesResult)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetSchedulationDefinitions> begin_GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request)
        {
            return begin_GetSchedulationDefinitions(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetSchedulationDefinitions> begin_GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetSchedulationDefinitions(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetSchedulationDefinitions(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetSchedulationDefinitions(request, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_GetSchedulationDefinitions> begin_GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(GetSchedulationDefinitions_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetSchedulationDefinitions> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetSchedulationDefinitions>(this, GetSchedulationDefinitions_name, GetSchedulationDefinitions_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(GetSchedulationDefinitions_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(request);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void GetSchedulationDefinitions_completed__(Ice.AsyncResult r__, Callback_AutomationServant_GetSchedulationDefinitions cb__, Ice.ExceptionCallback excb__)
        {
            GetSchedulationDefinitionsResult ret__;
            try
            {
                ret__ = end_GetSchedulationDefinitions(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public GetSchedulationDefinitionsResult end_GetSchedulationDefinitions(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, GetSchedulationDefinitions_name);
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
            GetSchedulationDefinitionsResult ret__;
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<GetSchedulationDefinitionsResult> ret__PP = new IceInternal.ParamPatcher<GetSchedulationDefinitionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinitionsResult");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (GetSchedulationDefinitionsResult)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetScheduledObjects> begin_GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest)
        {
            return begin_GetScheduledObjects(scheduledObjectRequest, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetScheduledObjects> begin_GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetScheduledObjects(scheduledObjectRequest, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetScheduledObjects(scheduledObjectRequest, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetScheduledObjects(scheduledObjectRequest, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_GetScheduledObjects> begin_GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(GetScheduledObjects_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetScheduledObjects> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetScheduledObjects>(this, GetScheduledObjects_name, GetScheduledObjects_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(GetScheduledObjects_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(scheduledObjectRequest);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void GetScheduledObjects_completed__(Ice.AsyncResult r__, Callback_AutomationServant_GetScheduledObjects cb__, Ice.ExceptionCallback excb__)
        {
            ScheduledObjectsResult ret__;
            try
            {
                ret__ = end_GetScheduledObjects(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public ScheduledObjectsResult end_GetScheduledObjects(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, GetScheduledObjects_name);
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
            ScheduledObjectsResult ret__;
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<ScheduledObjectsResult> ret__PP = new IceInternal.ParamPatcher<ScheduledObjectsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledObjectsResult");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (ScheduledObjectsResult)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetSequenceNotifications> begin_GetSequenceNotifications()
        {
            return begin_GetSequenceNotifications(null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_GetSequenceNotifications> begin_GetSequenceNotifications(System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_GetSequenceNotifications(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_GetSequenceNotifications(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetSequenceNotifications(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_GetSequenceNotifications(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_GetSequenceNotifications(ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_GetSequenceNotifications> begin_GetSequenceNotifications(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(GetSequenceNotifications_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetSequenceNotifications> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_GetSequenceNotifications>(this, GetSequenceNotifications_name, GetSequenceNotifications_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(GetSequenceNotifications_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void GetSequenceNotifications_completed__(Ice.AsyncResult r__, Callback_AutomationServant_GetSequenceNotifications cb__, Ice.ExceptionCallback excb__)
        {
            GetSequenceNotificationsResult ret__;
            try
            {
                ret__ = end_GetSequenceNotifications(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public GetSequenceNotificationsResult end_GetSequenceNotifications(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, GetSequenceNotifications_name);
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
            GetSequenceNotificationsResult ret__;
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<GetSequenceNotificationsResult> ret__PP = new IceInternal.ParamPatcher<GetSequenceNotificationsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSequenceNotificationsResult");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (GetSequenceNotificationsResult)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_SendAction> begin_SendAction(SendAutomationActionRequest actionsReq)
        {
            return begin_SendAction(actionsReq, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_SendAction> begin_SendAction(SendAutomationActionRequest actionsReq, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SendAction(actionsReq, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SendAction(SendAutomationActionRequest actionsReq, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendAction(actionsReq, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SendAction(SendAutomationActionRequest actionsReq, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendAction(actionsReq, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_SendAction> begin_SendAction(SendAutomationActionRequest actionsReq, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(SendAction_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SendAction> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SendAction>(this, SendAction_name, SendAction_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(SendAction_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(actionsReq);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void SendAction_completed__(Ice.AsyncResult r__, Callback_AutomationServant_SendAction cb__, Ice.ExceptionCallback excb__)
        {
            SendActionResult ret__;
            try
            {
                ret__ = end_SendAction(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public SendActionResult end_SendAction(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, SendAction_name);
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
            SendActionResult ret__;
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<SendActionResult> ret__PP = new IceInternal.ParamPatcher<SendActionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (SendActionResult)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_SendActions> begin_SendActions(SendAutomationActionsRequest actionsReq)
        {
            return begin_SendActions(actionsReq, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_SendActions> begin_SendActions(SendAutomationActionsRequest actionsReq, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SendActions(actionsReq, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SendActions(SendAutomationActionsRequest actionsReq, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendActions(actionsReq, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SendActions(SendAutomationActionsRequest actionsReq, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendActions(actionsReq, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_SendActions> begin_SendActions(SendAutomationActionsRequest actionsReq, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(SendActions_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SendActions> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SendActions>(this, SendActions_name, SendActions_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(SendActions_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(actionsReq);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void SendActions_completed__(Ice.AsyncResult r__, Callback_AutomationServant_SendActions cb__, Ice.ExceptionCallback excb__)
        {
            SendActionsResult ret__;
            try
            {
                ret__ = end_SendActions(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public SendActionsResult end_SendActions(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, SendActions_name);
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
            SendActionsResult ret__;
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<SendActionsResult> ret__PP = new IceInternal.ParamPatcher<SendActionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (SendActionsResult)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_SendExtendedNotificationResponse> begin_SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest)
        {
            return begin_SendExtendedNotificationResponse(sendRequest, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_SendExtendedNotificationResponse> begin_SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SendExtendedNotificationResponse(sendRequest, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendExtendedNotificationResponse(sendRequest, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendExtendedNotificationResponse(sendRequest, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_SendExtendedNotificationResponse> begin_SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(SendExtendedNotificationResponse_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SendExtendedNotificationResponse> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SendExtendedNotificationResponse>(this, SendExtendedNotificationResponse_name, SendExtendedNotificationResponse_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(SendExtendedNotificationResponse_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(sendRequest);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void SendExtendedNotificationResponse_completed__(Ice.AsyncResult r__, Callback_AutomationServant_SendExtendedNotificationResponse cb__, Ice.ExceptionCallback excb__)
        {
            ResultContainer ret__;
            try
            {
                ret__ = end_SendExtendedNotificationResponse(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public ResultContainer end_SendExtendedNotificationResponse(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, SendExtendedNotificationResponse_name);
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
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (ResultContainer)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_SendExtendedNotificationsResponse> begin_SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest)
        {
            return begin_SendExtendedNotificationsResponse(sendRequest, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_SendExtendedNotificationsResponse> begin_SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SendExtendedNotificationsResponse(sendRequest, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendExtendedNotificationsResponse(sendRequest, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SendExtendedNotificationsResponse(sendRequest, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_SendExtendedNotificationsResponse> begin_SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(SendExtendedNotificationsResponse_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SendExtendedNotificationsResponse> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SendExtendedNotificationsResponse>(this, SendExtendedNotificationsResponse_name, SendExtendedNotificationsResponse_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(SendExtendedNotificationsResponse_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(sendRequest);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void SendExtendedNotificationsResponse_completed__(Ice.AsyncResult r__, Callback_AutomationServant_SendExtendedNotificationsResponse cb__, Ice.ExceptionCallback excb__)
        {
            ResultContainer ret__;
            try
            {
                ret__ = end_SendExtendedNotificationsResponse(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public ResultContainer end_SendExtendedNotificationsResponse(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, SendExtendedNotificationsResponse_name);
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
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (ResultContainer)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_SetScheduledInstanceState> begin_SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest)
        {
            return begin_SetScheduledInstanceState(scheduledInstanceRequest, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_SetScheduledInstanceState> begin_SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SetScheduledInstanceState(scheduledInstanceRequest, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetScheduledInstanceState(scheduledInstanceRequest, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetScheduledInstanceState(scheduledInstanceRequest, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_SetScheduledInstanceState> begin_SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(SetScheduledInstanceState_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SetScheduledInstanceState> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SetScheduledInstanceState>(this, SetScheduledInstanceState_name, SetScheduledInstanceState_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(SetScheduledInstanceState_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(scheduledInstanceRequest);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void SetScheduledInstanceState_completed__(Ice.AsyncResult r__, Callback_AutomationServant_SetScheduledInstanceState cb__, Ice.ExceptionCallback excb__)
        {
            ResultContainer ret__;
            try
            {
                ret__ = end_SetScheduledInstanceState(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public ResultContainer end_SetScheduledInstanceState(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, SetScheduledInstanceState_name);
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
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (ResultContainer)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_SetScheduledInstancesState> begin_SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest)
        {
            return begin_SetScheduledInstancesState(scheduledInstanceRequest, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_SetScheduledInstancesState> begin_SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_SetScheduledInstancesState(scheduledInstanceRequest, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetScheduledInstancesState(scheduledInstanceRequest, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_SetScheduledInstancesState(scheduledInstanceRequest, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_SetScheduledInstancesState> begin_SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(SetScheduledInstancesState_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SetScheduledInstancesState> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_SetScheduledInstancesState>(this, SetScheduledInstancesState_name, SetScheduledInstancesState_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(SetScheduledInstancesState_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(scheduledInstanceRequest);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void SetScheduledInstancesState_completed__(Ice.AsyncResult r__, Callback_AutomationServant_SetScheduledInstancesState cb__, Ice.ExceptionCallback excb__)
        {
            ResultContainer ret__;
            try
            {
                ret__ = end_SetScheduledInstancesState(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public ResultContainer end_SetScheduledInstancesState(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, SetScheduledInstancesState_name);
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
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<ResultContainer> ret__PP = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (ResultContainer)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_UpdateSchedulationDefinition> begin_UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request)
        {
            return begin_UpdateSchedulationDefinition(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_UpdateSchedulationDefinition> begin_UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_UpdateSchedulationDefinition(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateSchedulationDefinition(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateSchedulationDefinition(request, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_UpdateSchedulationDefinition> begin_UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(UpdateSchedulationDefinition_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_UpdateSchedulationDefinition> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_UpdateSchedulationDefinition>(this, UpdateSchedulationDefinition_name, UpdateSchedulationDefinition_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(UpdateSchedulationDefinition_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(request);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void UpdateSchedulationDefinition_completed__(Ice.AsyncResult r__, Callback_AutomationServant_UpdateSchedulationDefinition cb__, Ice.ExceptionCallback excb__)
        {
            UpdateSchedulationDefinitionResult ret__;
            try
            {
                ret__ = end_UpdateSchedulationDefinition(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public UpdateSchedulationDefinitionResult end_UpdateSchedulationDefinition(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, UpdateSchedulationDefinition_name);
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
            UpdateSchedulationDefinitionResult ret__;
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<UpdateSchedulationDefinitionResult> ret__PP = new IceInternal.ParamPatcher<UpdateSchedulationDefinitionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionResult");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (UpdateSchedulationDefinitionResult)ret__PP.value;
            return ret__;
        }

        public Ice.AsyncResult<Callback_AutomationServant_UpdateSchedulationDefinitions> begin_UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request)
        {
            return begin_UpdateSchedulationDefinitions(request, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_AutomationServant_UpdateSchedulationDefinitions> begin_UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_UpdateSchedulationDefinitions(request, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateSchedulationDefinitions(request, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_UpdateSchedulationDefinitions(request, ctx__, true, cb__, cookie__);
        }

        private Ice.AsyncResult<Callback_AutomationServant_UpdateSchedulationDefinitions> begin_UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            checkAsyncTwowayOnly__(UpdateSchedulationDefinitions_name);
            IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_UpdateSchedulationDefinitions> result__ = 
                new IceInternal.TwowayOutgoingAsync<Callback_AutomationServant_UpdateSchedulationDefinitions>(this, UpdateSchedulationDefinitions_name, UpdateSchedulationDefinitions_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(UpdateSchedulationDefinitions_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeObject(request);
                os__.writePendingObjects();
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex)
            {
                result__.exceptionAsync__(ex);
            }
            return result__;
        }

        private void UpdateSchedulationDefinitions_completed__(Ice.AsyncResult r__, Callback_AutomationServant_UpdateSchedulationDefinitions cb__, Ice.ExceptionCallback excb__)
        {
            UpdateSchedulationDefinitionsResult ret__;
            try
            {
                ret__ = end_UpdateSchedulationDefinitions(r__);
            }
            catch(Ice.Exception ex)
            {
                if(excb__ != null)
                {
                    excb__(ex);
                }
                return;
            }
            if(cb__ != null)
            {
                cb__(ret__);
            }
        }

        public UpdateSchedulationDefinitionsResult end_UpdateSchedulationDefinitions(Ice.AsyncResult r__)
        {
            IceInternal.OutgoingAsync outAsync__ = (IceInternal.OutgoingAsync)r__;
            IceInternal.OutgoingAsyncBase.check__(outAsync__, this, UpdateSchedulationDefinitions_name);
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
            UpdateSchedulationDefinitionsResult ret__;
            IceInternal.BasicStream inS__ = outAsync__.istr__;
            inS__.startReadEncaps();
            IceInternal.ParamPatcher<UpdateSchedulationDefinitionsResult> ret__PP = new IceInternal.ParamPatcher<UpdateSchedulationDefinitionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionsResult");
            inS__.readObject(ret__PP);
            inS__.readPendingObjects();
            inS__.endReadEncaps();
            ret__ = (UpdateSchedulationDefinitionsResult)ret__PP.value;
            return ret__;
        }

        public static AutomationServantPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            AutomationServantPrx r = b as AutomationServantPrx;
            if((r == null) && b.ice_isA(ice_staticId()))
            {
                AutomationServantPrxHelper h = new AutomationServantPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static AutomationServantPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            AutomationServantPrx r = b as AutomationServantPrx;
            if((r == null) && b.ice_isA(ice_staticId(), ctx))
            {
                AutomationServantPrxHelper h = new AutomationServantPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static AutomationServantPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    AutomationServantPrxHelper h = new AutomationServantPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static AutomationServantPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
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
                    AutomationServantPrxHelper h = new AutomationServantPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static AutomationServantPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            AutomationServantPrx r = b as AutomationServantPrx;
            if(r == null)
            {
                AutomationServantPrxHelper h = new AutomationServantPrxHelper();
                h.copyFrom__(b);
                r = h;
            }
            return r;
        }

        public static AutomationServantPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            AutomationServantPrxHelper h = new AutomationServantPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        public static string ice_staticId()
        {
            return ids__[0];
        }

        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new AutomationServantDelM_();
        }

        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new AutomationServantDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, AutomationServantPrx v__)
        {
            os__.writeProxy(v__);
        }

        public static AutomationServantPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                AutomationServantPrxHelper result = new AutomationServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static void write(Ice.OutputStream outS__, AutomationServantPrx v__)
        {
            outS__.writeProxy(v__);
        }

        public static AutomationServantPrx read(Ice.InputStream inS__)
        {
            Ice.ObjectPrx proxy = inS__.readProxy();
            if(proxy != null)
            {
                AutomationServantPrxHelper result = new AutomationServantPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        public static readonly string[] ids__ = 
        {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationServant",
            "::Ice::Object"
        };
    }
}
