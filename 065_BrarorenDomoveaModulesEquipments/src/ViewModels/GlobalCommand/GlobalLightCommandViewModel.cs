/*
 * Represents the lighting global command of one group. The base class receives an
 * ExtendedOnOffIndicatorViewModel and an OnOffActionViewModel, both built for the group id and
 * DeviceType.Light. ShowAssociatedDevices opens the equipments list for that group, filtered by
 * the Lighting category rather than by device types.
 */
#region Usings

using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.OnOff;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.OnOff;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Modules.Equipments.Models;

using CommonServiceLocator;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Infrastructure.Names;

#endregion

namespace Braroren.Domovea.Modules.Equipments.ViewModels.GlobalCommand
{
	/// <summary>
	/// Light GlobalCommand <seealso cref="GlobalDeviceCommandViewModel"/> implementation.
	/// </summary>
	public class GlobalLightCommandViewModel : GlobalDeviceCommandViewModel
	{
		#region Constructors

		/// <summary>
		/// <see cref="GlobalLightCommandViewModel"/> constructor.
		/// </summary>
		/// <param name="sizeService"><see cref="ISizeService"/> used to get cell size.</param>
		/// <param name="profileWrapperService">User profile service.</param>
		/// <param name="groupId">Group id.</param>
		public GlobalLightCommandViewModel(ISizeService sizeService, IProfileWrapperService profileWrapperService, string groupId)
			: base(sizeService, profileWrapperService, groupId, GlobalCommandType.Light, new ExtendedOnOffIndicatorViewModel(groupId, DeviceType.Light, true),
				   new OnOffActionViewModel(groupId, DeviceType.Light))
		{
		}

		#endregion //Constructors

		#region Methods

		protected override void ShowAssociatedDevices()
		{
			// Filters by category instead of by a device type list: the query carries
			// Categories=Lighting (the enum name) together with the group id,
			// excludeGroupedCommandAggregatedDevices=True and pageIndex=0.
			var navToUri = string.Format(
				"EquipmentsView?equipmentViewMode={0}&excludeGroupedCommandAggregatedDevices={1}&groupId={2}&{3}={4}&pageIndex={5}",
				EquipmentViewMode.Default, 
				true, 
				GroupId, 
				"Categories", 
				DeviceCategory.Lighting, 
				0);
			// Navigation targets the region named MainRegion with a relative URI, in the same way
			// as the HVAC and shutter global commands.
			NavigationService.SendNavigationRequest("MainRegion", new Uri(navToUri, UriKind.Relative), false);
		}

		#endregion //Methods
	}
}
