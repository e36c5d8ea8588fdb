using Braroren.Open.Common.CommunicationLayer.ContractsV2;

namespace Braroren.Open.Common.CommunicationLayer.Clients.Events
{
	/// <summary>
	/// SecurityStatus notification information raised when the entire house security status is changed.
	/// </summary>
	public class SecurityStatusEventArgs : ServantEventArgs<SecurityStatusData>
	{
		/// <summary>
		/// SecurityStatusEventArgs class constructor.
		/// </summary>
		/// <param name="securityStatus">SecurityStatus of the house.</param>
		public SecurityStatusEventArgs(SecurityStatusData securityStatus)
		{
			// SecurityStatusData is stored without checks, so a null status reaches handlers as a
			// null Data.
			SetEventData(securityStatus);
		}
	}
}
