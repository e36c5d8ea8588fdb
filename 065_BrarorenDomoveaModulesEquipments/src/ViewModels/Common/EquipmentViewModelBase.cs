/*
 * Supplies the common behaviour of equipment view models, which carry a device category and track
 * their favourite state. Subclasses supply the category, which Initialize reads after the base
 * initialization has run. When a favorites snapshot arrives, UpdateFavorites sets IsFavorite from
 * it and keeps the shared favorites map on EquipmentsViewModel in step, keyed by the item Id.
 */
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Modules.Equipments.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Common
{
	public abstract class EquipmentViewModelBase : HouseItemViewModelBase
	{
		private DeviceCategory m_DeviceCategory;

		/// <summary>
		/// Read once in Initialize, so subclasses must be able to answer at that point.
		/// </summary>
		protected abstract DeviceCategory GetDeviceCategory();

		public DeviceCategory Category
		{
			get { return m_DeviceCategory; }
			set
			{
				if (m_DeviceCategory == value)
				{
					return;
				}

				m_DeviceCategory = value;
				RaisePropertyChanged(() => Category);
			}
		}

		protected EquipmentViewModelBase(IProfileWrapperService profileWrapperService,
			IDeviceWrapperService deviceWrapperService,
			ISizeService sizeService,
			ICachedResourceService cachedResourceService,
			SimpleEquipmentObject deviceInfos,
			ContainerType containerType)
			: base(profileWrapperService, deviceWrapperService, sizeService, cachedResourceService, containerType, deviceInfos)
		{ }

		public override void Initialize()
		{
			base.Initialize();

			// The item is marked initialized before Category is set, so Category's change
			// notification fires on an already initialized item.
			IsInitialized = true;
			Category = GetDeviceCategory();
		}

		public override void UpdateFavorites(Open.Common.CommunicationLayer.ContractsV2.Favorite newFavorites)
		{
			if (newFavorites != null)
			{
				// The key is checked before indexing so that a snapshot without this object type
				// gives false instead of throwing; a Camera container, for example, looks under
				// ObjectType.ActionCamera.
				IsFavorite = newFavorites.FavoriteItems.ContainsKey((int)GetObjectType()) && newFavorites.FavoriteItems[(int)GetObjectType()].Contains(Id);
				// The add and remove checks keep the shared map free of duplicate keys and stale
				// entries; a null snapshot changes nothing.
				if (IsFavorite && !EquipmentsViewModel.FavoritesItemsMap.ContainsKey(Id))
				{
					EquipmentsViewModel.FavoritesItemsMap.Add(Id, this);
				}
				else if (!IsFavorite && EquipmentsViewModel.FavoritesItemsMap.ContainsKey(Id))
				{
					EquipmentsViewModel.FavoritesItemsMap.Remove(Id);
				}
			}
		}

		public override string ToString()
		{
			// Uses Infos.Id rather than the Id property.
			return string.Format("{0} - {1} - {2}", Category, Name, Infos.Id);
		}
	}
}
