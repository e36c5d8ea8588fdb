/*
 * Extends the session-servant contracts from the Contracts namespace with three further
 * operations: reading servant versions, creating a session proxy from a SessionProxyRequest and
 * reading data for sessions. Each interface here inherits its counterpart from the base contract,
 * so an implementation or proxy of the V2 form also has every base operation. The operations
 * interfaces serve the implementation side, SessionServantV2Prx the client side, and
 * SessionServantV2Del_ the delegate layer the proxy forwards through.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System;
	using System.Collections.Generic;
	using Ice;

	#pragma warning disable 1591

	/// <summary>
	/// An implementation of this interface must also implement every method of the inherited base
	/// operations interface.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionServantV2OperationsNC_ : global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantOperationsNC_
	{
		GetServantVersionsResult GetServantVersions();
		CreateSessionProxyResult CreateSessionProxy(SessionProxyRequest request);
		GetSessionsDataResult GetSessionsData();
	}

	/// <summary>
	/// Each method receives an Ice.Current carrying the request context of the call being
	/// dispatched.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionServantV2Operations_ : global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantOperations_
	{
		GetServantVersionsResult GetServantVersions(Ice.Current current__);
		CreateSessionProxyResult CreateSessionProxy(SessionProxyRequest request, Ice.Current current__);
		GetSessionsDataResult GetSessionsData(Ice.Current current__);
	}

	/// <summary>
	/// Also lists Ice.ObjectPrx directly, which the base proxy interface already brings in; the
	/// standard proxy operations are therefore available alongside both the base and V2 operations.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionServantV2Prx : global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantPrx, Ice.ObjectPrx
	{
		GetServantVersionsResult GetServantVersions();

		GetServantVersionsResult GetServantVersions(Dictionary<string, string> context__);

		/// <summary>
		/// Typed begin_ overloads let completion handlers of the operation-specific delegate
		/// receive the result when the reply arrives.
		/// </summary>
		Ice.AsyncResult<Callback_SessionServantV2_GetServantVersions> begin_GetServantVersions();

		Ice.AsyncResult<Callback_SessionServantV2_GetServantVersions> begin_GetServantVersions(Dictionary<string, string> ctx__);
		/// <summary>
		/// cb__ runs on completion, and cookie__ returns through the AsyncResult's AsyncState.
		/// </summary>
		Ice.AsyncResult begin_GetServantVersions(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetServantVersions(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		/// <summary>
		/// Waits for completion and rethrows any invocation failure.
		/// </summary>
		GetServantVersionsResult end_GetServantVersions(Ice.AsyncResult r__);

		/// <summary>
		/// CreateSessionProxy is the only V2 operation that takes a request object.
		/// </summary>
		CreateSessionProxyResult CreateSessionProxy(SessionProxyRequest request);

		CreateSessionProxyResult CreateSessionProxy(SessionProxyRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_SessionServantV2_CreateSessionProxy> begin_CreateSessionProxy(SessionProxyRequest request);

		Ice.AsyncResult<Callback_SessionServantV2_CreateSessionProxy> begin_CreateSessionProxy(SessionProxyRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_CreateSessionProxy(SessionProxyRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_CreateSessionProxy(SessionProxyRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		CreateSessionProxyResult end_CreateSessionProxy(Ice.AsyncResult r__);

		/// <summary>
		/// GetSessionsData uses a plural name and result type, unlike GetSessionData in the Session
		/// contract.
		/// </summary>
		GetSessionsDataResult GetSessionsData();

		GetSessionsDataResult GetSessionsData(Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_SessionServantV2_GetSessionsData> begin_GetSessionsData();

		Ice.AsyncResult<Callback_SessionServantV2_GetSessionsData> begin_GetSessionsData(Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetSessionsData(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetSessionsData(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		GetSessionsDataResult end_GetSessionsData(Ice.AsyncResult r__);
	}

	/// <summary>
	/// Inherits the base delegate, so a V2 delegate also carries every base operation with its
	/// explicit context parameter.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionServantV2Del_ : global::Braroren.Open.Common.CommunicationLayer.Contracts.SessionServantDel_, Ice.ObjectDel_
	{
		GetServantVersionsResult GetServantVersions(Dictionary<string, string> context__);

		CreateSessionProxyResult CreateSessionProxy(SessionProxyRequest request, Dictionary<string, string> context__);

		GetSessionsDataResult GetSessionsData(Dictionary<string, string> context__);
	}

	#pragma warning restore 1591
}
