/*
 * Menu entry for cameras. Its page is the camera list with the cameras view mode, category Camera
 * and page index 0. ShowSection goes back from an archive details page. In other cases it opens
 * the list unless the list is already showing. RefreshState marks the entry selected on any camera
 * list or archive page, or on any URI in the cameras view mode.
 */
using System;
using Braroren.Domovea.Business.Navigation;

namespace Braroren.Domovea.Modules.MenuBar.ViewModels.Menu
{
	public class CameraMenuItemViewModel : MenuItemViewModel
	{
		public CameraMenuItemViewModel() : base(MainMenuItemType.Camera, new Uri(string.Format("{0}?{1}={2}&{3}={4}&{5}={6}", new object[]
		{
			"CameraListView",
			"equipmentViewMode",
			"Cameras",
			"Categories",
			"Camera",
			"pageIndex",
			0
		}), UriKind.Relative))
		{
		}

		public override void ShowSection(bool clearJournal)
		{
			// With no current journal entry nothing happens, so the first navigation must come
			// from elsewhere.
			if (m_mainRegionNavigationService != null && m_mainRegionNavigationService.Journal != null && m_mainRegionNavigationService.Journal.CurrentEntry != null)
			{
				string originalString = m_mainRegionNavigationService.Journal.CurrentEntry.Uri.OriginalString;
				if (originalString.StartsWith("CameraArchiveDetailsView") || originalString.StartsWith("CameraArchiveDetailsView"))
				{
					// Going back rather than forward returns to the page that opened the archive
					// details, keeping its state in the journal.
					base.NavigationService.NavigateBackRequest("MainRegion");
					return;
				}
				// The prefix test also matches the list with other query values, so it does not
				// reload with page index 0.
				if (!originalString.StartsWith("CameraListView"))
				{
					Uri uri = new Uri(string.Format("{0}?{1}={2}&{3}={4}&{5}={6}", new object[]
					{
						"CameraListView",
						"equipmentViewMode",
						"Cameras",
						"Categories",
						"Camera",
						"pageIndex",
						0
					}), UriKind.Relative);
					base.NavigationService.SendNavigationRequest("MainRegion", uri, clearJournal);
				}
			}
		}

		public override void RefreshState()
		{
			// When there is no journal entry, IsSelected keeps its old value; unlike the base
			// method, it is not set to false.
			if (m_mainRegionNavigationService != null && m_mainRegionNavigationService.Journal != null && m_mainRegionNavigationService.Journal.CurrentEntry != null)
			{
				string originalString = m_mainRegionNavigationService.Journal.CurrentEntry.Uri.OriginalString;
				base.IsSelected = (originalString.StartsWith("CameraArchiveListView") || originalString.StartsWith("CameraArchiveDetailsView") || originalString.StartsWith("CameraListView") || originalString.Contains(string.Format("{0}={1}", "equipmentViewMode", "Cameras")));
			}
		}
	}
}
