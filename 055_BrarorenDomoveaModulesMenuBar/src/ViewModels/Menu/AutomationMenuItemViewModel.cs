/*
 * Menu entry for automation sequences. It chooses where to go based on the loaded house
 * configuration and the current journal entry. If any programs exist, it opens the programs
 * calendar. Otherwise it opens the equipment list in sequences mode. RefreshState marks the entry
 * selected on calendar and day-timeline pages. It also does so on equipment pages whose URI holds
 * the sequences view mode.
 */
using System;
using Braroren.Domovea.Business.Navigation;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;

namespace Braroren.Domovea.Modules.MenuBar.ViewModels.Menu
{
	public class AutomationMenuItemViewModel : MenuItemViewModel
	{
		private readonly IDeviceWrapperService m_DeviceWrapperService;

		/// <summary>
		/// The base PageUrl points at the calendar view. ShowSection here may navigate elsewhere,
		/// so PageUrl does not always match the page this entry opens.
		/// </summary>
		public AutomationMenuItemViewModel(IDeviceWrapperService deviceWrapperService) : base(MainMenuItemType.Sequences, new Uri(string.Format("{0}?date={1}", "ProgramsCalendarView", string.Empty), UriKind.Relative))
		{
			ThrowHelper.TryIfNullThrowArgumentNullException(deviceWrapperService, "deviceWrapperService");
			m_DeviceWrapperService = deviceWrapperService;
		}

		public override void ShowSection(bool clearJournal)
		{
			// Without a current journal entry the current page is unknown, so nothing is
			// navigated.
			if (m_mainRegionNavigationService == null || m_mainRegionNavigationService.Journal == null || m_mainRegionNavigationService.Journal.CurrentEntry == null)
			{
				return;
			}
			string originalString = m_mainRegionNavigationService.Journal.CurrentEntry.Uri.OriginalString;
			// A null configuration, null program list or empty list all go to the equipment branch
			// below.
			if (m_DeviceWrapperService.HouseConfiguration != null && m_DeviceWrapperService.HouseConfiguration.Programs != null && m_DeviceWrapperService.HouseConfiguration.Programs.Count > 0)
			{
				// Both the calendar and the day timeline count as already inside this section, so
				// navigating from the timeline does not jump back to the calendar.
				if (!originalString.StartsWith("ProgramsCalendarView") && !originalString.StartsWith("DayTimelineView"))
				{
					base.NavigationService.SendNavigationRequest("MainRegion", new Uri(string.Format("{0}?date={1}", "ProgramsCalendarView", string.Empty), UriKind.Relative), clearJournal);
				}
				return;
			}
			// It navigates unless the current URI already holds equipmentViewMode=Sequences. A
			// details page is navigated away from even when it holds that mode, returning to the
			// list.
			if (!originalString.Contains(string.Format("{0}={1}", "equipmentViewMode", "Sequences")) || originalString.StartsWith("EquipmentDetailsView"))
			{
				// The built URI starts with
				// EquipmentsView?equipmentViewMode=Sequences&Categories=Sequence and ends with
				// pageIndex=0, so the list opens on its first page.
				Uri uri = new Uri(string.Format("{0}?{1}={2}&{3}={4}&{5}={6}&{7}={8}", new object[]
				{
					"EquipmentsView",
					"equipmentViewMode",
					"Sequences",
					"Categories",
					"Sequence",
					"sequencePeriodFilterMode",
					string.Empty,
					"pageIndex",
					0
				}), UriKind.Relative);
				// Unlike the base ShowSection, no NavigationMenuItemChangedEvent is published
				// here.
				base.NavigationService.SendNavigationRequest("MainRegion", uri, clearJournal);
			}
		}

		public override void RefreshState()
		{
			// The base call sets IsSelected from the PageUrl prefix first; the branches below then
			// override it.
			base.RefreshState();
			if (m_mainRegionNavigationService != null && m_mainRegionNavigationService.Journal != null && m_mainRegionNavigationService.Journal.CurrentEntry != null)
			{
				string originalString = m_mainRegionNavigationService.Journal.CurrentEntry.Uri.OriginalString;
				if (originalString.StartsWith("EquipmentsView") || originalString.StartsWith("EquipmentDetailsView"))
				{
					// On equipment pages, selection depends only on the view-mode parameter, so
					// the same page in another mode belongs to another entry.
					base.IsSelected = originalString.Contains(string.Format("{0}={1}", "equipmentViewMode", "Sequences"));
				}
				else
				{
					base.IsSelected = (originalString.StartsWith("ProgramsCalendarView") || originalString.StartsWith("DayTimelineView"));
				}
			}
			else
			{
				base.IsSelected = false;
			}
		}
	}
}
