/*
 * Holds the shared state of a house item view model: its equipment info, profile and device
 * services, and collections of indicator and action child view models. Culture, time and cleanup
 * calls pass down to every non-null child. The favorites toggle sends a one-entry request to the
 * profile service. Its callback hands the returned favorites to the abstract UpdateFavorites, so
 * IsFavorite changes only after the service answers. Icon URLs come from the first prefix mapping
 * that matches the icon id.
 */
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Microsoft.Practices.Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Common
{
	public abstract class HouseItemViewModelBase : ResourceItemViewModelBase
	{
		private readonly IDeviceWrapperService m_DeviceWrapperService;
		private readonly SimpleEquipmentObject m_EquipmentInfos;
		private readonly ObservableCollection<ActionViewModelBase> m_Actions;
		private readonly ObservableCollection<IndicatorViewModelBase> m_Indications;
		private readonly IProfileWrapperService m_ProfileWrapperService;
		private DelegateCommand m_AddOrRemoveFromFavoritesCommand;
		private bool m_IsFavorite;

		public SimpleEquipmentObject Infos
		{
			get { return m_EquipmentInfos; }
		}

		protected IDeviceWrapperService DeviceService
		{
			get { return m_DeviceWrapperService; }
		}

		protected IProfileWrapperService ProfileService
		{
			get { return m_ProfileWrapperService; }
		}

		public ObservableCollection<IndicatorViewModelBase> Indicators
		{
			get { return m_Indications; }
		}

		public ObservableCollection<ActionViewModelBase> Actions
		{
			get { return m_Actions; }
		}

		public bool IsFavorite
		{
			get { return m_IsFavorite; }
			set
			{
				if (m_IsFavorite == value)
				{
					return;
				}

				m_IsFavorite = value;
				RaisePropertyChanged(() => IsFavorite);
			}
		}

		public bool IsFavoritesEditable
		{
			get
			{
				// Favorites can be edited only when a profile is loaded, its display mode is
				// HomeScreenMenu and the item is not shown in a group container.
				return ProfileService.CurrentProfile != null
					&& ProfileService.CurrentProfile.DisplayFavoritesButtonsMode == Business.Profiles.Enums.DisplayFavoritesButtonsMode.HomeScreenMenu
					&& !(ContainerType == ContainerType.Group);
			}
		}

		public DelegateCommand AddOrRemoveFromFavoritesCommand
		{
			// Created on first access and then reused, so bindings always see the same command
			// instance.
			get { return m_AddOrRemoveFromFavoritesCommand ?? (m_AddOrRemoveFromFavoritesCommand = new DelegateCommand(AddOrRemoveFromFavorites)); }
		}

		protected HouseItemViewModelBase(IProfileWrapperService profileWrapperService,
			IDeviceWrapperService deviceWrapperService,
			ISizeService sizeService,
			ICachedResourceService cachedResourceService,
			ContainerType containerType,
			SimpleEquipmentObject itemInfos)
			: base(sizeService, cachedResourceService, containerType, itemInfos)
		{
			// Only the two services are checked here; itemInfos is stored as given.
			ThrowHelper.TryIfNullThrowArgumentNullException(profileWrapperService, "profileWrapperService");
			ThrowHelper.TryIfNullThrowArgumentNullException(deviceWrapperService, "deviceWrapperService");

			m_ProfileWrapperService = profileWrapperService;
			m_DeviceWrapperService = deviceWrapperService;

			m_EquipmentInfos = itemInfos;
			m_Indications = new ObservableCollection<IndicatorViewModelBase>();
			m_Actions = new ObservableCollection<ActionViewModelBase>();
		}

		public override void UpdateCulture(CultureInfo culture)
		{
			// Null entries in the collections are skipped rather than failing the whole update.
			foreach (var indicator in Indicators.Where(indicator => indicator != null))
			{
				indicator.UpdateCulture(culture);
			}

			foreach (var action in Actions.Where(action => action != null))
			{
				action.UpdateCulture(culture);
			}
		}

		public override void UpdateTime(DateTime newDateTime)
		{
			base.UpdateTime(newDateTime);

			foreach (var indicator in Indicators.Where(indicator => indicator != null))
			{
				indicator.UpdateTime(newDateTime);
			}

			foreach (var action in Actions.Where(action => action != null))
			{
				action.UpdateTime(newDateTime);
			}
		}

		public abstract void UpdateFavorites(Favorite newFavorites);

		protected virtual void AddOrRemoveFromFavorites()
		{
			// The request maps this item's object type to its Id written in invariant culture; Id
			// 42, for example, is sent as "42".
			Dictionary<ObjectType, List<string>> favoriteItemsIds = new Dictionary<ObjectType, List<string>>
			{
				{
					GetObjectType(), new List<string> { Infos.Id.ToString(CultureInfo.InvariantCulture) }
				}
			};

			// The current IsFavorite decides whether to remove or add; the flag itself is left
			// alone until the completion callback reports back.
			if (IsFavorite)
			{
				ProfileService.RemoveFromFavoritesAsync(favoriteItemsIds, OnAddOrRemoveFavoritesAsyncCompleted, false);
			}
			else
			{
				ProfileService.AddToFavoritesAsync(favoriteItemsIds, OnAddOrRemoveFavoritesAsyncCompleted, false);
			}
		}

		protected void OnAddOrRemoveFavoritesAsyncCompleted(GenericAsyncServiceResult<Favorite> result)
		{
			// A null or faulted result leaves IsFavorite and the favorites map unchanged.
			if (result != null && !result.IsFaulted)
			{
				UpdateFavorites(result.Result);
			}
		}

		protected ObjectType GetObjectType()
		{
			// Group, Camera and Sequence have their own object types; every other container type
			// is treated as a device action.
			switch (ContainerType)
			{
				case ContainerType.Group:
					return ObjectType.Group;
				case ContainerType.Camera:
					return ObjectType.ActionCamera;
				case ContainerType.Sequence:
					return ObjectType.ActionScenario;
				default:
					return ObjectType.ActionDevice;
			}
		}

		protected override void BuildIcon()
		{
			// Passes the URL last stored by ComputeIconUrl, which is null when no prefix matched.
			ComputeIconAsync(ComputedIconUrl, m_EquipmentInfos.IconId);
		}

		protected override void ComputeIconUrl()
		{
			string prefix = string.Empty;
			// The first key whose IsMatch accepts the icon id wins, so the enumeration order of
			// PrefixMappings decides between overlapping patterns.
			foreach (var pair in PrefixMappings.Keys)
			{
				if (pair.IsMatch(m_EquipmentInfos.IconId))
				{
					prefix = PrefixMappings[pair];
					break;
				}
			}

			Uri computedIconUrl = null;
			// Without a matching prefix no URL is built. With prefix "p/" and icon id "x", for
			// example, the result is the relative URI "p/x.png".
			if (!string.IsNullOrEmpty(prefix))
			{
				computedIconUrl = new Uri(string.Format(CultureInfo.InvariantCulture, "{0}{1}.png", prefix, m_EquipmentInfos.IconId), UriKind.Relative);
			}

			ComputedIconUrl = computedIconUrl;
		}

		public override void Cleanup()
		{
			if (m_Actions != null)
			{
				// Cleanup runs over a snapshot copy, so changes to the collection during a child's
				// cleanup cannot break the loop; the collection is cleared afterwards.
				m_Actions.ToList().ForEach(a =>
				{
					if (a != null)
					{
						a.Cleanup();
					}
				});

				m_Actions.Clear();
			}

			if (m_Indications != null)
			{
				m_Indications.ToList().ForEach(i =>
				{
					if (i != null)
					{
						i.Cleanup();
					}
				});

				m_Indications.Clear();
			}

			// Children are cleaned up before the base releases its own state.
			base.Cleanup();
		}

		/// <summary>
		/// Does nothing by default; subclasses that react to device properties override it.
		/// </summary>
		public virtual void ApplyProperties(DeviceProperties properties)
		{
		}
	}
}
