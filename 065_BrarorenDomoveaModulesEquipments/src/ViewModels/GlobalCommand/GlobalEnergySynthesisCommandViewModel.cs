/*
 * Defines the energy-synthesis global command. The constructor hands the base a dashboard energy
 * indicator keyed by the group id. The show-devices override navigates the main region to the
 * equipment list, filtered to that group and to the energy-synthesis category.
 */
namespace Braroren.Domovea.Modules.Equipments.ViewModels.GlobalCommand
{
	using Braroren.Domovea.Business.HouseConfig.Enums;
	using Braroren.Domovea.Infrastructure.Interfaces;
	using Braroren.Evtarix.Infrastructure.Interfaces;
	using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
	using Braroren.Domovea.Modules.Equipments.Models;
	using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Consumption;

	#region

	using System;

	#endregion

	/// <summary>
	/// The EnergySynthesisCommandViewModel
	/// </summary>
	public class GlobalEnergySynthesisCommandViewModel : GlobalDeviceCommandViewModel
	{
		/// <summary>
		/// The group id is also passed as the indicator's urn, so one id identifies both the
		/// command group and its energy indicator.
		/// </summary>
		public GlobalEnergySynthesisCommandViewModel(ISizeService sizeService, IProfileWrapperService profileWrapperService, string groupId)
			: base(sizeService, profileWrapperService, groupId, GlobalCommandType.EnergySynthesis, new DashboardEnergyIndicatorViewModel(groupId), null)
		{
		}

		/// <summary>
		/// The show associated device action
		/// </summary>
		protected override void ShowAssociatedDevices()
		{
			// string.Format writes the boolean as "True" and the enum by its name. For a group
			// "g1" this gives
			// EquipmentsView?equipmentViewMode=Default&excludeGroupedCommandAggregatedDevices=True&groupId=g1&Categories=EnergySynthesis&pageIndex=0.
			string url = string.Format("EquipmentsView?equipmentViewMode={0}&excludeGroupedCommandAggregatedDevices={1}&groupId={2}&{3}={4}&pageIndex={5}",
									   "Default",
									   true,
									   GroupId,
									   "Categories",
									   DeviceCategory.EnergySynthesis,
									   0);
			// Once this navigation completes, the MainRegion journal entry starts with
			// EquipmentsView. That is the condition DashboardEnergyIndicatorViewModel.ShowPopup
			// checks before opening its popup.
			this.NavigationService.SendNavigationRequest("MainRegion", new Uri(url, UriKind.Relative), false);
		}
	}
}
