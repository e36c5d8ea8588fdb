/*
 * Represents the openers global command of one group. The base class receives a
 * ShutterIndicatorViewModel and an OpenStopCloseActionViewModel for the group id. The Indicator
 * property re-exposes that indicator with its shutter type, and ShowAssociatedDevices opens the
 * equipments list for the Openers category minus lock access devices.
 */
#region Usings

using System;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Shutter;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Shutter;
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
	/// OpenerClosure GlobalCommand <seealso cref="GlobalDeviceCommandViewModel"/> implementation.
	/// </summary>
	public class GlobalShutterCommandViewModel : GlobalDeviceCommandViewModel
	{
		#region Constructors

		/// <summary>
		/// <see cref="GlobalShutterCommandViewModel"/> constructor.
		/// </summary>
		/// <param name="sizeService"><see cref="ISizeService"/> used to get cell size.</param>
		/// <param name="profileWrapperService">User profile service.</param>
		/// <param name="groupId">Group id.</param>
		public GlobalShutterCommandViewModel(ISizeService sizeService, IProfileWrapperService profileWrapperService, string groupId)
			: base(sizeService, profileWrapperService, groupId, GlobalCommandType.Shutter,
				   new ShutterIndicatorViewModel(groupId, false, true), new OpenStopCloseActionViewModel(groupId, true))
		{
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Casts the base indicator field with as, so it returns null instead of throwing if that
		/// field holds another indicator type; the constructor passes a ShutterIndicatorViewModel
		/// to the base class.
		/// </summary>
		public ShutterIndicatorViewModel Indicator
		{
			get { return m_Indicator as ShutterIndicatorViewModel; }
		}

		#endregion //Properties

		#region Methods

		protected override void ShowAssociatedDevices()
		{
			//ExceptedDeviceTypes
			var deviceTypes = string.Format("{0}", DeviceType.LockAccess);
			// Adds a fourth pair to the query, ExceptedDeviceTypes=LockAccess, so the Openers
			// category is listed without lock access devices; the other parameters match the light
			// and HVAC commands.
			var navToUri = string.Format(
				"EquipmentsView?equipmentViewMode={0}&excludeGroupedCommandAggregatedDevices={1}&groupId={2}&{3}={4}&pageIndex={5}&{6}={7}",
				EquipmentViewMode.Default, 
				true, 
				GroupId, 
				"Categories", 
				DeviceCategory.Openers, 
				0, 
				"ExceptedDeviceTypes", 
				deviceTypes);
			// Sent to MainRegion as a relative URI.
			NavigationService.SendNavigationRequest("MainRegion", new Uri(navToUri, UriKind.Relative), false);
		}

		#endregion //Methods
	}
}
