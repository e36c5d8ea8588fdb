using System;
using System.Collections.Generic;
using System.Globalization;

using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.Clients.Utils;

namespace Braroren.Open.Common.CommunicationLayer.Clients
{
	/// <summary>
	/// Keys and default values for the parameters dictionary given to
	/// CommunicationManager.CreateSession.
	/// </summary>
	public static class ClientSessionProperties
	{
		#region Parameters keys

		/// <summary>
		/// Identifier of the client type.
		/// </summary>
		public const string CLIENT_TYPE = "Client.Type";

		/// <summary>
		/// Default client type. CreateSessionProxyRequest uses ClientType.Client directly rather
		/// than this constant.
		/// </summary>
		public const ClientType DEFAULT_CLIENT_TYPE = ClientType.Client;

		/// <summary>
		/// Identifier of the client version.
		/// </summary>
		public const string CLIENT_VERSION = "Client.Version";

		public const string DEFAULT_CLIENT_VERSION = "3.0.0.3";

		/// <summary>
		/// Login to access the profile with higher level of right than anonymous.
		/// </summary>
		public const string AUTHENTICATION_LOGIN = "Client.Authentication.Login";

		/// <summary>
		/// Password to access the profile with higher level of right than anonymous.
		/// </summary>
		public const string AUTHENTICATION_PASSWORD = "Client.Authentication.Password";

		/// <summary>
		/// Maximum period of time between the call to the method retrieving the events and the response.
		/// </summary>
		public const string SESSION_EVENTS_DURATION = "Client.Session.Events.Duration";

		/// <summary>
		/// Size of the events queue. 
		/// </summary>
		public const string SESSION_EVENTS_COUNT = "Client.Session.Events.Count";

		/// <summary>
		/// Default events queue size. It is sent unless Client.Session.Events.Count parses as an
		/// integer.
		/// </summary>
		public const int DEFAULT_SESSION_EVENTS_COUNT = 3000;

		/// <summary>
		/// Session eventing mode.
		/// </summary>
		public const string SESSION_EVENTING_MODE = "Client.Session.Events.Mode";

		/// <summary>
		/// Server address used for creation of the session.
		/// </summary>
		public const string SESSION_SERVER_ADDRESS = "Client.Session.Server.Address";

		#endregion

		/// <summary>
		/// Ten seconds written as an ISO 8601 interval string, computed once when the type is
		/// initialized.
		/// </summary>
		public static readonly string DEFAULT_SESSION_EVENTS_DURATION =
			ISO8601Parser.GetIsoInterval(TimeSpan.FromSeconds(10));

		/// <summary>
		/// Returns a new dictionary on each call, so callers can modify it freely.
		/// </summary>
		public static Dictionary<string, string> CreateSessionDefaultProperties()
		{
			// Login, password, eventing mode and server address are absent here. CreateSession
			// adds the address and mode itself.
			var parameters = new Dictionary<string, string>
				{
					{
					CLIENT_TYPE, ClientType.Client.ToString()
					},
					{
					CLIENT_VERSION, DEFAULT_CLIENT_VERSION
					}, 
					{
					SESSION_EVENTS_DURATION, DEFAULT_SESSION_EVENTS_DURATION
					}, 
					{
						SESSION_EVENTS_COUNT, DEFAULT_SESSION_EVENTS_COUNT.ToString(CultureInfo.InvariantCulture)
					}
				};
			return parameters;
		}
	}
}
