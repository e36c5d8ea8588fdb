#region using directives

using System.Collections.Generic;
using System.Linq;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.ViewModels.Common;
using Microsoft.Practices.ObjectBuilder2;

#endregion

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Devices.Base
{
    /// <summary>
    /// This class represent the logic behind an equipment navigation view
    /// </summary>
    public class DeviceNavigationViewModel : BrarorenViewModelBase
    {
        #region Fields

        private readonly ExtendedObservableCollection<EquipmentViewModelBase> m_Items;
        private int m_SelectedIndex;
        private int m_InitialItemIndex;
        /// <summary>
        /// Zero until the view sets it, and with zero no item is active.
        /// </summary>
        private int m_ItemsCountByPage;
        private readonly ISizeService m_SizeService;

        #endregion


        public DeviceNavigationViewModel(ISizeService sizeService, List<EquipmentViewModelBase> items, EquipmentViewModelBase initialSelectedItem)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");
            ThrowHelper.TryIfNullThrowArgumentNullException(items, "items");
            ThrowHelper.TryIfNullThrowArgumentNullException(initialSelectedItem, "initialSelectedItem");
            this.m_SizeService = sizeService;
            this.m_Items = new ExtendedObservableCollection<EquipmentViewModelBase>();
            this.m_Items.AddRange(items);
            // -1 when the initial item is not in the list.
            this.m_InitialItemIndex = items.IndexOf(initialSelectedItem);
        }

        #region Properties

        /// <summary>
        /// Gets/Sets the number of items to display per page
        /// </summary>
        public int ItemsCountByPage
        {
            get { return this.m_ItemsCountByPage; }
            set
            {
                if (this.m_ItemsCountByPage == value)
                {
                    return;
                }
                this.m_ItemsCountByPage = value;
                if (this.m_InitialItemIndex >= 0 && value > 0)
                {
                    this.m_SelectedIndex = this.m_InitialItemIndex / value;
                    this.m_InitialItemIndex = -1;
                    this.RaisePropertyChanged(() => this.SelectedIndex);
                }
                this.RaisePropertyChanged(() => this.ItemsCountByPage);
                // Changing page size or page index recomputes which items are active.
                this.UpdateActiveItems();
            }
        }

        /// <summary>
        /// Gets/Sets the current page index
        /// </summary>
        public int SelectedIndex
        {
            get { return this.m_SelectedIndex; }
            set
            {
                if (this.m_SelectedIndex == value)
                {
                    return;
                }
                this.m_SelectedIndex = value;
                this.RaisePropertyChanged(() => this.SelectedIndex);
                this.UpdateActiveItems();
            }
        }

        /// <summary>
        /// Gets the <see cref="ExtendedObservableCollection{T}"/> containing all the items
        /// </summary>
        public ExtendedObservableCollection<EquipmentViewModelBase> Items
        {
            get { return this.m_Items; }
        }

        /// <summary>
        /// Gets the <see cref="ISizeService"/> to use
        /// </summary>
        public ISizeService SizeService
        {
            get { return this.m_SizeService; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// This method make a cleanup of the object
        /// </summary>
        public override void Cleanup()
        {
            if (this.m_Items != null)
            {
                this.m_Items.Clear();
            }
            base.Cleanup();
        }

        /// <summary>
        /// Activates the items of the current page
        /// </summary>
        public void UpdateActiveItems()
        {
            // Update to false all items - better to prevent from pagination error (what if there is 6 items with 4 page and 2 items by page... 
            this.Items.Where(i => i.IsActive).ForEach(i => i.IsActive = false);
            // Set active items to be displayed
            this.Items.Skip(this.SelectedIndex * this.ItemsCountByPage).Take(this.ItemsCountByPage).ForEach(i => i.IsActive = true);
        }
        #endregion

    }
}
