namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileServantDel_ : Ice.ObjectDel_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, Dictionary<string, string> context__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, Dictionary<string, string> context__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, Dictionary<string, string> context__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, Dictionary<string, string> context__);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileServantOperationsNC_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileServantOperations_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, Ice.Current current__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, Ice.Current current__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, Ice.Current current__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, Ice.Current current__);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface ProfileServantPrx : Ice.ObjectPrx
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ProfileServant_GetProfileItems> begin_GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ProfileServant_GetProfileItems> begin_GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsRequest profileItemsRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetProfileItemsResult end_GetProfileItems(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ProfileServant_UpdateProfileItems> begin_UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ProfileServant_UpdateProfileItems> begin_UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_UpdateProfileItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemsRequest profilesRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer end_UpdateProfileItems(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ProfileServant_UpdateProfileItem> begin_UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ProfileServant_UpdateProfileItem> begin_UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_UpdateProfileItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.UpdateProfileItemRequest profileRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer end_UpdateProfileItem(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ProfileServant_SendAction> begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ProfileServant_SendAction> begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_SendAction(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionRequest profileActionRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionResult end_SendAction(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ProfileServant_SendActions> begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ProfileServant_SendActions> begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_SendActions(Braroren.Open.Common.CommunicationLayer.ContractsV2.SendProfileActionsRequest profileActionsRequest, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.SendActionsResult end_SendActions(Ice.AsyncResult r__);
    }
}
