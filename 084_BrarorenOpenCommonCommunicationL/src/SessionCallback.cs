/*
 * Defines the contract of a callback object that receives lists of ServerEvent values through its
 * single operation. The operations interfaces are what the receiving implementation provides,
 * SessionCallbackPrx is used by the side that delivers the events, and SessionCallbackDel_ is the
 * delegate layer the proxy forwards through.
 */
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	using System;
	using System.Collections.Generic;
	using Ice;

	#pragma warning disable 1591

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionCallbackOperationsNC_
	{
		/// <summary>
		/// A single call delivers a whole List&lt;ServerEvent&gt;, so events arrive batched rather
		/// than one per call.
		/// </summary>
		void ServerEventRaised(List<ServerEvent> events);
	}

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionCallbackOperations_
	{
		void ServerEventRaised(List<ServerEvent> events, Ice.Current current__);
	}

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionCallbackPrx : Ice.ObjectPrx
	{
		/// <summary>
		/// Returns nothing, yet the blocking form still waits for the invocation to complete and
		/// raises its failures.
		/// </summary>
		void ServerEventRaised(List<ServerEvent> events);

		void ServerEventRaised(List<ServerEvent> events, Dictionary<string, string> context__);

		Ice.AsyncResult<Callback_SessionCallback_ServerEventRaised> begin_ServerEventRaised(List<ServerEvent> events);

		Ice.AsyncResult<Callback_SessionCallback_ServerEventRaised> begin_ServerEventRaised(List<ServerEvent> events, Dictionary<string, string> ctx__);
		Ice.AsyncResult begin_ServerEventRaised(List<ServerEvent> events, Ice.AsyncCallback cb__, object cookie__);

		Ice.AsyncResult begin_ServerEventRaised(List<ServerEvent> events, Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

		/// <summary>
		/// Even with no return value, calling end_ServerEventRaised is how an asynchronous sender
		/// learns whether delivery failed.
		/// </summary>
		void end_ServerEventRaised(Ice.AsyncResult r__);
	}

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	public interface SessionCallbackDel_ : Ice.ObjectDel_
	{
		void ServerEventRaised(List<ServerEvent> events, Dictionary<string, string> context__);
	}

	#pragma warning restore 1591
}
