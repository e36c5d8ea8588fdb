/*
 * Shows the house statuses listed in the device service's house configuration as a sorted list of
 * item view models. It tracks which one the automation service reports as current and sends the
 * user's choice back to that service. Loading fills the list from the configuration, then asks the
 * server for the current status asynchronously. That answer, or a later HouseStatusChangedEvent,
 * is matched to an item; if the server's status is not in the list, a placeholder item is added
 * for it. Picking a status through CurrentHouseStatus remembers the previous one, so
 * OnSetHouseStatusAsync can roll back on failure or drop the placeholder on success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Resources;
using Braroren.Domovea.Business.DialogService;
using Braroren.Domovea.Business.HouseConfig.Models;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Automation;
using Braroren.Domovea.Infrastructure.Events.Connexion;
using Braroren.Domovea.Infrastructure.Events.Device;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Events.Session;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Helpers;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Microsoft.Practices.ObjectBuilder2;
using Braroren.Evtarix.Business.HouseConfig.Models;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.HomeStatus
{
    public class HouseStatusViewModel : BrarorenViewModelBase
    {
        /// <summary>
        /// Built by LoadHouseStatus, set to null by Cleanup when it held items, and rebuilt by the
        /// Items getter on the next access.
        /// </summary>
        private SortedObservableCollection<HouseStatusItemViewModel> m_HouseStatusItems;
        private HouseStatusItemViewModel m_CurrentStatus;
        /// <summary>
        /// Dialog id returned by ShowDialog; it is non-null only while the selection popup opened
        /// by ShowHouseStatusSelection is still open.
        /// </summary>
        private Guid? m_HouseStatusSelectionPopUpKey;

        /// <summary>
        /// Placeholder created by FindHouseStatus when the server reports a status that has no
        /// configured item; it is removed after a successful change away from it.
        /// </summary>
        private HouseStatusItemViewModel m_OriginalSelectedInvisibleHouseStatus;
        /// <summary>
        /// Status that was current before the last user selection, used to roll back on failure;
        /// cleared after every set response.
        /// </summary>
        private HouseStatusItemViewModel m_PreviousHouseStatus;
        /// <summary>
        /// Computed from the configured items only, before any placeholder is added, so a
        /// placeholder on its own never makes HasStatusAvailable true.
        /// </summary>
        private bool m_HasVisibleHouseStatus;

        private DelegateCommand m_ShowHouseStatusSelectionCommand;

        #region Services

        private readonly IDeviceWrapperService m_DeviceService;
        private readonly ISizeService m_SizeService;
        private readonly ICachedResourceService m_CachedResourceService;
        private readonly EquipmentResourceBuilderFactory m_EquipmentResourceBuilderFactory;
        private readonly IAutomationWrapperService m_AutomationService;
        private readonly IApplicationContextService m_ApplicationContextService;

        #endregion

        #region Constructor

        public HouseStatusViewModel(IAutomationWrapperService automationService, IApplicationContextService applicationContextService,
                                    IDeviceWrapperService deviceService, ISizeService sizeService, ICachedResourceService cachedResourceService,
            EquipmentResourceBuilderFactory equipmentResourceBuilderFactory)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(applicationContextService, "applicationContextService");
            ThrowHelper.TryIfNullThrowArgumentNullException(automationService, "automationService");
            ThrowHelper.TryIfNullThrowArgumentNullException(deviceService, "deviceService");
            ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");
            ThrowHelper.TryIfNullThrowArgumentNullException(cachedResourceService, "cachedResourceService");
            ThrowHelper.TryIfNullThrowArgumentNullException(equipmentResourceBuilderFactory, "equipmentResourceBuilderFactory");

            m_DeviceService = deviceService;
            m_SizeService = sizeService;
            m_CachedResourceService = cachedResourceService;
            m_EquipmentResourceBuilderFactory = equipmentResourceBuilderFactory;
            m_AutomationService = automationService;
            m_ApplicationContextService = applicationContextService;

            // Loading runs before the subscriptions, so the device service's house configuration
            // must already be available when this object is built.
            LoadHouseStatus();

            // UIThread delivery keeps every handler's changes to the observable collection and
            // bound properties on the UI thread.
            EventAggregator.GetEvent<HouseStatusChangedEvent>().Subscribe(OnHouseStatusChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(OnUserConnexionStateChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<CleanResourcesRequestEvent>().Subscribe(OnCleanResourcesRequestEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<HouseConfigurationChangedEvent>().Subscribe(OnHouseConfigurationChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
        }

        #endregion

        #region Public Properties

        public SortedObservableCollection<HouseStatusItemViewModel> Items
        {
            get
            {
                // Rebuilds the list after Cleanup has nulled it, for example after a disconnect;
                // this also starts a new server query and sets IsBusy.
                if (m_HouseStatusItems == null)
                {
                    LoadHouseStatus();
                }

                return m_HouseStatusItems;
            }
        }

        public bool HasStatusAvailable
        {
            // Example: the configuration has no statuses and the server reports one, so a
            // placeholder makes Items.Count 1, but this still returns false.
            get { return m_HasVisibleHouseStatus && Items != null && Items.Count > 0; }
        }

        public HouseStatusItemViewModel CurrentHouseStatus
        {
            get { return m_CurrentStatus; }
            set
            {
                if (m_CurrentStatus == value) { return; }

                // Kept so OnSetHouseStatusAsync can restore it if the server rejects the change.
                m_PreviousHouseStatus = m_CurrentStatus;
                m_CurrentStatus = value;
                RaisePropertyChanged(() => CurrentHouseStatus);

                // Setting null only clears the selection locally; nothing is sent to the server
                // and the popup stays open.
                if (value != null)
                {
                    ChangeHouseStatus(m_CurrentStatus.HouseStatusValue);

                    // Closing here means that choosing a status from the popup both applies it and
                    // dismisses the popup.
                    if (m_HouseStatusSelectionPopUpKey != null)
                    {
                        this.DialogBoxService.CloseDialogById((Guid)m_HouseStatusSelectionPopUpKey, false);
                        m_HouseStatusSelectionPopUpKey = null;
                    }
                }
            }
        }

        public ISizeService SizeService
        {
            get { return m_SizeService; }
        }

        #endregion

        #region Public Commands

        public DelegateCommand ShowHouseStatusSelectionCommand
        {
            get { return m_ShowHouseStatusSelectionCommand ?? (m_ShowHouseStatusSelectionCommand = new DelegateCommand(ShowHouseStatusSelection, CanShowHouseStatusSelectionCommand)); }
        }

        #endregion

        #region Cleanup

        /// <summary>
        /// With false, as on disconnect, only items and current state are released; with true, as
        /// on final cleaning, the event handlers are also unsubscribed.
        /// </summary>
        private void Cleanup(bool fullCleanup)
        {
            Cleanup();

            if (!fullCleanup) { return; }

            EventAggregator.GetEvent<CultureInfoChangedEvent>().Unsubscribe(OnCultureInfoChangedEvent);
            EventAggregator.GetEvent<HouseStatusChangedEvent>().Unsubscribe(OnHouseStatusChangedEvent);
            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Unsubscribe(OnUserConnexionStateChangedEvent);
            EventAggregator.GetEvent<CleanResourcesRequestEvent>().Unsubscribe(OnCleanResourcesRequestEvent);
        }

        public override void Cleanup()
        {
            base.Cleanup();

            // An empty collection is not nulled and is reused by the next load.
            if (m_HouseStatusItems != null && m_HouseStatusItems.Count > 0)
            {
                m_HouseStatusItems.ForEach(hs => hs.Cleanup());
                m_HouseStatusItems.Clear();
                m_HouseStatusItems = null;
            }

            // Cleared without raising PropertyChanged, so bound views keep their last value until
            // the next notification.
            m_CurrentStatus = null;
            m_PreviousHouseStatus = null;
        }

        #endregion

        #region Private Methods

        private void LoadHouseStatus()
        {
            if (m_HouseStatusItems == null)
            {
                m_HouseStatusItems = new SortedObservableCollection<HouseStatusItemViewModel>();
            }
            else
            {
                // Clearing the existing instance, instead of replacing it, keeps views bound to
                // the same collection.
                m_HouseStatusItems.Clear();
            }

            m_DeviceService.HouseConfiguration.HouseStatuses.ForEach(hs => m_HouseStatusItems.Add(new HouseStatusItemViewModel(m_CachedResourceService, m_EquipmentResourceBuilderFactory, hs)));
            // Counted here, before FindHouseStatus can add a placeholder.
            m_HasVisibleHouseStatus = m_HouseStatusItems.Count > 0;

            RaisePropertyChanged(() => HasStatusAvailable);

            // Stays true until OnGetHouseStatusAsync resets it, whether or not the query fails.
            IsBusy = true;
            m_AutomationService.GetHouseStatusAsync(OnGetHouseStatusAsync, true);

            // Runs right after the query starts, on the configured items; a placeholder has an
            // empty name, so it is never relabelled.
            UpdateHouseStatusCulture();
        }

        private void ChangeHouseStatus(HouseStatus houseStatus)
        {
            // The server's answer is handled by OnSetHouseStatusAsync, which confirms or rolls
            // back the selection.
            m_AutomationService.SetHouseStatusAsync(houseStatus, OnSetHouseStatusAsync, true);
        }

        private HouseStatusItemViewModel FindHouseStatus(HouseStatus houseStatus)
        {
            // Matches an item whose numeric Id equals the enum's integer value.
            var result = Items.FirstOrDefault(h => h.StatusInfos.Id == (int)houseStatus);

            if (result == null)
            {
                //the status informed by the server is not visible, hide status or not visible house status

                m_OriginalSelectedInvisibleHouseStatus = new HouseStatusItemViewModel(m_CachedResourceService, m_EquipmentResourceBuilderFactory, new HouseStatusElement { Description = string.Empty, Id = (int)houseStatus, Name = string.Empty });
                // Added through Items, so a nulled list is reloaded first; the placeholder then
                // sorts in with the configured items.
                Items.Add(m_OriginalSelectedInvisibleHouseStatus);
                result = m_OriginalSelectedInvisibleHouseStatus;
            }

            return result;
        }

        private bool CanShowHouseStatusSelectionCommand()
        {
            return true;
        }

        private void ShowHouseStatusSelection()
        {
            // Passes this view model to the dialog and keeps its id, so the CurrentHouseStatus
            // setter can close it after a pick.
            m_HouseStatusSelectionPopUpKey = this.DialogBoxService.ShowDialog("ChooseHouseStatusPopUpView", DialogType.Neutral, SequencesResources.HouseStatus, this, null);
        }

        private void UpdateHouseStatusCulture()
        {
            if (m_HouseStatusItems != null)
            {
                foreach (var item in m_HouseStatusItems)
                {
                    // Each case replaces the name only when it is one of the built-in default
                    // names, so names the user has customised are kept.
                    switch (item.HouseStatusValue)
                    {
                        case HouseStatus.HsAtHome:
                            if (CheckIsDefault(item.StatusInfos.Name))
                            {
                                item.StatusInfos.Name = SequencesResources.HSAtHome;
                            }
                            break;
                        case HouseStatus.HsShortAbsent:
                            if (CheckIsDefault(item.StatusInfos.Name))
                            {
                                item.StatusInfos.Name = SequencesResources.HSShortAbsent;
                            }
                            break;
                        case HouseStatus.HsLongAbsent:
                            if (CheckIsDefault(item.StatusInfos.Name))
                            {
                                item.StatusInfos.Name = SequencesResources.HSLongAbsent;
                            }
                            break;
                        case HouseStatus.HsWatching:
                            if (CheckIsDefault(item.StatusInfos.Name))
                            {
                                item.StatusInfos.Name = SequencesResources.HSWatching;
                            }
                            break;
                        case HouseStatus.HsNight:
                            if (CheckIsDefault(item.StatusInfos.Name))
                            {
                                item.StatusInfos.Name = SequencesResources.HSNight;
                            }
                            break;
                        case HouseStatus.HsGuest:
                            if (CheckIsDefault(item.StatusInfos.Name))
                            {
                                item.StatusInfos.Name = SequencesResources.HSGuest;
                            }
                            break;
                        case HouseStatus.HsDoNotDisturb:
                            if (CheckIsDefault(item.StatusInfos.Name))
                            {
                                item.StatusInfos.Name = SequencesResources.HSDoNotDisturb;
                            }
                            break;
                        case HouseStatus.HsManual:
                            if (CheckIsDefault(item.StatusInfos.Name))
                            {
                                item.StatusInfos.Name = SequencesResources.HSManual;
                            }
                            break;
                        // Any other status value keeps its current name.
                        default:
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Built-in status names in several languages, compared against a name after lowercasing
        /// it.
        /// </summary>
        private readonly List<string> m_listHouseStatus = new List<string>
            {
                "thuis", "korte afwezigheid", "lang afwezig", "bewaken", "nacht", "gast", "niet storen", "handbediening",
                "zu hause", "abwesend", "ferien", "überwachung", "nacht", "gast", "bitte nicht stören", "manuell",
                "at home", "short absence", "long absence", "surveillance", "night", "guest", "do not disturb", "manual",
                "a la maison", "absence courte", "absence longue", "surveillance", "nuit", "invité", "ne pas déranger", "manuel",
                "在家模式", "暂离模式", "假期模式", "监视模式", "夜晚模式", "客人模式", "免打扰模式", "手动模式",
                "evde", "kısa süreli yokluk", "uzun süreli yokluk", "gözlemleme", "gece", "konukt", "rahatsız etmeyin", "manüel"
            };

        /// <summary>
        /// Returns true as soon as the resource string for key in any available culture equals
        /// value, and false if none matches.
        /// </summary>
        private bool CheckIsDefault(ResourceManager dictionary, string key, string value)
        {
            foreach (var current in LocalizationService.AvailableCultures)
            {
                if (dictionary.GetString(key, current) == value)
                    return true;
            }
            return false;
        }

        private bool CheckIsDefault(string value)
        {
            // Example: "Night" lowercases to "night", which is in the list, so it returns true;
            // null or empty input returns false without a lookup.
            return !string.IsNullOrEmpty(value) && m_listHouseStatus.Contains(value.ToLower());
        }

        #endregion

        #region Event Handlers

        private void OnCultureInfoChangedEvent(CultureInfo obj)
        {
            UpdateHouseStatusCulture();
        }

        private void OnHouseConfigurationChangedEvent(HouseConfigurationChangesInfo houseConfig)
        {
            // Ignored while disconnected, when no info is given, or when the statuses did not
            // change; otherwise the list is rebuilt and the current status is fetched again.
            if (houseConfig == null || !m_ApplicationContextService.IsConnected || !houseConfig.IsHouseStatusesDirty) { return; }

            LoadHouseStatus();
        }

        /// <summary>
        /// Handles the <see cref="UserConnexionStateChangedEvent"/> event.
        /// </summary>
        /// <param name="isConnected">if set to <c>True</c> when the user is connected; 
        /// otherwise, <c>False</c>.</param>
        public void OnUserConnexionStateChangedEvent(bool isConnected)
        {
            // Only a disconnect acts here: it releases the items but keeps the subscriptions, so
            // the list is rebuilt through Items when it is next read.
            if (!isConnected)
            {
                Cleanup(false);
            }
        }

        private void OnCleanResourcesRequestEvent(bool isFinalCleaning)
        {
            // Only final cleaning acts here, and it goes as far as unsubscribing the handlers.
            if (isFinalCleaning)
            {
                Cleanup(true);
            }
        }

        private void OnGetHouseStatusAsync(GenericAsyncServiceResult<HouseStatus> result)
        {
            // Writes the field instead of using the setter, so showing the server's status does
            // not send it back through SetHouseStatusAsync; on a fault the current status is left
            // unchanged.
            if (!result.IsFaulted)
            {
                m_CurrentStatus = FindHouseStatus(result.Result);
                RaisePropertyChanged(() => CurrentHouseStatus);
                RaisePropertyChanged(() => HasStatusAvailable);
            }

            IsBusy = false;
        }

        private void OnHouseStatusChangedEvent(HouseStatus houseStatus)
        {
            // Uses the field for the same reason: a change pushed by the server must not trigger
            // another set request.
            m_CurrentStatus = FindHouseStatus(houseStatus);
            RaisePropertyChanged(() => CurrentHouseStatus);
        }

        private void OnSetHouseStatusAsync(GenericAsyncServiceResponse response)
        {
            // Reset before checking the result, so a failed set also ends the busy state.
            IsBusy = false;

            if (!response.IsFaulted)
            {
                // Example: the server reported status 9, which had no configured item, so a
                // placeholder was added; the user then picks a configured status, making the
                // placeholder the previous one, and a successful set removes it.
                if (m_OriginalSelectedInvisibleHouseStatus != null && m_PreviousHouseStatus != null
                    && m_OriginalSelectedInvisibleHouseStatus.HouseStatusValue == m_PreviousHouseStatus.HouseStatusValue)
                {
                    //remove old selected element
                    m_OriginalSelectedInvisibleHouseStatus.Cleanup();
                    Items.Remove(m_OriginalSelectedInvisibleHouseStatus);
                    m_OriginalSelectedInvisibleHouseStatus = null;
                }
            }
            else
            {
                //roll back the changes
                m_CurrentStatus = m_PreviousHouseStatus;
                // The field is restored directly because going through the setter would send
                // another set request.
                RaisePropertyChanged(() => CurrentHouseStatus);
            }

            // Cleared on both success and failure, so only the latest selection can be rolled
            // back.
            m_PreviousHouseStatus = null;
        }

        #endregion
    }
}
