namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{

using System;
using System.Collections.Generic;

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public interface AutomationServantPrx : Ice.ObjectPrx
{
    AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties);
    AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_GetAutomationsProperties> begin_GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties);
    Ice.AsyncResult<Callback_AutomationServant_GetAutomationsProperties> begin_GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    AutomationsPropertiesResult end_GetAutomationsProperties(Ice.AsyncResult r__);

    AutomationsPropertiesResult GetAllAutomationProperties();
    AutomationsPropertiesResult GetAllAutomationProperties(Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_GetAllAutomationProperties> begin_GetAllAutomationProperties();
    Ice.AsyncResult<Callback_AutomationServant_GetAllAutomationProperties> begin_GetAllAutomationProperties(Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_GetAllAutomationProperties(Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_GetAllAutomationProperties(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    AutomationsPropertiesResult end_GetAllAutomationProperties(Ice.AsyncResult r__);

    AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties);
    AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_GetAutomationProperties> begin_GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties);
    Ice.AsyncResult<Callback_AutomationServant_GetAutomationProperties> begin_GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    AutomationPropertiesResult end_GetAutomationProperties(Ice.AsyncResult r__);

    SendActionsResult SendActions(SendAutomationActionsRequest actionsReq);
    SendActionsResult SendActions(SendAutomationActionsRequest actionsReq, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_SendActions> begin_SendActions(SendAutomationActionsRequest actionsReq);
    Ice.AsyncResult<Callback_AutomationServant_SendActions> begin_SendActions(SendAutomationActionsRequest actionsReq, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_SendActions(SendAutomationActionsRequest actionsReq, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_SendActions(SendAutomationActionsRequest actionsReq, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    SendActionsResult end_SendActions(Ice.AsyncResult r__);

    SendActionResult SendAction(SendAutomationActionRequest actionsReq);
    SendActionResult SendAction(SendAutomationActionRequest actionsReq, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_SendAction> begin_SendAction(SendAutomationActionRequest actionsReq);
    Ice.AsyncResult<Callback_AutomationServant_SendAction> begin_SendAction(SendAutomationActionRequest actionsReq, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_SendAction(SendAutomationActionRequest actionsReq, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_SendAction(SendAutomationActionRequest actionsReq, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    SendActionResult end_SendAction(Ice.AsyncResult r__);

    ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest);
    ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_GetScheduledObjects> begin_GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest);
    Ice.AsyncResult<Callback_AutomationServant_GetScheduledObjects> begin_GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    ScheduledObjectsResult end_GetScheduledObjects(Ice.AsyncResult r__);

    ResultContainer SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest);
    ResultContainer SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_SetScheduledInstancesState> begin_SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest);
    Ice.AsyncResult<Callback_AutomationServant_SetScheduledInstancesState> begin_SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    ResultContainer end_SetScheduledInstancesState(Ice.AsyncResult r__);

    ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest);
    ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_SetScheduledInstanceState> begin_SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest);
    Ice.AsyncResult<Callback_AutomationServant_SetScheduledInstanceState> begin_SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    ResultContainer end_SetScheduledInstanceState(Ice.AsyncResult r__);

    GetSequenceNotificationsResult GetSequenceNotifications();
    GetSequenceNotificationsResult GetSequenceNotifications(Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_GetSequenceNotifications> begin_GetSequenceNotifications();
    Ice.AsyncResult<Callback_AutomationServant_GetSequenceNotifications> begin_GetSequenceNotifications(Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_GetSequenceNotifications(Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_GetSequenceNotifications(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    GetSequenceNotificationsResult end_GetSequenceNotifications(Ice.AsyncResult r__);

    ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest);
    ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_SendExtendedNotificationResponse> begin_SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest);
    Ice.AsyncResult<Callback_AutomationServant_SendExtendedNotificationResponse> begin_SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    ResultContainer end_SendExtendedNotificationResponse(Ice.AsyncResult r__);

    ResultContainer SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest);
    ResultContainer SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_SendExtendedNotificationsResponse> begin_SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest);
    Ice.AsyncResult<Callback_AutomationServant_SendExtendedNotificationsResponse> begin_SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    ResultContainer end_SendExtendedNotificationsResponse(Ice.AsyncResult r__);

    GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request);
    GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_GetSchedulationDefinitions> begin_GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request);
    Ice.AsyncResult<Callback_AutomationServant_GetSchedulationDefinitions> begin_GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    GetSchedulationDefinitionsResult end_GetSchedulationDefinitions(Ice.AsyncResult r__);

    UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request);
    UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_UpdateSchedulationDefinitions> begin_UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request);
    Ice.AsyncResult<Callback_AutomationServant_UpdateSchedulationDefinitions> begin_UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    UpdateSchedulationDefinitionsResult end_UpdateSchedulationDefinitions(Ice.AsyncResult r__);

    UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request);
    UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, Dictionary<string, string> context__);
    Ice.AsyncResult<Callback_AutomationServant_UpdateSchedulationDefinition> begin_UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request);
    Ice.AsyncResult<Callback_AutomationServant_UpdateSchedulationDefinition> begin_UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, Dictionary<string, string> ctx__);
    Ice.AsyncResult begin_UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, Ice.AsyncCallback cb__, object cookie__);
    Ice.AsyncResult begin_UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
    UpdateSchedulationDefinitionResult end_UpdateSchedulationDefinition(Ice.AsyncResult r__);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_GetAllAutomationProperties(AutomationsPropertiesResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_GetAutomationProperties(AutomationPropertiesResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_GetAutomationsProperties(AutomationsPropertiesResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_GetSchedulationDefinitions(GetSchedulationDefinitionsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_GetScheduledObjects(ScheduledObjectsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_GetSequenceNotifications(GetSequenceNotificationsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_SendAction(SendActionResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_SendActions(SendActionsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_SendExtendedNotificationResponse(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_SendExtendedNotificationsResponse(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_SetScheduledInstanceState(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_SetScheduledInstancesState(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_UpdateSchedulationDefinition(UpdateSchedulationDefinitionResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_AutomationServant_UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_DataAccessServant_GetHouseConfiguration(HouseConfigurationResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_DataAccessServant_GetHouseConfigurationVersions(HouseConfigurationVersionsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_DeviceServant_GetAllDevicesProperties(DevicesPropertiesResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_DeviceServant_GetDeviceProperties(DevicePropertiesResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_DeviceServant_GetDevicesProperties(DevicesPropertiesResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_DeviceServant_GetSecurityStatus(SecurityStatusResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_DeviceServant_SendAction(SendActionResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_DeviceServant_SendActions(SendActionsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_HistoryServant_GetHistoryItemData(GetHistoryItemDataResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_HistoryServant_GetHistoryItems(GetHistoryItemsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_HistoryServant_SetHistoryItem(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_HistoryServant_SetHistoryItemData(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_HistoryServant_SetHistoryItems(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ProfileServant_GetProfileItems(GetProfileItemsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ProfileServant_SendAction(SendActionResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ProfileServant_SendActions(SendActionsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ProfileServant_UpdateProfileItem(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ProfileServant_UpdateProfileItems(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ResourceTransferServant_DeleteResource(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ResourceTransferServant_DeleteResources(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ResourceTransferServant_GetResource(ResourceResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ResourceTransferServant_GetResourceInfoList(ResourceInfoListResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ResourceTransferServant_GetServerCapabilities(ServerCapabilitiesResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ResourceTransferServant_SetResourceMetadata(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ResourceTransferServant_SetResourcesMetadata(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ServerServant_ClearJournal(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ServerServant_ConnectMediaCoupler(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ServerServant_GetControllerStatus(ControllerStatusResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ServerServant_GetEphemerideInfo(EphemerideInfoResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ServerServant_GetEphemerides(GetEphemeridesResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ServerServant_GetJournal(GetJournalResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ServerServant_GetServerInfoData(ServerInfoDataResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_ServerServant_RestartServer(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_SessionCallback_ServerEventRaised();

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_SessionServantV2_CreateSessionProxy(CreateSessionProxyResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_SessionServantV2_GetServantVersions(GetServantVersionsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_SessionServantV2_GetSessionsData(GetSessionsDataResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_Session_CloseSession(ResultContainer ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_Session_GetPendingEvents(GetPendingEventsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_Session_GetServantProxies(GetServantProxiesResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_Session_GetServantProxy(GetServantProxyResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_Session_GetSessionData(GetSessionDataResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_Session_Ping(PingResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_TimeProgramServant_GetCalendarDefinition(GetCalendarDefinitionResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_TimeProgramServant_GetTimeProgramItems(GetTimeProgramItemsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_TimeProgramServant_SendAction(SendActionResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_TimeProgramServant_SendActions(SendActionsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_TimeProgramServant_UpdateTimeProgramItem(UpdateTimeProgramItemResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public delegate void Callback_TimeProgramServant_UpdateTimeProgramItems(UpdateTimeProgramItemsResult ret__);

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public interface AutomationServantOperations_
{
    AutomationsPropertiesResult GetAutomationsProperties(GetAutomationsPropertiesRequest sequenceProperties, Ice.Current current__);

    AutomationsPropertiesResult GetAllAutomationProperties(Ice.Current current__);

    AutomationPropertiesResult GetAutomationProperties(GetAutomationPropertiesRequest sequenceProperties, Ice.Current current__);

    SendActionsResult SendActions(SendAutomationActionsRequest actionsReq, Ice.Current current__);

    SendActionResult SendAction(SendAutomationActionRequest actionsReq, Ice.Current current__);

    ScheduledObjectsResult GetScheduledObjects(GetScheduledObjectsRequest scheduledObjectRequest, Ice.Current current__);

    ResultContainer SetScheduledInstancesState(SetScheduledInstancesStateRequest scheduledInstanceRequest, Ice.Current current__);

    ResultContainer SetScheduledInstanceState(SetScheduledInstanceStateRequest scheduledInstanceRequest, Ice.Current current__);

    GetSequenceNotificationsResult GetSequenceNotifications(Ice.Current current__);

    ResultContainer SendExtendedNotificationResponse(SendExtendedNotificationResponseRequest sendRequest, Ice.Current current__);

    ResultContainer SendExtendedNotificationsResponse(SendExtendedNotificationsResponseRequest sendRequest, Ice.Current current__);

    GetSchedulationDefinitionsResult GetSchedulationDefinitions(GetSchedulationDefinitionsRequest request, Ice.Current current__);

    UpdateSchedulationDefinitionsResult UpdateSchedulationDefinitions(UpdateSchedulationDefinitionsRequest request, Ice.Current current__);

    UpdateSchedulationDefinitionResult UpdateSchedulationDefinition(UpdateSchedulationDefinitionRequest request, Ice.Current current__);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public interface DataAccessServantDel_ : Ice.ObjectDel_
{
    HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, Dictionary<string, string> context__);

    HouseConfigurationVersionsResult GetHouseConfigurationVersions(Dictionary<string, string> context__);
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public interface DataAccessServantOperationsNC_
{
    HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest);

    HouseConfigurationVersionsResult GetHouseConfigurationVersions();
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
public interface DataAccessServantOperations_
{
    HouseConfigurationResult GetHouseConfiguration(GetHouseConfigurationRequest houseConfigRequest, Ice.Current current__);

    HouseConfigurationVersionsResult GetHouseConfigurationVersions(Ice.Current current__);
}

}
