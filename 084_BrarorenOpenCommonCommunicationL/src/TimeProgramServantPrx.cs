namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
    /// <summary>
    /// Defines a servant providing the service to accessing a time program.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("slice2cs", "3.4.2")]
    public interface TimeProgramServantPrx : Ice.ObjectPrx
    {
        #region Member

        // Returns the time program calendar definition
        GetCalendarDefinitionResult GetCalendarDefinition();
        GetCalendarDefinitionResult GetCalendarDefinition(System.Collections.Generic.Dictionary<string, string> context__);
        Ice.AsyncResult<Callback_TimeProgramServant_GetCalendarDefinition> begin_GetCalendarDefinition();
        Ice.AsyncResult<Callback_TimeProgramServant_GetCalendarDefinition> begin_GetCalendarDefinition(
                System.Collections.Generic.Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetCalendarDefinition(Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetCalendarDefinition(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        GetCalendarDefinitionResult end_GetCalendarDefinition(Ice.AsyncResult r__);

        //Gets the time program items for the requested devices
        GetTimeProgramItemsResult GetTimeProgramItems(GetTimeProgramItemsRequest request);
        GetTimeProgramItemsResult GetTimeProgramItems(GetTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__);
        Ice.AsyncResult<Callback_TimeProgramServant_GetTimeProgramItems> begin_GetTimeProgramItems(GetTimeProgramItemsRequest request);
        Ice.AsyncResult<Callback_TimeProgramServant_GetTimeProgramItems> begin_GetTimeProgramItems(GetTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_GetTimeProgramItems(GetTimeProgramItemsRequest request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_GetTimeProgramItems(GetTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        GetTimeProgramItemsResult end_GetTimeProgramItems(Ice.AsyncResult r__);

        //Update a time program item
        UpdateTimeProgramItemResult UpdateTimeProgramItem(UpdateTimeProgramItemRequest request);
        UpdateTimeProgramItemResult UpdateTimeProgramItem(UpdateTimeProgramItemRequest request, System.Collections.Generic.Dictionary<string, string> context__);
        Ice.AsyncResult<Callback_TimeProgramServant_UpdateTimeProgramItem> begin_UpdateTimeProgramItem(UpdateTimeProgramItemRequest request);
        Ice.AsyncResult<Callback_TimeProgramServant_UpdateTimeProgramItem> begin_UpdateTimeProgramItem(UpdateTimeProgramItemRequest request, System.Collections.Generic.Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_UpdateTimeProgramItem(UpdateTimeProgramItemRequest request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_UpdateTimeProgramItem(UpdateTimeProgramItemRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        UpdateTimeProgramItemResult end_UpdateTimeProgramItem(Ice.AsyncResult r__);

        //Update multiple time program items
        UpdateTimeProgramItemsResult UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request);
        UpdateTimeProgramItemsResult UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> context__);
        Ice.AsyncResult<Callback_TimeProgramServant_UpdateTimeProgramItems> begin_UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request);
        Ice.AsyncResult<Callback_TimeProgramServant_UpdateTimeProgramItems> begin_UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        UpdateTimeProgramItemsResult end_UpdateTimeProgramItems(Ice.AsyncResult r__);

        #region ActionTimeProgram

        SendActionResult SendAction(SendTimeProgramAction request);
        SendActionResult SendAction(SendTimeProgramAction request, System.Collections.Generic.Dictionary<string, string> context__);
        Ice.AsyncResult<Callback_TimeProgramServant_SendAction> begin_SendAction(SendTimeProgramAction request);
        Ice.AsyncResult<Callback_TimeProgramServant_SendAction> begin_SendAction(SendTimeProgramAction request, System.Collections.Generic.Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_SendAction(SendTimeProgramAction request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_SendAction(SendTimeProgramAction request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        SendActionResult end_SendAction(Ice.AsyncResult r__);

        SendActionsResult SendActions(SendTimeProgramActions request);
        SendActionsResult SendActions(SendTimeProgramActions request, System.Collections.Generic.Dictionary<string, string> context__);
        Ice.AsyncResult<Callback_TimeProgramServant_SendActions> begin_SendActions(SendTimeProgramActions request);
        Ice.AsyncResult<Callback_TimeProgramServant_SendActions> begin_SendActions(SendTimeProgramActions request, System.Collections.Generic.Dictionary<string, string> ctx__);
        Ice.AsyncResult begin_SendActions(SendTimeProgramActions request, Ice.AsyncCallback cb__, object cookie__);
        Ice.AsyncResult begin_SendActions(SendTimeProgramActions request, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);
        SendActionsResult end_SendActions(Ice.AsyncResult r__);

        #endregion 

        #endregion

    }
}
