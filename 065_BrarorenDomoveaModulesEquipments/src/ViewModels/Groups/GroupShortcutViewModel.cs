#region Usings

using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
using Braroren.Domovea.Helpers.Exceptions;

using CommonServiceLocator;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.Regions;
using Braroren.Domovea.Infrastructure.Names;

#endregion

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Groups
{
	/// <summary>
	/// <see cref="GroupShortcut"/> View Model.
	/// </summary>
	public class GroupShortcutViewModel : ResourceItemViewModelBase
	{
		/// <summary>
		/// <see cref="GroupShortcut"/> instance.
		/// </summary>
		private readonly GroupShortcut m_GroupShortcut;

		/// <summary>
		/// Associate <see cref="GroupItem"/> instance.
		/// </summary>
		private readonly GroupItem m_AssociatedGroup;

		/// <summary>
		/// <see cref="GroupShortcutViewModel"/> constructor.
		/// </summary>
		/// <param name="sizeService">Size service.</param>
		/// <param name="cachedResourceService"><see cref="ICachedResourceService"/> instance.</param>
		/// <param name="groupShortcut"><see cref="GroupShortcut"/> instance.</param>
		/// <param name="associatedGroup">Associate <see cref="GroupItem"/> instance.</param>
		public GroupShortcutViewModel(ISizeService sizeService, ICachedResourceService cachedResourceService,
		                              GroupShortcut groupShortcut, GroupItem associatedGroup)
			: base(sizeService, cachedResourceService, ContainerType.GroupShortcut, associatedGroup)
		{
			// Throws before any field is set, so a shortcut without data never gets a view model;
			// associatedGroup is not checked here and later code dereferences it.
			ThrowHelper.TryIfNullThrowArgumentNullException(groupShortcut, "groupShortcut");

			// Id is formatted with the invariant culture so it is stable across user locales.
			Id = groupShortcut.Id.ToString(CultureInfo.InvariantCulture);
			m_GroupShortcut = groupShortcut;
			m_AssociatedGroup = associatedGroup;
		}

		#region Properties

		/// <summary>
		/// Gets associate <see cref="GroupItem"/> instance.
		/// </summary>
		public GroupItem Infos
		{
			get { return m_AssociatedGroup; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Show associate group details.
		/// </summary>
		protected override void ShowDetails()
		{
			//Details
			var navToUri = string.Format(CultureInfo.InvariantCulture, "EquipmentsView?equipmentViewMode={0}&groupId={1}&pageIndex={2}",
			                             EquipmentViewMode.Default, m_GroupShortcut.GroupId, 0);
			NavigationService.SendNavigationRequest("MainRegion", new Uri(navToUri, UriKind.Relative), false);
		}

		/// <summary>
		/// Build icon based on associate group icon id.
		/// </summary>
		protected override void BuildIcon()
		{
			//Try to apply user icon
			ComputeIconAsync(ComputedIconUrl, m_AssociatedGroup.IconId);
		}

		/// <summary>
		/// Compute <see cref="GroupShortcut"/> associate icon url.
		/// </summary>
		protected override void ComputeIconUrl()
		{
			var prefix = string.Empty;
			// Only the first regex that matches the icon id is used; if several keys match, the
			// result depends on the dictionary's enumeration order.
			foreach (Regex regResource in PrefixMappings.Keys.Where(resourceRegex => resourceRegex.IsMatch(m_AssociatedGroup.IconId)))
			{
				prefix = PrefixMappings[regResource];
				break;
			}
			// Stays null when no prefix matches, so an unknown icon id yields no icon url rather
			// than a broken path.
			Uri icon = null;
			if (!string.IsNullOrEmpty(prefix))
			{
				// Example: prefix "Icons/" and icon id "room1" give the relative uri
				// "Icons/room1.png".
				icon =
					new Uri(
						string.Format(CultureInfo.InvariantCulture, "{0}{1}.png", prefix, m_AssociatedGroup.IconId),
						UriKind.Relative);
			}
			ComputedIconUrl = icon;
		}
		
		#endregion //Methods
	}
}
