/*
 * Represents the HVAC global command of one group. The constructor hands the base class no
 * indicator and a HeatAndCoolThermostatActionViewModel built for the same group id.
 * ShowAssociatedDevices opens the equipments list for that group, filtered to the HVAC device
 * types.
 */
#region Usings

using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Hvac;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Modules.Equipments.Models;

using CommonServiceLocator;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Domovea.Infrastructure.Names;

#endregion

namespace Braroren.Domovea.Modules.Equipments.ViewModels.GlobalCommand
{
	/// <summary>
	/// HVAC GlobalCommand <seealso cref="GlobalDeviceCommandViewModel"/> implementation.
	/// </summary>
	public class GlobalHvacCommandViewModel : GlobalDeviceCommandViewModel
	{
		#region Constructors

		/// <summary>
		/// <see cref="GlobalHvacCommandViewModel"/> constructor.
		/// </summary>
		/// <param name="sizeService"><see cref="ISizeService"/> used to get cell size.</param>
		/// <param name="profileWrapperService">User profile service.</param>
		/// <param name="groupId">Group id.</param>
		public GlobalHvacCommandViewModel(ISizeService sizeService, IProfileWrapperService profileWrapperService, string groupId)
			: base(sizeService, profileWrapperService, groupId, GlobalCommandType.Hvac, null,
				   new HeatAndCoolThermostatActionViewModel(groupId, true))
		{
		}

		#endregion //Constructors

		#region Methods

		protected override void ShowAssociatedDevices()
		{
			// Enum values format as their names, so this yields the pipe-separated list
			// Hvac|FCUWater|HvacWater|FCUElectric|HvacElectric, used as the DeviceTypes filter.
			var deviceTypes = string.Format("{0}|{1}|{2}|{3}|{4}", DeviceType.Hvac, DeviceType.FCUWater, DeviceType.HvacWater,
											DeviceType.FCUElectric, DeviceType.HvacElectric);
			// The filter key is passed as a format argument, so the query ends with
			// DeviceTypes=<list>&pageIndex=0, and excludeGroupedCommandAggregatedDevices formats
			// as True.
			var navToUri = string.Format(
				"EquipmentsView?equipmentViewMode={0}&excludeGroupedCommandAggregatedDevices={1}&groupId={2}&{3}={4}&pageIndex={5}",
				EquipmentViewMode.Default, 
				true, 
				GroupId, 
				"DeviceTypes", 
				deviceTypes, 
				0);
			// The relative URI is sent as a navigation request for the region named MainRegion.
			NavigationService.SendNavigationRequest("MainRegion", new Uri(navToUri, UriKind.Relative), false);
		}

		#endregion //Methods
	}
}
