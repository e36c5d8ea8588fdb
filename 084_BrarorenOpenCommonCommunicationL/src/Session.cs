/*
 * Defines the contracts of a client session object that answers pings, hands out proxies to
 * individual servants, reports session data, returns pending events and closes the session. The
 * two operations interfaces are the servant side, one without and one with the Ice.Current
 * dispatch argument. SessionPrx is the client side, and SessionDel_ is the delegate layer a proxy
 * forwards each call through with an explicit context. Servant proxies returned by GetServantProxy
 * and GetServantProxies are obtained through this session object rather than directly.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System;
	using System.Collections.Generic;
	using Ice;

	#pragma warning disable 1591

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionOperationsNC_
	{
		/// <summary>
		/// Ping returns a PingResult rather than nothing, so a reply carries data back besides
		/// showing that the call went through.
		/// </summary>
		PingResult Ping();
		/// <summary>
		/// GetServantProxy and GetServantProxies take distinct request types, one for a single
		/// servant and one for several.
		/// </summary>
		GetServantProxyResult GetServantProxy(GetServantProxyRequest request);
		GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request);
		GetSessionDataResult GetSessionData();
		GetPendingEventsResult GetPendingEvents();
		/// <summary>
		/// CloseSession returns the generic ResultContainer used by other operations that only
		/// report success or failure.
		/// </summary>
		ResultContainer CloseSession();
	}

	/// <summary>
	/// Each method here also receives an Ice.Current, from which the implementation can read the
	/// request context a client sent with the call.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionOperations_
	{
		PingResult Ping(Ice.Current current__);
		GetServantProxyResult GetServantProxy(GetServantProxyRequest request, Ice.Current current__);
		GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request, Ice.Current current__);
		GetSessionDataResult GetSessionData(Ice.Current current__);
		GetPendingEventsResult GetPendingEvents(Ice.Current current__);
		ResultContainer CloseSession(Ice.Current current__);
	}

	/// <summary>
	/// Client-side view of the session operations, each offered in blocking, context, typed-async
	/// and callback-async form.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionPrx : Ice.ObjectPrx
	{
		PingResult Ping();

		/// <summary>
		/// The context__ entries travel with this single Ping request only.
		/// </summary>
		PingResult Ping(Dictionary<string, string> context__);

		/// <summary>
		/// Typed begin_ overloads accept completion handlers of the operation-specific delegate,
		/// which receive the result when the reply arrives.
		/// </summary>
		Ice.AsyncResult<Callback_Session_Ping> begin_Ping();

		Ice.AsyncResult<Callback_Session_Ping> begin_Ping(Dictionary<string, string> ctx__);
		/// <summary>
		/// cb__ runs when the call completes, and cookie__ comes back through the AsyncResult's
		/// AsyncState to identify the call.
		/// </summary>
		Ice.AsyncResult begin_Ping(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_Ping(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		/// <summary>
		/// Needs the AsyncResult from a begin_Ping overload; it waits for completion and rethrows
		/// any invocation failure.
		/// </summary>
		PingResult end_Ping(Ice.AsyncResult r__);

		GetServantProxyResult GetServantProxy(GetServantProxyRequest request);

		GetServantProxyResult GetServantProxy(GetServantProxyRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_Session_GetServantProxy> begin_GetServantProxy(GetServantProxyRequest request);

		Ice.AsyncResult<Callback_Session_GetServantProxy> begin_GetServantProxy(GetServantProxyRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetServantProxy(GetServantProxyRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetServantProxy(GetServantProxyRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		/// <summary>
		/// Rethrows any failure of GetServantProxy, so asynchronous callers see errors only here.
		/// </summary>
		GetServantProxyResult end_GetServantProxy(Ice.AsyncResult r__);

		GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request);

		GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_Session_GetServantProxies> begin_GetServantProxies(GetServantProxiesRequest request);

		Ice.AsyncResult<Callback_Session_GetServantProxies> begin_GetServantProxies(GetServantProxiesRequest request, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetServantProxies(GetServantProxiesRequest request, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetServantProxies(GetServantProxiesRequest request, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		GetServantProxiesResult end_GetServantProxies(Ice.AsyncResult r__);

		GetSessionDataResult GetSessionData();

		GetSessionDataResult GetSessionData(Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_Session_GetSessionData> begin_GetSessionData();

		Ice.AsyncResult<Callback_Session_GetSessionData> begin_GetSessionData(Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetSessionData(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetSessionData(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		/// <summary>
		/// Waits for the GetSessionData reply if it has not arrived yet.
		/// </summary>
		GetSessionDataResult end_GetSessionData(Ice.AsyncResult r__);

		GetPendingEventsResult GetPendingEvents();

		GetPendingEventsResult GetPendingEvents(Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_Session_GetPendingEvents> begin_GetPendingEvents();

		Ice.AsyncResult<Callback_Session_GetPendingEvents> begin_GetPendingEvents(Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_GetPendingEvents(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_GetPendingEvents(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		/// <summary>
		/// Returns the GetPendingEventsResult once the asynchronous call finishes, or throws its
		/// failure.
		/// </summary>
		GetPendingEventsResult end_GetPendingEvents(Ice.AsyncResult r__);

		ResultContainer CloseSession();

		ResultContainer CloseSession(Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_Session_CloseSession> begin_CloseSession();

		Ice.AsyncResult<Callback_Session_CloseSession> begin_CloseSession(Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_CloseSession(Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_CloseSession(Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		/// <summary>
		/// After end_CloseSession returns, the outcome of closing is in the ResultContainer.
		/// </summary>
		ResultContainer end_CloseSession(Ice.AsyncResult r__);
	}

	/// <summary>
	/// Every method takes context__ explicitly and has no asynchronous form; each one is a single
	/// synchronous invocation for the proxy.
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionDel_ : Ice.ObjectDel_
	{
		PingResult Ping(Dictionary<string, string> context__);

		GetServantProxyResult GetServantProxy(GetServantProxyRequest request, Dictionary<string, string> context__);

		GetServantProxiesResult GetServantProxies(GetServantProxiesRequest request, Dictionary<string, string> context__);

		GetSessionDataResult GetSessionData(Dictionary<string, string> context__);

		GetPendingEventsResult GetPendingEvents(Dictionary<string, string> context__);

		ResultContainer CloseSession(Dictionary<string, string> context__);
	}

	#pragma warning restore 1591
}
