namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public abstract class AutomationServantDisp_ : Ice.ObjectImpl, AutomationServant
    {
        protected AutomationServantDisp_()
        {
        }

        #region Slice operations

        public abstract AutomationsPropertiesResult GetAutomationsProperties(
            GetAutomationsPropertiesRequest sequenceProperties,
            Ice.Current current__);

        public AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties
                                                                    )
        {
            return GetAutomationsProperties(sequenceProperties, defaultCurrent);
        }

        public abstract AutomationsPropertiesResult GetAllAutomationProperties(
            Ice.Current current__);

        public AutomationsPropertiesResult GetAllAutomationProperties()
        {
            return GetAllAutomationProperties(defaultCurrent);
        }

        public abstract AutomationPropertiesResult GetAutomationProperties(
            GetAutomationPropertiesRequest sequenceProperties,
            Ice.Current current__);

        public AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties
                                                                  )
        {
            return GetAutomationProperties(sequenceProperties, defaultCurrent);
        }

        public abstract SendActionsResult SendActions(SendAutomationActionsRequest actionsReq, Ice.Current current__);

        public SendActionsResult SendActions(SendAutomationActionsRequest actionsReq)
        {
            return SendActions(actionsReq, defaultCurrent);
        }

        public abstract SendActionResult SendAction(SendAutomationActionRequest actionsReq, Ice.Current current__);

        public SendActionResult SendAction(SendAutomationActionRequest actionsReq)
        {
            return SendAction(actionsReq, defaultCurrent);
        }

        public abstract ScheduledObjectsResult GetScheduledObjects(
            GetScheduledObjectsRequest scheduledObjectRequest,
            Ice.Current current__);

        public ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest)
        {
            return GetScheduledObjects(scheduledObjectRequest, defaultCurrent);
        }

        public abstract ResultContainer SetScheduledInstancesState(
            SetScheduledInstancesStateRequest scheduledInstanceRequest,
            Ice.Current current__);

        public ResultContainer SetScheduledInstancesState(
            SetScheduledInstancesStateRequest scheduledInstanceRequest)
        {
            return SetScheduledInstancesState(scheduledInstanceRequest, defaultCurrent);
        }

        public abstract ResultContainer SetScheduledInstanceState(
            SetScheduledInstanceStateRequest scheduledInstanceRequest,
            Ice.Current current__);

        public ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest)
        {
            return SetScheduledInstanceState(scheduledInstanceRequest, defaultCurrent);
        }

        public abstract GetSequenceNotificationsResult GetSequenceNotifications(
            Ice.Current current__);

        public GetSequenceNotificationsResult GetSequenceNotifications()
        {
            return GetSequenceNotifications(defaultCurrent);
        }

        public abstract ResultContainer SendExtendedNotificationResponse(
            SendExtendedNotificationResponseRequest sendRequest,
            Ice.Current current__);

        public ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest
                                                                )
        {
            return SendExtendedNotificationResponse(sendRequest, defaultCurrent);
        }

        public abstract ResultContainer SendExtendedNotificationsResponse(
            SendExtendedNotificationsResponseRequest sendRequest,
            Ice.Current current__);

        public ResultContainer SendExtendedNotificationsResponse(
            SendExtendedNotificationsResponseRequest sendRequest)
        {
            return SendExtendedNotificationsResponse(sendRequest, defaultCurrent);
        }

        public abstract GetSchedulationDefinitionsResult GetSchedulationDefinitions(
            GetSchedulationDefinitionsRequest request,
            Ice.Current current__);

        public GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request)
        {
            return GetSchedulationDefinitions(request, defaultCurrent);
        }

        public abstract UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(
            UpdateSchedulationDefinitionsRequest request,
            Ice.Current current__);

        public UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(
            UpdateSchedulationDefinitionsRequest request)
        {
            return UpdateSchedulationDefinitions(request, defaultCurrent);
        }

        public abstract UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(
            UpdateSchedulationDefinitionRequest request,
            Ice.Current current__);

        public UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest
                                                                               request)
        {
            return UpdateSchedulationDefinition(request, defaultCurrent);
        }

        #endregion

        #region Slice type-related members

        public static new readonly string[] ids__ = {
            "::Braroren::Open::Common::CommunicationLayer::ContractsV2::AutomationServant",
            "::Ice::Object"
        };

        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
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

        #endregion

        #region Operation dispatch

        public static Ice.DispatchStatus GetAutomationsProperties___(AutomationServant obj__, IceInternal.Incoming inS__,
                                                                    Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var sequenceProperties__ =
            new IceInternal.ParamPatcher
            <GetAutomationsPropertiesRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAutomationsPropertiesRequest");
            inB__.readObject(sequenceProperties__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            AutomationsPropertiesResult ret__ = obj__.GetAutomationsProperties(
                (GetAutomationsPropertiesRequest)sequenceProperties__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus GetAllAutomationProperties___(AutomationServant obj__,
                                                                       IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            AutomationsPropertiesResult ret__ = obj__.GetAllAutomationProperties(current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus GetAutomationProperties___(AutomationServant obj__,
                                                                    IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var sequenceProperties__ =
            new IceInternal.ParamPatcher<GetAutomationPropertiesRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetAutomationPropertiesRequest");
            inB__.readObject(sequenceProperties__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            AutomationPropertiesResult ret__ = obj__.GetAutomationProperties(
                (GetAutomationPropertiesRequest)sequenceProperties__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus SendActions___(AutomationServant obj__, IceInternal.Incoming inS__,
                                                        Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var actionsReq__ =
            new IceInternal.ParamPatcher<SendAutomationActionsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendAutomationActionsRequest");
            inB__.readObject(actionsReq__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            SendActionsResult ret__ = obj__.SendActions((SendAutomationActionsRequest)actionsReq__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus SendAction___(AutomationServant obj__, IceInternal.Incoming inS__,
                                                       Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var actionsReq__ =
            new IceInternal.ParamPatcher<SendAutomationActionRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendAutomationActionRequest");
            inB__.readObject(actionsReq__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            SendActionResult ret__ = obj__.SendAction((SendAutomationActionRequest)actionsReq__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus GetScheduledObjects___(AutomationServant obj__, IceInternal.Incoming inS__,
                                                                Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var scheduledObjectRequest__ =
            new IceInternal.ParamPatcher<GetScheduledObjectsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetScheduledObjectsRequest");
            inB__.readObject(scheduledObjectRequest__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            ScheduledObjectsResult ret__ = obj__.GetScheduledObjects(
                (GetScheduledObjectsRequest)scheduledObjectRequest__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus SetScheduledInstancesState___(AutomationServant obj__,
                                                                       IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var scheduledInstanceRequest__ =
            new IceInternal.ParamPatcher<SetScheduledInstancesStateRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetScheduledInstancesStateRequest");
            inB__.readObject(scheduledInstanceRequest__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            ResultContainer ret__ = obj__.SetScheduledInstancesState(
                (SetScheduledInstancesStateRequest)scheduledInstanceRequest__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus SetScheduledInstanceState___(AutomationServant obj__,
                                                                      IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var scheduledInstanceRequest__ =
            new IceInternal.ParamPatcher<SetScheduledInstanceStateRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SetScheduledInstanceStateRequest");
            inB__.readObject(scheduledInstanceRequest__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            ResultContainer ret__ = obj__.SetScheduledInstanceState(
                (SetScheduledInstanceStateRequest)scheduledInstanceRequest__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus GetSequenceNotifications___(AutomationServant obj__,
                                                                     IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            inS__.istr().skipEmptyEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            GetSequenceNotificationsResult ret__ = obj__.GetSequenceNotifications(current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus SendExtendedNotificationResponse___(AutomationServant obj__,
                                                                             IceInternal.Incoming inS__,
                                                                             Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var sendRequest__ =
            new IceInternal.ParamPatcher<SendExtendedNotificationResponseRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendExtendedNotificationResponseRequest");
            inB__.readObject(sendRequest__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            ResultContainer ret__ = obj__.SendExtendedNotificationResponse(
                (SendExtendedNotificationResponseRequest)sendRequest__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus SendExtendedNotificationsResponse___(AutomationServant obj__,
                                                                              IceInternal.Incoming inS__,
                                                                              Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var sendRequest__ =
            new IceInternal.ParamPatcher<SendExtendedNotificationsResponseRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::SendExtendedNotificationsResponseRequest");
            inB__.readObject(sendRequest__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            ResultContainer ret__ = obj__.SendExtendedNotificationsResponse(
                (SendExtendedNotificationsResponseRequest)sendRequest__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus GetSchedulationDefinitions___(AutomationServant obj__,
                                                                       IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var request__ =
            new IceInternal.ParamPatcher<GetSchedulationDefinitionsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::GetSchedulationDefinitionsRequest");
            inB__.readObject(request__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            GetSchedulationDefinitionsResult ret__ = obj__.GetSchedulationDefinitions(
                (GetSchedulationDefinitionsRequest)request__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus UpdateSchedulationDefinitions___(AutomationServant obj__,
                                                                          IceInternal.Incoming inS__,
                                                                          Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var request__ =
            new IceInternal.ParamPatcher<UpdateSchedulationDefinitionsRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionsRequest");
            inB__.readObject(request__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            UpdateSchedulationDefinitionsResult ret__ = obj__.UpdateSchedulationDefinitions(
                (UpdateSchedulationDefinitionsRequest)request__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus UpdateSchedulationDefinition___(AutomationServant obj__,
                                                                         IceInternal.Incoming inS__,
                                                                         Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream inB__ = inS__.istr();
            inB__.startReadEncaps();
            var request__ =
            new IceInternal.ParamPatcher<UpdateSchedulationDefinitionRequest>("::Braroren::Open::Common::CommunicationLayer::ContractsV2::UpdateSchedulationDefinitionRequest");
            inB__.readObject(request__);
            inB__.readPendingObjects();
            inB__.endReadEncaps();
            IceInternal.BasicStream outB__ = inS__.ostr();
            UpdateSchedulationDefinitionResult ret__ = obj__.UpdateSchedulationDefinition(
                (UpdateSchedulationDefinitionRequest)request__.value, current__);
            outB__.writeObject(ret__);
            outB__.writePendingObjects();
            return Ice.DispatchStatus.DispatchOK;
        }

        private static string[] all__ =
        {
            "GetAllAutomationProperties",
            "GetAutomationProperties",
            "GetAutomationsProperties",
            "GetSchedulationDefinitions",
            "GetScheduledObjects",
            "GetSequenceNotifications",
            "SendAction",
            "SendActions",
            "SendExtendedNotificationResponse",
            "SendExtendedNotificationsResponse",
            "SetScheduledInstanceState",
            "SetScheduledInstancesState",
            "UpdateSchedulationDefinition",
            "UpdateSchedulationDefinitions",
            "ice_id",
            "ice_ids",
            "ice_isA",
            "ice_ping"
        };

        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            int pos = System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
            if(pos < 0)
            {
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }

            switch(pos)
            {
                case 0:
                {
                    return GetAllAutomationProperties___(this, inS__, current__);
                }
                case 1:
                {
                    return GetAutomationProperties___(this, inS__, current__);
                }
                case 2:
                {
                    return GetAutomationsProperties___(this, inS__, current__);
                }
                case 3:
                {
                    return GetSchedulationDefinitions___(this, inS__, current__);
                }
                case 4:
                {
                    return GetScheduledObjects___(this, inS__, current__);
                }
                case 5:
                {
                    return GetSequenceNotifications___(this, inS__, current__);
                }
                case 6:
                {
                    return SendAction___(this, inS__, current__);
                }
                case 7:
                {
                    return SendActions___(this, inS__, current__);
                }
                case 8:
                {
                    return SendExtendedNotificationResponse___(this, inS__, current__);
                }
                case 9:
                {
                    return SendExtendedNotificationsResponse___(this, inS__, current__);
                }
                case 10:
                {
                    return SetScheduledInstanceState___(this, inS__, current__);
                }
                case 11:
                {
                    return SetScheduledInstancesState___(this, inS__, current__);
                }
                case 12:
                {
                    return UpdateSchedulationDefinition___(this, inS__, current__);
                }
                case 13:
                {
                    return UpdateSchedulationDefinitions___(this, inS__, current__);
                }
                case 14:
                {
                    return ice_id___(this, inS__, current__);
                }
                case 15:
                {
                    return ice_ids___(this, inS__, current__);
                }
                case 16:
                {
                    return ice_isA___(this, inS__, current__);
                }
                case 17:
                {
                    return ice_ping___(this, inS__, current__);
                }
            }

            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }

        #endregion

        #region Marshaling support

        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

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
