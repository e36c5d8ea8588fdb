/*
 * Drives the Energy entry of the main menu. Clicking it sends the main region to the energy
 * dashboard, or to the equipment list filtered on power devices when an aggregated event has
 * reported that there are no usages nor groupings. Whether the item is selected is worked out from
 * the URI of the main region journal's current entry. The event is subscribed in the constructor
 * and unsubscribed in Cleanup, so Cleanup must be called when the item is discarded.
 */
namespace Braroren.Domovea.Modules.MenuBar.ViewModels.Menu
{
	using System;
	using Braroren.Domovea.Business.Navigation;
	using Braroren.Domovea.Infrastructure.Events.History;
	using Braroren.Domovea.Business.HouseConfig.Enums;

	/// <summary>
	/// Represents the Energy Menu item
	/// </summary>
	public class EnergyMenuItemViewModel : MenuItemViewModel
	{
		#region Fields
		/// <summary>
		/// boolean value indicating whether there are no usages nor groupings
		/// </summary>
		private bool m_IsEmptyUsagesAndGatherings;
		#endregion Fields
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the EnergyMenuItemViewModel class.
		/// </summary>
		public EnergyMenuItemViewModel()
			: base(MainMenuItemType.Energy, new Uri(String.Format("DashboardEnergyView?EnergyType={0}", String.Empty), UriKind.Relative))
		{
			// Until the first event arrives the flag stays false, so a click goes to the
			// dashboard.
			this.EventAggregator.GetEvent<EmptyUsagesAndGatheringsEvent>().Subscribe(OnEmptyUsagesAndGatheringsEvent);
		}
		#endregion Constructor
		#region Methods
		/// <summary>
		/// Shows the item's section
		/// </summary>
		public override void ShowSection(bool clearJournal)
		{
			if ((this.m_mainRegionNavigationService != null) && (this.m_mainRegionNavigationService.Journal != null) && (this.m_mainRegionNavigationService.Journal.CurrentEntry != null))
			{
				string currentContent = this.m_mainRegionNavigationService.Journal.CurrentEntry.Uri.OriginalString;
				// Nothing is sent when there is no current journal entry, or when that entry is
				// already in Energy equipment mode, so a click from any Energy-mode view sends no
				// request.
				if (!currentContent.Contains(string.Format("{0}={1}", "equipmentViewMode", "Energy")))
				{
					if (this.m_IsEmptyUsagesAndGatherings)
					{
						// DeviceCategory.Power is formatted by its name and page 0 is requested;
						// this branch always passes false, so the journal is kept whatever
						// clearJournal says.
						this.NavigationService.SendNavigationRequest("MainRegion", new Uri(String.Format("EquipmentsView?equipmentViewMode=Energy&Categories={0}&pageIndex={1}", DeviceCategory.Power, 0), UriKind.Relative), false);
					}
					else
					{
						this.NavigationService.SendNavigationRequest("MainRegion", new Uri(String.Format("DashboardEnergyView?EnergyType={0}", String.Empty), UriKind.Relative), clearJournal);
					}

				}
			}
		}

		/// <summary>
		/// Refreshes the menu item's state
		/// </summary>
		public override void RefreshState()
		{
			base.RefreshState();
			if ((this.m_mainRegionNavigationService != null) && (this.m_mainRegionNavigationService.Journal != null) && (this.m_mainRegionNavigationService.Journal.CurrentEntry != null) )
			{
				string currentContent = this.m_mainRegionNavigationService.Journal.CurrentEntry.Uri.OriginalString;
				// Any dashboard entry selects the item, while equipment views select it only in
				// Energy mode: EquipmentsView?equipmentViewMode=Energy&... gives true and
				// EquipmentsView?equipmentViewMode=Favorites&... gives false.
				if(currentContent.StartsWith("DashboardEnergyView"))
				{
					this.IsSelected = true;
				}
				else if(currentContent.StartsWith("EquipmentsView") || currentContent.StartsWith("EquipmentDetailsView"))
				{
					this.IsSelected = currentContent.Contains("equipmentViewMode=Energy");
				}
				else
				{
					this.IsSelected = false;
				}
			}
			else
				this.IsSelected = false;
		}

		/// <summary>
		/// Cleanups events
		/// </summary>
		public  override void Cleanup()
		{
			base.Cleanup();
			// This uses the same handler as the constructor's Subscribe, so after Cleanup the
			// event no longer updates this instance.
			this.EventAggregator.GetEvent<EmptyUsagesAndGatheringsEvent>().Unsubscribe(OnEmptyUsagesAndGatheringsEvent);
		}
		#endregion Methods
		#region Events management
		/// <summary>
		/// Manages the EmptyUsagesAndGatheringsEvent
		/// </summary>
		/// <param name="isEmptyUsagesAndGatherings">boolean value indicating whether there are no usages nor groupings</param>
		private void OnEmptyUsagesAndGatheringsEvent(bool isEmptyUsagesAndGatherings)
		{
			this.m_IsEmptyUsagesAndGatherings = isEmptyUsagesAndGatherings;
		}
		#endregion Events management
	}
}
