using System;
using System.Collections.Generic;

using Braroren.Open.Common.CommunicationLayer.Contracts;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Ice;



namespace Braroren.Open.Common.CommunicationLayer.Clients.Callback
{
	/// <summary>
	///  SessionCallback
	///  <para>this class ggeneric client callback class for the session callback</para>
	/// </summary>
	public class SessionCallback : SessionCallbackDisp_
	{
		/// <summary>
		/// The event the fires when <see cref="ServerEventRaised"/> is invoked
		/// </summary>
		public event EventHandler<SessionCallbackEventArgs> ServerEventsRaised;

		/// <summary>
		/// Called by the remote object when server events are raised
		/// </summary>
		/// <param name="events"></param>
		/// <param name="current__"></param>
		public override void ServerEventRaised(List<ServerEvent> events, Current current__)
		{
			// With no subscribers the batch is dropped and nothing is reported back to the caller.
			// Handlers run synchronously on the thread that dispatched this call, so the server's
			// invocation completes only after every handler returns, and a handler exception
			// propagates out of this method.
			if (ServerEventsRaised != null)
				ServerEventsRaised(this, new SessionCallbackEventArgs(events, current__));
		}
	}

	/// <summary>
	///  SessionCallbackEventArgs
	///  <para>Event Args for the session callback class</para>
	/// </summary>
	public class SessionCallbackEventArgs : EventArgs
	{
		/// <summary>
		/// The current context where the event was fired
		/// </summary>
		public Current CurrentContext { get; private set; }

		/// <summary>
		/// The current server events
		/// </summary>
		public List<ServerEvent> ServerEvents { get; private set; }

		/// <summary>
		/// SessionCallbackEventArgs constructor 
		/// </summary>
		/// <param name="serverEvents"></param>
		/// <param name="currentContext"></param>
		public SessionCallbackEventArgs(List<ServerEvent> serverEvents, Current currentContext)
		{
			// The list is stored as passed, not copied, so every handler sees and can modify the
			// same instance.
			ServerEvents = serverEvents;
			CurrentContext = currentContext;
		}
	}
}
