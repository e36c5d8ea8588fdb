/*
 * Drives the Security entry of the main menu. It opens the equipment details view, not a list, in
 * Security mode and Security category with an empty equipmentId. Whether the item is selected
 * follows the URI of the main region journal's current entry.
 */
namespace Braroren.Domovea.Modules.MenuBar.ViewModels.Menu
{
	using System;
	using Braroren.Domovea.Business.Navigation;
	using Braroren.Domovea.Infrastructure.Events.History;
	using Braroren.Domovea.Business.HouseConfig.Enums;
	
	/// <summary>
	/// Represents the Security Menu item
	/// </summary>
	public class SecurityMenuItemViewModel : MenuItemViewModel
	{
		#region Constructor
		/// <summary>
		/// Initializes a new instance of the SecurityMenuItemViewModel class.
		/// </summary>
		public SecurityMenuItemViewModel()
			: base(MainMenuItemType.Security, new Uri(String.Format("EquipmentDetailsView?equipmentViewMode=Security&Categories=Security&equipmentId={0}", String.Empty), UriKind.Relative))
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
				// Only the mode text is checked, so a Security-mode entry of any view suppresses
				// the request; no request is made either when the journal has no current entry.
				if (!currentContent.Contains(string.Format("{0}={1}", "equipmentViewMode", "Security")))
				{
					this.NavigationService.SendNavigationRequest("MainRegion", new Uri(String.Format("EquipmentDetailsView?equipmentViewMode=Security&Categories=Security&equipmentId={0}", String.Empty), UriKind.Relative), clearJournal);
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
				// Selection needs both an equipment list or details prefix and Security mode:
				// EquipmentDetailsView?equipmentViewMode=Security&... gives true, while the energy
				// dashboard gives false.
				if (currentContent.StartsWith("EquipmentsView") || currentContent.StartsWith("EquipmentDetailsView"))
					this.IsSelected = currentContent.Contains(string.Format("{0}={1}", "equipmentViewMode", "Security"));
				else
					this.IsSelected = false;
			}
			else
				this.IsSelected = false;
		}
		#endregion Methods
	}
}
