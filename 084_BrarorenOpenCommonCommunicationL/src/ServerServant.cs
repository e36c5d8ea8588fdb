/*
 * Defines the contracts for a server-management object: clearing and reading a journal, reading
 * server info data, ephemeride info and ephemerides, reading controller status, restarting the
 * server and connecting a media coupler. The two operations interfaces are what a servant
 * implementation provides, one without and one with the Ice.Current dispatch argument.
 * ServerServantPrx is what a client calls, and ServerServantDel_ is the delegate layer through
 * which a proxy forwards each call with an explicit context. A call therefore passes from the
 * proxy through the delegate to the dispatched servant method, and the return value travels back
 * the same way.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System;
	using System.Collections.Generic;
	using Ice;

	#pragma warning disable 1591

	/// <summary>
	/// Implementing this variant lets a servant ignore per-call information; its methods map one to
	/// one onto the proxy's blocking calls.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface ServerServantOperationsNC_
	{
		/// <summary>
		/// ClearJournal and GetJournal take the same JournalFiltersRequest type, so one filter
		/// object can be built and passed to either operation.
		/// </summary>
		ResultContainer ClearJournal(JournalFiltersRequest request);
		GetJournalResult GetJournal(JournalFiltersRequest request);
		/// <summary>
		/// The three parameterless reads below carry no request object, so a caller can only shape
		/// them through the request context.
		/// </summary>
		ServerInfoDataResult GetServerInfoData();
		EphemerideInfoResult GetEphemerideInfo();
		/// <summary>
		/// GetEphemerides takes a request object while GetEphemerideInfo takes none; the two names
		/// differ only by their suffix.
		/// </summary>
		GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request);
		ControllerStatusResult GetControllerStatus();
		/// <summary>
		/// RestartServer reports its outcome only through a ResultContainer or a failed invocation.
		/// </summary>
		ResultContainer RestartServer();
		ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request);
	}

	/// <summary>
	/// Each method here also receives an Ice.Current describing the call being dispatched,
	/// including the request context, so an implementation can read values a client passed in its
	/// context dictionary.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface ServerServantOperations_
	{
		ResultContainer ClearJournal(JournalFiltersRequest request, Ice.Current current__);
		GetJournalResult GetJournal(JournalFiltersRequest request, Ice.Current current__);
		ServerInfoDataResult GetServerInfoData(Ice.Current current__);
		EphemerideInfoResult GetEphemerideInfo(Ice.Current current__);
		GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request, Ice.Current current__);
		ControllerStatusResult GetControllerStatus(Ice.Current current__);
		/// <summary>
		/// ConnectMediaCoupler, like ClearJournal and RestartServer, returns the generic
		/// ResultContainer rather than an operation-specific result.
		/// </summary>
		ResultContainer RestartServer(Ice.Current current__);
		ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request, Ice.Current current__);
	}

	/// <summary>
	/// Client-side view of the same eight operations, each in blocking, context, typed-async and
	/// callback-async form.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface ServerServantPrx : Ice.ObjectPrx
	{
		ResultContainer ClearJournal(JournalFiltersRequest request);

		/// <summary>
		/// The context__ entries accompany this single request only and reach the servant through
		/// its Ice.Current.
		/// </summary>
		ResultContainer ClearJournal(JournalFiltersRequest request, Dictionary<string, string> context__);

		/// <summary>
		/// The typed begin_ overloads let completion handlers of the operation-specific delegate
		/// receive the result without calling end_ themselves.
		/// </summary>
		Ice.AsyncResult<Callback_ServerServant_ClearJournal> begin_ClearJournal(JournalFiltersRequest request);

		Ice.AsyncResult<Callback_ServerServant_ClearJournal> begin_ClearJournal(JournalFiltersRequest request, Dictionary<string, string> ctx__);
		/// <summary>
		/// cb__ is invoked when the call completes, and cookie__ is returned through the
		/// AsyncResult's AsyncState so one handler can serve several calls.
		/// </summary>
		Ice.AsyncResult begin_ClearJournal(JournalFiltersRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_ClearJournal(JournalFiltersRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		/// <summary>
		/// Must receive the AsyncResult from a begin_ClearJournal overload; it waits for completion
		/// and rethrows any invocation failure.
		/// </summary>
		ResultContainer end_ClearJournal(Ice.AsyncResult r__);

		GetJournalResult GetJournal(JournalFiltersRequest request);

		GetJournalResult GetJournal(JournalFiltersRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ServerServant_GetJournal> begin_GetJournal(JournalFiltersRequest request);

		Ice.AsyncResult<Callback_ServerServant_GetJournal> begin_GetJournal(JournalFiltersRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetJournal(JournalFiltersRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetJournal(JournalFiltersRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		GetJournalResult end_GetJournal(Ice.AsyncResult r__);

		/// <summary>
		/// With no in-parameter, these overloads start directly with the context or callback
		/// arguments.
		/// </summary>
		ServerInfoDataResult GetServerInfoData();

		ServerInfoDataResult GetServerInfoData(Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ServerServant_GetServerInfoData> begin_GetServerInfoData();

		Ice.AsyncResult<Callback_ServerServant_GetServerInfoData> begin_GetServerInfoData(Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetServerInfoData(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetServerInfoData(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		ServerInfoDataResult end_GetServerInfoData(Ice.AsyncResult r__);

		EphemerideInfoResult GetEphemerideInfo();

		EphemerideInfoResult GetEphemerideInfo(Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ServerServant_GetEphemerideInfo> begin_GetEphemerideInfo();

		Ice.AsyncResult<Callback_ServerServant_GetEphemerideInfo> begin_GetEphemerideInfo(Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetEphemerideInfo(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetEphemerideInfo(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		EphemerideInfoResult end_GetEphemerideInfo(Ice.AsyncResult r__);

		GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request);

		GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ServerServant_GetEphemerides> begin_GetEphemerides(GetEphemeridesRequest request);

		Ice.AsyncResult<Callback_ServerServant_GetEphemerides> begin_GetEphemerides(GetEphemeridesRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetEphemerides(GetEphemeridesRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetEphemerides(GetEphemeridesRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		GetEphemeridesResult end_GetEphemerides(Ice.AsyncResult r__);

		ControllerStatusResult GetControllerStatus();

		ControllerStatusResult GetControllerStatus(Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ServerServant_GetControllerStatus> begin_GetControllerStatus();

		Ice.AsyncResult<Callback_ServerServant_GetControllerStatus> begin_GetControllerStatus(Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetControllerStatus(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetControllerStatus(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		ControllerStatusResult end_GetControllerStatus(Ice.AsyncResult r__);

		/// <summary>
		/// begin_RestartServer lets a caller start a restart without blocking; the outcome is known
		/// only when end_RestartServer returns or throws.
		/// </summary>
		ResultContainer RestartServer();

		ResultContainer RestartServer(Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ServerServant_RestartServer> begin_RestartServer();

		Ice.AsyncResult<Callback_ServerServant_RestartServer> begin_RestartServer(Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_RestartServer(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_RestartServer(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		ResultContainer end_RestartServer(Ice.AsyncResult r__);

		/// <summary>
		/// ConnectMediaCoupler follows the same pattern, with its request object as the only
		/// in-parameter.
		/// </summary>
		ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request);

		ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_ServerServant_ConnectMediaCoupler> begin_ConnectMediaCoupler(ConnectMediaCouplerRequest request);

		Ice.AsyncResult<Callback_ServerServant_ConnectMediaCoupler> begin_ConnectMediaCoupler(ConnectMediaCouplerRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_ConnectMediaCoupler(ConnectMediaCouplerRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_ConnectMediaCoupler(ConnectMediaCouplerRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		ResultContainer end_ConnectMediaCoupler(Ice.AsyncResult r__);
	}

	/// <summary>
	/// Every method takes context__ explicitly and none has an asynchronous form; each one is a
	/// single synchronous invocation made on behalf of the proxy.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface ServerServantDel_ : Ice.ObjectDel_
	{
		ResultContainer ClearJournal(JournalFiltersRequest request, Dictionary<string, string> context__);

		GetJournalResult GetJournal(JournalFiltersRequest request, Dictionary<string, string> context__);

		ServerInfoDataResult GetServerInfoData(Dictionary<string, string> context__);

		EphemerideInfoResult GetEphemerideInfo(Dictionary<string, string> context__);

		GetEphemeridesResult GetEphemerides(GetEphemeridesRequest request, Dictionary<string, string> context__);

		ControllerStatusResult GetControllerStatus(Dictionary<string, string> context__);

		ResultContainer RestartServer(Dictionary<string, string> context__);

		ResultContainer ConnectMediaCoupler(ConnectMediaCouplerRequest request, Dictionary<string, string> context__);
	}

	#pragma warning restore 1591
}
