/*
 * Drives the Favorites entry of the main menu, sending the main region to page 0 of the equipment
 * list in Favorites mode with category None. The item marks itself selected when the journal's
 * current entry is an equipment list or details view in that mode, and clears the selection in
 * every other case.
 */
namespace Braroren.Domovea.Modules.MenuBar.ViewModels.Menu
{
	using System;
	using Braroren.Domovea.Business.Navigation;
	using Braroren.Domovea.Infrastructure.Events.History;
	using Braroren.Domovea.Business.HouseConfig.Enums;
	
	/// <summary>
	/// Represents the Favorite Menu item
	/// </summary>
	public class FavoriteMenuItemViewModel : MenuItemViewModel
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the FavoriteMenuItemViewModel class.
		/// </summary>
		public FavoriteMenuItemViewModel()
			: base(MainMenuItemType.Favorites, new Uri(String.Format("EquipmentsView?equipmentViewMode=Favorites&Categories={0}&pageIndex={1}", DeviceCategory.None, 0), UriKind.Relative))
		{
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
				// A details view in Favorites mode still triggers navigation, which brings the
				// user back to the Favorites list; only an EquipmentsView already in Favorites
				// mode sends nothing, and nothing is sent when the journal has no current entry.
				if ((!currentContent.Contains(string.Format("{0}={1}", "equipmentViewMode", "Favorites"))) || (currentContent.StartsWith("EquipmentDetailsView")))
				{
					this.NavigationService.SendNavigationRequest("MainRegion", new Uri(String.Format("EquipmentsView?equipmentViewMode=Favorites&Categories={0}&pageIndex={1}", DeviceCategory.None, 0), UriKind.Relative), clearJournal);
				}
			}
		}

		/// <summary>
		/// Refreshes the menu item's state
		/// </summary>
		public override void RefreshState()
		{
			base.RefreshState();
			if ((this.m_mainRegionNavigationService != null) && (this.m_mainRegionNavigationService.Journal != null) && (this.m_mainRegionNavigationService.Journal.CurrentEntry != null))
			{
				string currentContent = this.m_mainRegionNavigationService.Journal.CurrentEntry.Uri.OriginalString;
				// Both the view prefix and the mode are required, so any other view, or a missing
				// journal entry, clears the selection.
				if (currentContent.StartsWith("EquipmentsView") || currentContent.StartsWith("EquipmentDetailsView"))
					this.IsSelected = currentContent.Contains("equipmentViewMode=Favorites");
				else
					this.IsSelected = false;
			}
			else
				this.IsSelected = false;
		}
		#endregion Methods
	}
}
