/*
 * Declares the client-side proxy contract for a remote object that reports server capabilities,
 * lists resource info, deletes one or several resources, fetches a single resource and sets
 * metadata on one or several resources. Every operation appears in the same four forms: a blocking
 * call, the same call with a per-request context dictionary, typed begin_ overloads and untyped
 * begin_ overloads taking a callback and cookie. Any begin_ overload returns an Ice.AsyncResult,
 * and that object must be passed to the matching end_ method to read the return value or receive
 * the failure of the invocation.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System;
	using System.Collections.Generic;
	using Ice;

	#pragma warning disable 1591

	/// <summary>
	/// Extending Ice.ObjectPrx means a value of this type also exposes the standard proxy
	/// operations next to the resource operations declared here.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface ResourceTransferServantPrx : Ice.ObjectPrx
	{
		/// <summary>
		/// Blocks the calling thread until the reply arrives; a failed invocation is raised as an
		/// exception rather than reported in the returned result.
		/// </summary>
		ServerCapabilitiesResult GetServerCapabilities();

		/// <summary>
		/// The entries in context__ are sent with this single request only, and the server side
		/// sees them in the context of its Ice.Current.
		/// </summary>
		ServerCapabilitiesResult GetServerCapabilities(Dictionary<string, string> context__);

		/// <summary>
		/// The typed AsyncResult accepts completion handlers of the operation-specific callback
		/// delegate, so a handler can receive the capabilities result directly once the reply is
		/// in.
		/// </summary>
		Ice.AsyncResult<Callback_ResourceTransferServant_GetServerCapabilities> begin_GetServerCapabilities();

		Ice.AsyncResult<Callback_ResourceTransferServant_GetServerCapabilities> begin_GetServerCapabilities(Dictionary<string, string> ctx__);
		/// <summary>
		/// In the untyped form, cb__ is invoked with the AsyncResult when the call completes, and
		/// cookie__ comes back through its AsyncState so one handler can tell several calls apart;
		/// the handler then calls end_GetServerCapabilities.
		/// </summary>
		Ice.AsyncResult begin_GetServerCapabilities(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetServerCapabilities(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		/// <summary>
		/// Must be given the AsyncResult returned by a begin_GetServerCapabilities overload; it
		/// waits if the call has not finished yet and rethrows any failure of the invocation.
		/// </summary>
		ServerCapabilitiesResult end_GetServerCapabilities(Ice.AsyncResult r__);

		/// <summary>
		/// From here on, each operation takes its request object as its only in-parameter and
		/// repeats the same blocking, context and begin_/end_ pattern.
		/// </summary>
		ResourceInfoListResult GetResourceInfoList(ResourceInfoListRequest request);

		ResourceInfoListResult GetResourceInfoList(ResourceInfoListRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ResourceTransferServant_GetResourceInfoList> begin_GetResourceInfoList(ResourceInfoListRequest request);

		Ice.AsyncResult<Callback_ResourceTransferServant_GetResourceInfoList> begin_GetResourceInfoList(ResourceInfoListRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetResourceInfoList(ResourceInfoListRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetResourceInfoList(ResourceInfoListRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		ResourceInfoListResult end_GetResourceInfoList(Ice.AsyncResult r__);

		/// <summary>
		/// DeleteResources takes a batch request and DeleteResource a single-resource request; both
		/// return the generic ResultContainer, as the two metadata setters below do.
		/// </summary>
		ResultContainer DeleteResources(DeleteResourcesRequest request);

		ResultContainer DeleteResources(DeleteResourcesRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ResourceTransferServant_DeleteResources> begin_DeleteResources(DeleteResourcesRequest request);

		Ice.AsyncResult<Callback_ResourceTransferServant_DeleteResources> begin_DeleteResources(DeleteResourcesRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_DeleteResources(DeleteResourcesRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_DeleteResources(DeleteResourcesRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		ResultContainer end_DeleteResources(Ice.AsyncResult r__);

		ResultContainer DeleteResource(DeleteResourceRequest request);

		ResultContainer DeleteResource(DeleteResourceRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ResourceTransferServant_DeleteResource> begin_DeleteResource(DeleteResourceRequest request);

		Ice.AsyncResult<Callback_ResourceTransferServant_DeleteResource> begin_DeleteResource(DeleteResourceRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_DeleteResource(DeleteResourceRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_DeleteResource(DeleteResourceRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		ResultContainer end_DeleteResource(Ice.AsyncResult r__);

		/// <summary>
		/// The global::-qualified callback type in the begin_GetResource overloads names the same
		/// delegate that the short name Callback_ResourceTransferServant_GetResource would name
		/// inside this namespace.
		/// </summary>
		ResourceResult GetResource(GetResourceRequest request);

		ResourceResult GetResource(GetResourceRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ResourceTransferServant_GetResource> begin_GetResource(GetResourceRequest request);

		Ice.AsyncResult<global::Braroren.Open.Common.CommunicationLayer.ContractsV2.Callback_ResourceTransferServant_GetResource> begin_GetResource(GetResourceRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetResource(GetResourceRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetResource(GetResourceRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		/// <summary>
		/// Rethrows any failure of the GetResource invocation, so callers that start it
		/// asynchronously see errors only at this point.
		/// </summary>
		ResourceResult end_GetResource(Ice.AsyncResult r__);

		/// <summary>
		/// SetResourcesMetadata and SetResourceMetadata differ by one letter in their names; the
		/// compiler picks between them by request type, so passing the wrong request class fails at
		/// compile time.
		/// </summary>
		ResultContainer SetResourcesMetadata(SetResourcesMetadataRequest request);

		ResultContainer SetResourcesMetadata(SetResourcesMetadataRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ResourceTransferServant_SetResourcesMetadata> begin_SetResourcesMetadata(SetResourcesMetadataRequest request);

		Ice.AsyncResult<Callback_ResourceTransferServant_SetResourcesMetadata> begin_SetResourcesMetadata(SetResourcesMetadataRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_SetResourcesMetadata(SetResourcesMetadataRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_SetResourcesMetadata(SetResourcesMetadataRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		ResultContainer end_SetResourcesMetadata(Ice.AsyncResult r__);

		ResultContainer SetResourceMetadata(SetResourceMetadataRequest request);

		ResultContainer SetResourceMetadata(SetResourceMetadataRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ResourceTransferServant_SetResourceMetadata> begin_SetResourceMetadata(SetResourceMetadataRequest request);

		Ice.AsyncResult<Callback_ResourceTransferServant_SetResourceMetadata> begin_SetResourceMetadata(SetResourceMetadataRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_SetResourceMetadata(SetResourceMetadataRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_SetResourceMetadata(SetResourceMetadataRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		ResultContainer end_SetResourceMetadata(Ice.AsyncResult r__);
	}

	#pragma warning restore 1591
}
