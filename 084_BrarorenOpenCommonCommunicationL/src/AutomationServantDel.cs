namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using System = global::System;
using Ice = global::Ice;
using IceInternal = global::IceInternal;

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class AutomationServantDelM_ : Ice.ObjectDelM_, AutomationServantDel_
{
    public AutomationsPropertiesResult
    GetAllAutomationProperties(System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("GetAllAutomationProperties", Ice.OperationMode.Normal, context__);
        try
        {
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                AutomationsPropertiesResult ret__;
                IceInternal.ParamPatcher<AutomationsPropertiesResult> Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationsPropertiesResult__ret__patcher = new IceInternal.ParamPatcher<AutomationsPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationsPropertiesResult");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationsPropertiesResult__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (AutomationsPropertiesResult)Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationsPropertiesResult__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationsPropertiesResult__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationsPropertiesResult__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public AutomationsPropertiesResult
    GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("GetAutomationsProperties", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(sequenceProperties);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                AutomationsPropertiesResult ret__;
                IceInternal.ParamPatcher<AutomationsPropertiesResult> Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationsPropertiesResult__ret__patcher = new IceInternal.ParamPatcher<AutomationsPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationsPropertiesResult");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationsPropertiesResult__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (AutomationsPropertiesResult)Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationsPropertiesResult__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationsPropertiesResult__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationsPropertiesResult__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public AutomationPropertiesResult
    GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("GetAutomationProperties", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(sequenceProperties);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                AutomationPropertiesResult ret__;
                IceInternal.ParamPatcher<AutomationPropertiesResult> Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationPropertiesResult__ret__patcher = new IceInternal.ParamPatcher<AutomationPropertiesResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationPropertiesResult");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationPropertiesResult__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (AutomationPropertiesResult)Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationPropertiesResult__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationPropertiesResult__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_AutomationPropertiesResult__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public ScheduledObjectsResult
    GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("GetScheduledObjects", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(scheduledObjectRequest);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                ScheduledObjectsResult ret__;
                IceInternal.ParamPatcher<ScheduledObjectsResult> Braroren_Open_Common_CommunicationLayer_ContractsV2_ScheduledObjectsResult__ret__patcher = new IceInternal.ParamPatcher<ScheduledObjectsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ScheduledObjectsResult");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_ScheduledObjectsResult__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (ScheduledObjectsResult)Braroren_Open_Common_CommunicationLayer_ContractsV2_ScheduledObjectsResult__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_ScheduledObjectsResult__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_ScheduledObjectsResult__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public GetSchedulationDefinitionsResult
    GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("GetSchedulationDefinitions", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(request);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                GetSchedulationDefinitionsResult ret__;
                IceInternal.ParamPatcher<GetSchedulationDefinitionsResult> Braroren_Open_Common_CommunicationLayer_ContractsV2_GetSchedulationDefinitionsResult__ret__patcher = new IceInternal.ParamPatcher<GetSchedulationDefinitionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinitionsResult");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_GetSchedulationDefinitionsResult__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (GetSchedulationDefinitionsResult)Braroren_Open_Common_CommunicationLayer_ContractsV2_GetSchedulationDefinitionsResult__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_GetSchedulationDefinitionsResult__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_GetSchedulationDefinitionsResult__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public GetSequenceNotificationsResult
    GetSequenceNotifications(System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("GetSequenceNotifications", Ice.OperationMode.Normal, context__);
        try
        {
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                GetSequenceNotificationsResult ret__;
                IceInternal.ParamPatcher<GetSequenceNotificationsResult> Braroren_Open_Common_CommunicationLayer_ContractsV2_GetSequenceNotificationsResult__ret__patcher = new IceInternal.ParamPatcher<GetSequenceNotificationsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSequenceNotificationsResult");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_GetSequenceNotificationsResult__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (GetSequenceNotificationsResult)Braroren_Open_Common_CommunicationLayer_ContractsV2_GetSequenceNotificationsResult__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_GetSequenceNotificationsResult__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_GetSequenceNotificationsResult__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public SendActionsResult
    SendActions(SendAutomationActionsRequest actionsReq, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("SendActions", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(actionsReq);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                SendActionsResult ret__;
                IceInternal.ParamPatcher<SendActionsResult> Braroren_Open_Common_CommunicationLayer_ContractsV2_SendActionsResult__ret__patcher = new IceInternal.ParamPatcher<SendActionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionsResult");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_SendActionsResult__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (SendActionsResult)Braroren_Open_Common_CommunicationLayer_ContractsV2_SendActionsResult__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_SendActionsResult__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_SendActionsResult__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public SendActionResult
    SendAction(SendAutomationActionRequest actionsReq, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("SendAction", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(actionsReq);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                SendActionResult ret__;
                IceInternal.ParamPatcher<SendActionResult> Braroren_Open_Common_CommunicationLayer_ContractsV2_SendActionResult__ret__patcher = new IceInternal.ParamPatcher<SendActionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendActionResult");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_SendActionResult__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (SendActionResult)Braroren_Open_Common_CommunicationLayer_ContractsV2_SendActionResult__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_SendActionResult__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_SendActionResult__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public ResultContainer
    SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("SetScheduledInstancesState", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(scheduledInstanceRequest);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                ResultContainer ret__;
                IceInternal.ParamPatcher<ResultContainer> Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (ResultContainer)Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public ResultContainer
    SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("SetScheduledInstanceState", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(scheduledInstanceRequest);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                ResultContainer ret__;
                IceInternal.ParamPatcher<ResultContainer> Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (ResultContainer)Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public ResultContainer
    SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("SendExtendedNotificationsResponse", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(sendRequest);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                ResultContainer ret__;
                IceInternal.ParamPatcher<ResultContainer> Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (ResultContainer)Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public ResultContainer
    SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("SendExtendedNotificationResponse", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(sendRequest);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                ResultContainer ret__;
                IceInternal.ParamPatcher<ResultContainer> Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher = new IceInternal.ParamPatcher<ResultContainer>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::ResultContainer");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (ResultContainer)Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_ResultContainer__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public UpdateSchedulationDefinitionResult
    UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("UpdateSchedulationDefinition", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(request);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                UpdateSchedulationDefinitionResult ret__;
                IceInternal.ParamPatcher<UpdateSchedulationDefinitionResult> Braroren_Open_Common_CommunicationLayer_ContractsV2_UpdateSchedulationDefinitionResult__ret__patcher = new IceInternal.ParamPatcher<UpdateSchedulationDefinitionResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionResult");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_UpdateSchedulationDefinitionResult__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (UpdateSchedulationDefinitionResult)Braroren_Open_Common_CommunicationLayer_ContractsV2_UpdateSchedulationDefinitionResult__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_UpdateSchedulationDefinitionResult__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_UpdateSchedulationDefinitionResult__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }

    public UpdateSchedulationDefinitionsResult
    UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, System.Collections.Generic.Dictionary<string, string> context__)
    {
        IceInternal.Outgoing outP__ = handler__.getOutgoing("UpdateSchedulationDefinitions", Ice.OperationMode.Normal, context__);
        try
        {
            try
            {
                IceInternal.BasicStream os__ = outP__.ostr();
                os__.writeObject(request);
                os__.writePendingObjects();
            }
            catch(Ice.LocalException ex__)
            {
                outP__.abort(ex__);
            }
            bool ok__ = outP__.invoke();
            try
            {
                if(!ok__)
                {
                    try
                    {
                        outP__.throwUserException();
                    }
                    catch(Ice.UserException ex__)
                    {
                        throw new Ice.UnknownUserException(ex__.ice_name(), ex__);
                    }
                }
                IceInternal.BasicStream is__ = outP__.istr();
                is__.startReadEncaps();
                UpdateSchedulationDefinitionsResult ret__;
                IceInternal.ParamPatcher<UpdateSchedulationDefinitionsResult> Braroren_Open_Common_CommunicationLayer_ContractsV2_UpdateSchedulationDefinitionsResult__ret__patcher = new IceInternal.ParamPatcher<UpdateSchedulationDefinitionsResult>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionsResult");
                is__.readObject(Braroren_Open_Common_CommunicationLayer_ContractsV2_UpdateSchedulationDefinitionsResult__ret__patcher);
                is__.readPendingObjects();
                is__.endReadEncaps();
                try
                {
                    ret__ = (UpdateSchedulationDefinitionsResult)Braroren_Open_Common_CommunicationLayer_ContractsV2_UpdateSchedulationDefinitionsResult__ret__patcher.value;
                }
                catch(System.InvalidCastException)
                {
                    ret__ = null;
                    IceInternal.Ex.throwUOE(Braroren_Open_Common_CommunicationLayer_ContractsV2_UpdateSchedulationDefinitionsResult__ret__patcher.type(), Braroren_Open_Common_CommunicationLayer_ContractsV2_UpdateSchedulationDefinitionsResult__ret__patcher.value.ice_id());
                }
                return ret__;
            }
            catch(Ice.LocalException ex__)
            {
                throw new IceInternal.LocalExceptionWrapper(ex__, false);
            }
        }
        finally
        {
            handler__.reclaimOutgoing(outP__);
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class AutomationPropertiesDelD_ : Ice.ObjectDelD_, AutomationPropertiesDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class AutomationPropertiesResultDelD_ : Ice.ObjectDelD_, AutomationPropertiesResultDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class AutomationsPropertiesResultDelD_ : Ice.ObjectDelD_, AutomationsPropertiesResultDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class AutomationActionDelD_ : Ice.ObjectDelD_, AutomationActionDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class GetAutomationPropertiesRequestDelD_ : Ice.ObjectDelD_, GetAutomationPropertiesRequestDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class GetAutomationsPropertiesRequestDelD_ : Ice.ObjectDelD_, GetAutomationsPropertiesRequestDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SendAutomationActionsRequestDelD_ : Ice.ObjectDelD_, SendAutomationActionsRequestDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SendAutomationActionRequestDelD_ : Ice.ObjectDelD_, SendAutomationActionRequestDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class GetScheduledObjectDelD_ : Ice.ObjectDelD_, GetScheduledObjectDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class GetScheduledObjectsRequestDelD_ : Ice.ObjectDelD_, GetScheduledObjectsRequestDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class InstanceDelD_ : Ice.ObjectDelD_, InstanceDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ScheduledObjectDelD_ : Ice.ObjectDelD_, ScheduledObjectDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ScheduledObjectsResponseDelD_ : Ice.ObjectDelD_, ScheduledObjectsResponseDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ScheduledObjectsResultDelD_ : Ice.ObjectDelD_, ScheduledObjectsResultDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SetScheduledInstancesStateRequestDelD_ : Ice.ObjectDelD_, SetScheduledInstancesStateRequestDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SetScheduledInstanceStateRequestDelD_ : Ice.ObjectDelD_, SetScheduledInstanceStateRequestDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class ExtendedNotificationDataDelD_ : Ice.ObjectDelD_, ExtendedNotificationDataDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class SequenceNotificationsDelD_ : Ice.ObjectDelD_, SequenceNotificationsDel_
{
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
[System.Runtime.InteropServices.ComVisible(false)]
public sealed class GetSequenceNotificationsResultDelD_ : Ice.ObjectDelD_, GetSequenceNotificationsResultDel_
{
}

}
