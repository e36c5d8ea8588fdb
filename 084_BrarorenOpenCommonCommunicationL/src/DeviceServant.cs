namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeviceServantDel_ : Ice.ObjectDel_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult GetDevicesProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicesPropertiesRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult GetAllDevicesProperties(Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicePropertiesResult GetDeviceProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicePropertiesRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionsRequest actionList, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionRequest action, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SecurityStatusResult GetSecurityStatus(Dictionary<string, string> context__);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeviceServantOperationsNC_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult GetDevicesProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicesPropertiesRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult GetAllDevicesProperties();
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicePropertiesResult GetDeviceProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicePropertiesRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionsRequest actionList);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionRequest action);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SecurityStatusResult GetSecurityStatus();
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeviceServantOperations_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult GetDevicesProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicesPropertiesRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult GetAllDevicesProperties(Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicePropertiesResult GetDeviceProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicePropertiesRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionsRequest actionList, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionRequest action, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SecurityStatusResult GetSecurityStatus(Ice.Current current__);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface DeviceServantPrx : Ice.ObjectPrx
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult GetDevicesProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicesPropertiesRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult GetDevicesProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicesPropertiesRequest request, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_GetDevicesProperties> begin_GetDevicesProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicesPropertiesRequest request);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_GetDevicesProperties> begin_GetDevicesProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicesPropertiesRequest request, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetDevicesProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicesPropertiesRequest request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetDevicesProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicesPropertiesRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult end_GetDevicesProperties(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult GetAllDevicesProperties();
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult GetAllDevicesProperties(Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_GetAllDevicesProperties> begin_GetAllDevicesProperties();
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_GetAllDevicesProperties> begin_GetAllDevicesProperties(Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetAllDevicesProperties(Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetAllDevicesProperties(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicesPropertiesResult end_GetAllDevicesProperties(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicePropertiesResult GetDeviceProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicePropertiesRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicePropertiesResult GetDeviceProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicePropertiesRequest request, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_GetDeviceProperties> begin_GetDeviceProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicePropertiesRequest request);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_GetDeviceProperties> begin_GetDeviceProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicePropertiesRequest request, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetDeviceProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicePropertiesRequest request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetDeviceProperties(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetDevicePropertiesRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.DevicePropertiesResult end_GetDeviceProperties(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionsRequest actionList);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionsRequest actionList, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_SendActions> begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionsRequest actionList);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_SendActions> begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionsRequest actionList, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionsRequest actionList, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionsRequest actionList, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult end_SendActions(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionRequest action);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionRequest action, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_SendAction> begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionRequest action);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_SendAction> begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionRequest action, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionRequest action, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendDeviceActionRequest action, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult end_SendAction(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SecurityStatusResult GetSecurityStatus();
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SecurityStatusResult GetSecurityStatus(Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_GetSecurityStatus> begin_GetSecurityStatus();
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_DeviceServant_GetSecurityStatus> begin_GetSecurityStatus(Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetSecurityStatus(Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetSecurityStatus(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SecurityStatusResult end_GetSecurityStatus(Ice.AsyncResult r__);
    }
}
