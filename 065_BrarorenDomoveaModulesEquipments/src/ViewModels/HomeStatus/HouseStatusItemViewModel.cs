/*
 * Presents one house status element for display, exposing its id as a HouseStatus value and an
 * icon that is fetched lazily. The icon is requested from EquipmentResourceBuilderFactory when the
 * Icon getter runs while no image is held and the view model is not busy. OnDownloadCompleted then
 * stores the image, records whether it was a real download, and notifies the view. Instances sort
 * by the numeric value of their status through CompareTo. Cleanup drops the held image, so a later
 * read of Icon requests it again.
 */
using System;
using System.Windows.Media;
using Braroren.Domovea.Business.Caching.Models;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Open.Common.CommunicationLayer.Clients;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Evtarix.Business.HouseConfig.Models;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.HomeStatus
{
    /// <summary>
    /// View model of the status, which is actually a wrapper around the status model
    /// </summary>
    public class HouseStatusItemViewModel : BrarorenViewModelBase, IComparable
    {
        /// <summary>
        /// The wrapped model: its Id supplies the sort key and its IconId names the icon to fetch.
        /// </summary>
        private readonly HouseStatusElement m_HouseStatus;
        private ImageSource m_ResourceIcon;
        /// <summary>
        /// Starts true, so the icon counts as generated rather than downloaded until a completed
        /// fetch reports an Id.
        /// </summary>
        private bool m_IsIconGenerationFailed = true;
        private bool m_IsDefaultIconRequired;
        private readonly EquipmentResourceBuilderFactory m_EquipmentResourceBuilderFactory;
        private readonly ICachedResourceService m_CachedResourceService;

        #region Ctor

        public HouseStatusItemViewModel(ICachedResourceService cachedResourceService, EquipmentResourceBuilderFactory equipmentResourceBuilderFactory, HouseStatusElement houseStatus)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException( houseStatus, "houseStatus" );
            ThrowHelper.TryIfNullThrowArgumentNullException( cachedResourceService, "cachedResourceService" );
            ThrowHelper.TryIfNullThrowArgumentNullException(equipmentResourceBuilderFactory, "equipmentResourceBuilderFactory");

            m_CachedResourceService = cachedResourceService;
            m_EquipmentResourceBuilderFactory = equipmentResourceBuilderFactory;
            m_HouseStatus = houseStatus;
            // A null or empty IconId marks the status as needing the default icon, but the fetch
            // in Icon is still issued with that id.
            m_IsDefaultIconRequired = (string.IsNullOrEmpty(houseStatus.IconId));
        }
        #endregion


        #region Properties

        public HouseStatusElement StatusInfos
        {
            get
            {
                return m_HouseStatus;
            }
        }

        public HouseStatus HouseStatusValue
        {
            get
            {
                return (HouseStatus)m_HouseStatus.Id;
            }
        }

        public ImageSource Icon
        {
            get
            {
                // Each read while no image is held and IsBusy is false starts a new fetch. The
                // getter returns null until the callback fills the field.
                if( m_ResourceIcon == null && !IsBusy )
                {
                    m_EquipmentResourceBuilderFactory.GetResourceIconAsync(
                        m_HouseStatus.IconId,
                        OnDownloadCompleted);
                }

                return m_ResourceIcon;
            }
            set
            {
                if( Equals( m_ResourceIcon, value ) )
                {
                    return;
                }

                m_ResourceIcon = value;
                RaisePropertyChanged( ( ) => Icon );
            }
        }

        /// <summary>
        /// True if the icon is generated color icon, false if the download worked
        /// </summary>
        public bool IsIconGenerationFailed
        {
            get
            {
                return m_IsIconGenerationFailed;
            }
            set
            {
                if( m_IsIconGenerationFailed == value )
                {
                    return;
                }

                m_IsIconGenerationFailed = value;
                RaisePropertyChanged( ( ) => IsIconGenerationFailed );
            }
        }

        /// <summary>
        /// True if the house status has no icon Id referenced, False otherwise
        /// </summary>
        public bool IsDefaultIconRequired
        {
            get
            {
                return m_IsDefaultIconRequired;
            }
            set
            {
                if (m_IsDefaultIconRequired == value)
                {
                    return;
                }

                m_IsDefaultIconRequired = value;
                RaisePropertyChanged(() => IsDefaultIconRequired);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Writes the backing field directly and raises the Icon notification itself so that
        /// bindings re-read the getter. If result.Image is null, the field stays empty and that
        /// re-read requests the icon again.
        /// </summary>
        private void OnDownloadCompleted(CachedImage result)
        {
            m_ResourceIcon = result.Image;
            IsIconGenerationFailed = result.Id == null; // Because downloaded icon set it Id
            IsBusy = false;
            RaisePropertyChanged(() => Icon);
        }

        public override void Cleanup()
        {
            base.Cleanup();
            m_ResourceIcon = null;
        }

        /// <summary>
        /// Orders by the integer of HouseStatusValue: a status of value 1 compared with one of
        /// value 3 gives a negative result, so it sorts first. A null argument or any other type
        /// throws ArgumentException, because the as-cast yields null for both.
        /// </summary>
        public int CompareTo(object obj)
        {
            HouseStatusItemViewModel target = obj as HouseStatusItemViewModel;
            if (target != null)
            {
                return ((int)HouseStatusValue).CompareTo((int)target.HouseStatusValue);
            }
            else
            {
                throw new ArgumentException("object is not a HouseStatusItemViewModel");
            }
        }

        #endregion
    }
}
