/*
 * Defines the implementation-side and delegate contracts of a time-program object: reading a
 * calendar definition, reading time program items, updating one or several items and sending one
 * or several actions. The two operations interfaces are the implementation side, one without and
 * one with the Ice.Current dispatch argument, and TimeProgramServantDel_ is the layer a proxy
 * forwards calls through with an explicit context.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System.Collections.Generic;
	using Ice;

	#pragma warning disable 1591

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface TimeProgramServantOperationsNC_
	{
		/// <summary>
		/// GetCalendarDefinition is the only operation here with no request object.
		/// </summary>
		GetCalendarDefinitionResult GetCalendarDefinition();
		GetTimeProgramItemsResult GetTimeProgramItems(GetTimeProgramItemsRequest request);
		/// <summary>
		/// The single and batch forms of updating and sending each have their own request and
		/// result types, so a batch reply can differ in shape from a single one.
		/// </summary>
		UpdateTimeProgramItemResult UpdateTimeProgramItem(UpdateTimeProgramItemRequest request);
		UpdateTimeProgramItemsResult UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request);
		SendActionResult SendAction(SendTimeProgramAction request);
		SendActionsResult SendActions(SendTimeProgramActions request);
	}

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface TimeProgramServantOperations_
	{
		/// <summary>
		/// Each method also receives an Ice.Current, from which the implementation can read the
		/// caller's request context.
		/// </summary>
		GetCalendarDefinitionResult GetCalendarDefinition(Ice.Current current__);
		GetTimeProgramItemsResult GetTimeProgramItems(GetTimeProgramItemsRequest request, Ice.Current current__);
		UpdateTimeProgramItemResult UpdateTimeProgramItem(UpdateTimeProgramItemRequest request, Ice.Current current__);
		UpdateTimeProgramItemsResult UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request, Ice.Current current__);
		SendActionResult SendAction(SendTimeProgramAction request, Ice.Current current__);
		SendActionsResult SendActions(SendTimeProgramActions request, Ice.Current current__);
	}

	/// <summary>
	/// Each method takes context__ explicitly and none has an asynchronous form; each one is a
	/// single synchronous invocation.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface TimeProgramServantDel_ : Ice.ObjectDel_
	{
		GetCalendarDefinitionResult GetCalendarDefinition(Dictionary<string, string> context__);

		GetTimeProgramItemsResult GetTimeProgramItems(GetTimeProgramItemsRequest request, Dictionary<string, string> context__);

		UpdateTimeProgramItemResult UpdateTimeProgramItem(UpdateTimeProgramItemRequest request, Dictionary<string, string> context__);

		UpdateTimeProgramItemsResult UpdateTimeProgramItems(UpdateTimeProgramItemsRequest request, Dictionary<string, string> context__);

		SendActionResult SendAction(SendTimeProgramAction request, Dictionary<string, string> context__);

		SendActionsResult SendActions(SendTimeProgramActions request, Dictionary<string, string> context__);
	}

	#pragma warning restore 1591
}
