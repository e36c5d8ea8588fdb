/*
 * Drives the Equipments entry of the main menu, sending the main region to the equipment list in
 * Default mode with no category filter. The item decides its own selection from the URI of the
 * main region journal's current entry. After the base call, ShowSection and RefreshState both read
 * that entry and do nothing further when it is missing.
 */
namespace Braroren.Domovea.Modules.MenuBar.ViewModels.Menu
{
	using System;
	using Braroren.Domovea.Business.Navigation;
	using Braroren.Domovea.Infrastructure.Events.History;
	using Braroren.Domovea.Business.HouseConfig.Enums;

	/// <summary>
	/// Represents the Equipment Menu item
	/// </summary>
	public class EquipmentMenuItemViewModel : MenuItemViewModel
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the EquipmentMenuItemViewModel class.
		/// </summary>
		public EquipmentMenuItemViewModel()
			: base(MainMenuItemType.Equipments, new Uri("EquipmentsView?equipmentViewMode=Default&Categories=None&pageIndex={0}", UriKind.Relative))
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
				// The condition reduces to the current string differing from this exact text, so
				// navigation is sent from any other view, including EquipmentsView in other modes.
				if ((currentContent.StartsWith("EquipmentsView") && currentContent != "EquipmentsView?equipmentViewMode=Default&Categories=None&pageIndex={0}") || (!currentContent.StartsWith("EquipmentsView")))
				{
					this.NavigationService.SendNavigationRequest("MainRegion", new Uri(String.Format("EquipmentsView?equipmentViewMode=Default&Categories=None&pageIndex={0}", 0), UriKind.Relative), clearJournal);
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
				// Any EquipmentsView entry selects this item whatever its mode, while a details
				// view needs Default mode. With no journal entry, IsSelected keeps its previous
				// value because there is no else branch.
				this.IsSelected = ((currentContent.StartsWith("EquipmentsView")) || (currentContent.StartsWith("EquipmentDetailsView") && currentContent.Contains(string.Format("{0}={1}", "equipmentViewMode", "Default"))));
			}
		}
		#endregion Methods
	}
}
