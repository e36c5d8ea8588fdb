using System;
using System.Windows.Threading;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using CommonServiceLocator;

namespace Braroren.Domovea.Modules.MenuBar.ViewModels
{
	/// <summary>
	/// Shows a clean-screen pop-up that counts down from 30 and then closes itself. A
	/// DispatcherTimer starts in the constructor and fires once a second on the UI thread. Each
	/// tick lowers RemainingTime by one until the value is 1. The next tick closes the dialog by
	/// this view model's unique id and stops the timer. Cleanup stops and unhooks the timer if the
	/// pop-up is torn down early.
	/// </summary>
	public class CleanScreenPopupViewModel : BrarorenViewModelBase
	{
		/// <summary>
		/// The internal timer
		/// </summary>
		private DispatcherTimer m_Timer;

		/// <summary>
		/// Gets or sets the remaining time in seconds
		/// </summary>
		/// <value>the remaining time (in seconds).</value>
		public int RemainingTime
		{
			get;
			set;
		}

		public CleanScreenPopupViewModel()
		{
			// Setting the value directly raises no change notification; only Tick notifies.
			RemainingTime = 30;
			StartTimer();
		}

		public override void Cleanup()
		{
			if (m_Timer != null)
			{
				m_Timer.Stop();
				// The handler is removed as well as stopped, so the timer no longer references
				// this view model.
				m_Timer.Tick -= Tick;
			}
			base.Cleanup();
		}

		private void StartTimer()
		{
			// IsEnabled set to true starts the timer at once; the handler added next runs from the
			// first tick, one second later.
			m_Timer = new DispatcherTimer
			{
				Interval = TimeSpan.FromSeconds(1.0),
				IsEnabled = true
			};
			m_Timer.Tick += Tick;
		}

		private void Tick(object sender, EventArgs e)
		{
			// Counting from 30, ticks one to 29 bring the value down to 1, and tick 30 closes the
			// pop-up, so it stays open about 30 seconds. The value itself never goes below 1.
			if (RemainingTime == 1)
			{
				// The dialog is found by this view model's UniqueId, so this instance must be the
				// one passed to ShowDialog.
				ServiceLocator.Current.GetInstance<IDialogBoxService>().CloseDialogByModuleViewModelId(base.UniqueId, false, CustomDialogResult.None);
				m_Timer.Stop();
				return;
			}
			int remainingTime = RemainingTime;
			RemainingTime = remainingTime - 1;
			base.RaisePropertyChanged(() => RemainingTime);
		}
	}
}
