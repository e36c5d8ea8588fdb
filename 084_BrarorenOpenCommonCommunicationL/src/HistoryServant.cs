namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    using System;
    using System.Collections.Generic;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryServantDel_ : Ice.ObjectDel_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsResult GetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemsRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataResult GetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataRequest request, Dictionary<string, string> context__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemDataRequest request, Dictionary<string, string> context__);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryServantOperationsNC_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsResult GetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemsRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataResult GetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemDataRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryServantOperations_
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsResult GetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemsRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataResult GetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataRequest request, Ice.Current current__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemDataRequest request, Ice.Current current__);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HistoryServantPrx : Ice.ObjectPrx
    {
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsResult GetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsResult GetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsRequest request, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_HistoryServant_GetHistoryItems> begin_GetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsRequest request);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_HistoryServant_GetHistoryItems> begin_GetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsRequest request, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsRequest request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemsResult end_GetHistoryItems(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemsRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemsRequest request, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_HistoryServant_SetHistoryItems> begin_SetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemsRequest request);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_HistoryServant_SetHistoryItems> begin_SetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemsRequest request, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_SetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemsRequest request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_SetHistoryItems(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemsRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer end_SetHistoryItems(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemRequest request, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_HistoryServant_SetHistoryItem> begin_SetHistoryItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemRequest request);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_HistoryServant_SetHistoryItem> begin_SetHistoryItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemRequest request, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_SetHistoryItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemRequest request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_SetHistoryItem(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer end_SetHistoryItem(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataResult GetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataResult GetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataRequest request, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_HistoryServant_GetHistoryItemData> begin_GetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataRequest request);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_HistoryServant_GetHistoryItemData> begin_GetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataRequest request, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataRequest request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.GetHistoryItemDataResult end_GetHistoryItemData(Ice.AsyncResult r__);

        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemDataRequest request);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer SetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemDataRequest request, Dictionary<string, string> context__);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_HistoryServant_SetHistoryItemData> begin_SetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemDataRequest request);
        Ice.AsyncResult<Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_HistoryServant_SetHistoryItemData> begin_SetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemDataRequest request, Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_SetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemDataRequest request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_SetHistoryItemData(Braroren.Open.Common.CommunicationLayer.ContractsV2.SetHistoryItemDataRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        Braroren.Open.Common.CommunicationLayer.ContractsV2.ResultContainer end_SetHistoryItemData(Ice.AsyncResult r__);
    }
}
