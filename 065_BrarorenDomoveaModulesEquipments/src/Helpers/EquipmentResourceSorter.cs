/*
 * Reorders equipment view models according to the custom sort stored in the profile that the
 * injected profile service reports as current. Each entry point first tests the profile's
 * OrderMode for the CustomSort flag and fetches the index for its kind of item, leaving the input
 * unchanged when the flag is off or the index is missing. GetDefaultModeSortedItems builds a
 * group's contents in a name-based default order and hands them to ApplyGroupCustomSort, which
 * returns a new list. The camera, favorite and sequence methods instead rearrange the caller's
 * list in place by swapping elements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Evtarix.Business.HouseConfig.Sorting;
using Braroren.Domovea.Helpers.Collections;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Modules.Equipments.ViewModels.Cameras;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Sequences;

using Braroren.Domovea.Modules.Equipments.ViewModels.Groups;

using Braroren.Domovea.Business.HouseConfig.Enums;
using Braroren.Domovea.Business.Profiles.Enums;
namespace Braroren.Domovea.Modules.Equipments.Helpers
{
    public class EquipmentResourceSorter
    {

        #region Components
        /// <summary>
        /// Read on every call rather than cached, so each sort follows whichever profile is current
        /// at that moment.
        /// </summary>
        private readonly IProfileWrapperService m_ProfileWrapperService;
        #endregion


        #region Constructors
        /// <summary>
        /// Constructs an equipment helper.
        /// </summary>
        /// <param name="profileWrapperService">The wrapped profile service.</param>
        public EquipmentResourceSorter(IProfileWrapperService profileWrapperService)
        {
            // Parameters validation
            ThrowHelper.TryIfNullThrowArgumentNullException(profileWrapperService, "profileWrapperService");

            this.m_ProfileWrapperService = profileWrapperService;
        }
        #endregion

        private List<ResourceItemViewModelBase> ApplyGroupCustomSort(string groupId, List<ResourceItemViewModelBase> itemsToSort)
        {
            // A bitwise test, because OrderMode is a flag set and CustomSort can be combined with
            // other flags such as DevicesCategorySort.
            if ((m_ProfileWrapperService.CurrentProfile.OrderMode & OrderMode.CustomSort) != OrderMode.CustomSort)
            {
                return itemsToSort;
            }

            SortIndexes customSort = m_ProfileWrapperService.CurrentProfile.CustomSort;
            MultiIndex mIndex = customSort.GetGroupsIndex(groupId);
            if (mIndex == null || mIndex.Count <= 0)
            {
                return itemsToSort;
            }

            // LINQ OrderBy is stable, so items with the same index value keep the name-based order
            // they arrived in. The key depends on both the item's type and its Id.
            return itemsToSort.OrderBy(x => { return mIndex.GetItemIndex(this.GetItemType(x), x.Id); }).ToList();
        }
        /// <summary>
        /// Items whose ContainerType is not listed below keep the Device type set here.
        /// </summary>
        private SortIndexes.ItemType GetItemType(ResourceItemViewModelBase currentItem)
        {
            SortIndexes.ItemType currentType = SortIndexes.ItemType.Device;

            switch (currentItem.ContainerType)
            {
                case ContainerType.Camera:
                    currentType = SortIndexes.ItemType.Camera;
                    break;
                case ContainerType.Device:
                    currentType = SortIndexes.ItemType.Device;
                    break;
                case ContainerType.Sequence:
                    currentType = SortIndexes.ItemType.Sequence;
                    break;
                case ContainerType.Group:
                    currentType = SortIndexes.ItemType.Group;
                    break;
                case ContainerType.GroupShortcut:
                    currentType = SortIndexes.ItemType.GroupShortcut;
                    break;

            }

            return currentType;
        }

        public void ApplyCameraCustomSort(List<CameraViewModel> camerasToSort)
        {
            if ((m_ProfileWrapperService.CurrentProfile.OrderMode & OrderMode.CustomSort) != OrderMode.CustomSort)
            {
                return;
            }

            SortIndexes customSort = m_ProfileWrapperService.CurrentProfile.CustomSort;
            ItemsIndex cIndex = customSort.GetCameraIndex();
            if (cIndex == null || cIndex.Count <= 0)
            {
                return;
            }

            int camerasCount = camerasToSort.Count;
            // The loop runs over this snapshot because the swaps below reorder camerasToSort
            // itself; each camera is visited once, and its current position is looked up again on
            // every pass.
            var tempList = camerasToSort.ToList();

            // Keeps only the index keys that belong to cameras in the list, in the order the index
            // enumerates them. A camera's position in this filtered list is its target slot.
            List<string> orderedIndexesList = new List<string>(cIndex.Items.Keys.Where(v => tempList.Any(s => s.Id == v)));

            int newIndex;
            int oldIndex;
            foreach (CameraViewModel camera in tempList)
            {
                oldIndex = camerasToSort.IndexOf(camera);
                newIndex = orderedIndexesList.IndexOf(camera.Id);
                // A result of -1 means the camera has no entry in the index; it stays wherever
                // other swaps move it. Example: list [A,B,C], index keys [C,A]. A moves from 0 to
                // 1, giving [B,A,C]; B is skipped; C moves from 2 to 0, giving [C,A,B].
                if (newIndex != Int32.MaxValue && newIndex < camerasCount && newIndex != oldIndex && newIndex != -1)
                {
                    camerasToSort.Swap(oldIndex, newIndex);
                }
            }
        }

        public void ApplyFavoriteCustomSort(List<EquipmentViewModelBase> itemsToSort)
        {
            if ((m_ProfileWrapperService.CurrentProfile.OrderMode & OrderMode.CustomSort) != OrderMode.CustomSort)
            {
                return;
            }

            SortIndexes customSort = m_ProfileWrapperService.CurrentProfile.CustomSort;
            MultiIndex fIndex = customSort.GetFavoritesIndex();
            if (fIndex == null || fIndex.Count <= 0)
            {
                return;
            }

            var tempList = itemsToSort.ToList();

            int itemsCount = itemsToSort.Count;
            int oIndex;
            SortIndexes.ItemType currentItemType;
            int newIndex;

            foreach (var item in tempList)
            {
                oIndex = itemsToSort.IndexOf(item);
                // Only cameras, devices and sequences are mapped; any other container type is
                // looked up as Device.
                currentItemType = SortIndexes.ItemType.Device;
                switch (item.ContainerType)
                {
                    case ContainerType.Camera:
                        currentItemType = SortIndexes.ItemType.Camera;
                        break;

                    case ContainerType.Device:
                        currentItemType = SortIndexes.ItemType.Device;
                        break;

                    case ContainerType.Sequence:
                        currentItemType = SortIndexes.ItemType.Sequence;
                        break;
                }

                // Unlike the camera and sequence methods, the stored index value is used directly
                // as the target position, with no filtering. The swap happens only when that
                // position lies inside the list and differs from the current one.
                newIndex = fIndex.GetItemIndex(currentItemType, item.Id);
                if (newIndex != Int32.MaxValue && newIndex < itemsCount && newIndex != oIndex)
                {
                    itemsToSort.Swap(oIndex, newIndex);
                }
            }
        }
        public void ApplySequenceCustomSort(List<SequenceViewModel> sequences)
        {
            if ((m_ProfileWrapperService.CurrentProfile.OrderMode & OrderMode.CustomSort) != OrderMode.CustomSort)
            {
                return;
            }

            SortIndexes customSort = m_ProfileWrapperService.CurrentProfile.CustomSort;
            ItemsIndex sqIndex = customSort.GetSequencesIndex();

            // Only null is rejected here. An empty index yields no matching ids, so the loop finds
            // nothing to move.
            if (sqIndex == null)
            {
                return;
            }
            int seqCount = sequences.Count;
            var tempList = sequences.ToList();

            List<string> orderedIndexesList = new List<string>();
            // Same filtering as for cameras: a sequence's target slot is its rank among the index
            // keys that are present in the list.
            orderedIndexesList.AddRange(sqIndex.Items.Keys.Where(v => tempList.Any(s => s.Id == v)));

            int newIndex;
            int oldIndex;

            foreach (SequenceViewModel sequence in tempList)
            {
                oldIndex = sequences.IndexOf(sequence);
                newIndex = orderedIndexesList.IndexOf(sequence.Id);

                if (newIndex != Int32.MaxValue && newIndex < seqCount && newIndex != oldIndex && newIndex != -1)
                {
                    sequences.Swap(oldIndex, newIndex);
                }
            }
        }

        /// <summary>
        /// Subgroups come first, sorted by name, then shortcuts sorted by name, then devices.
        /// Devices are sorted by category and then name when DevicesCategorySort is set, otherwise
        /// by name only. A custom sort, when enabled, then overrides this order.
        /// </summary>
        public List<ResourceItemViewModelBase> GetDefaultModeSortedItems(GroupViewModel groupToSort)
        {
            List<ResourceItemViewModelBase> currentItems = new List<ResourceItemViewModelBase>();
            currentItems.AddRange(groupToSort.Groups.OrderBy(g => g.Infos.Name));
            currentItems.AddRange(groupToSort.Shortcuts.OrderBy(s => s.Infos.Name));
            currentItems.AddRange(((this.m_ProfileWrapperService.CurrentProfile.OrderMode & OrderMode.DevicesCategorySort) == OrderMode.DevicesCategorySort) ? groupToSort.GroupDevices.OrderBy(d => d.Category).ThenBy(d => d.Name) : groupToSort.GroupDevices.OrderBy(d => d.Name));

            currentItems = ApplyGroupCustomSort(groupToSort.Id, currentItems);
            return currentItems;
        }
    }
}
