using System;

namespace Braroren.Evtarix.Infrastructure.Interfaces
{
	/// <summary>
	/// Interface aware of the loaded status of its associated view
	/// </summary>
	public interface IViewLoadedAware
    {
		#region Properties

		/// <summary>
		/// True if the associated view is loaded
		/// </summary>
        bool IsViewLoaded { get; set; }

		#endregion Properties

		#region Events

		/// <summary>
		/// Raised when the IsViewLoaded property is modified
		/// </summary>
		event EventHandler IsViewLoadedChanged;

		#endregion Events
    }
}
