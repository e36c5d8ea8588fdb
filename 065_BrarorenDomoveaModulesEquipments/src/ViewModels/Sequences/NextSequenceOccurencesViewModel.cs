/*
 * Keeps a short list of upcoming scheduled automation occurrences for the UI, and refreshes it
 * when schedules, the house configuration, the clock or the connection state change. Every
 * subscribed event is delivered on the UI thread, and each refresh goes through
 * UpdateNextOccurences. That method collects sequence and house status ids and asks the automation
 * service for occurrences on a background action, then rebuilds the bound collection back on the
 * UI thread. The m_IsNextOccurenceLoaded flag and IsBusy together decide whether a refresh starts.
 * Culture changes are passed to the existing items without a reload, and a disconnect empties the
 * list through Cleanup.
 */
using Braroren.Domovea.Controls;
using Braroren.Domovea.Business.HouseConfig.Common;
using Braroren.Domovea.Helpers.Threading;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Events.Automation;
using Braroren.Domovea.Infrastructure.Events.Connexion;
using Braroren.Domovea.Infrastructure.Events.Device;
using Braroren.Domovea.Infrastructure.Events.Locale;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces.Sizing;
using Braroren.Domovea.Infrastructure.ViewModels;
using Braroren.Domovea.Modules.Equipments.Models.Automation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.Scheduling;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ObjectBuilder2;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Sequences
{
    /// <summary>
    /// Contains informations about sequences.
    /// </summary>
    public class NextSequenceOccurencesViewModel : BrarorenViewModelBase
    {
        #region Attributes

        /// <summary>
        /// Bound collection that is rebuilt in place and never replaced; each item is cleaned up
        /// before it is removed, both here and in Cleanup.
        /// </summary>
        private readonly ExtendedObservableCollection<ScheduledTaskInstanceViewModel> m_NextTwoScheduledInstances;

        /// <summary>
        /// True once a background refresh has filled the collection; UpdateNextOccurences returns
        /// early while it is set, unless a forced request clears it.
        /// </summary>
        private bool m_IsNextOccurenceLoaded;

        private DelegateCommand m_NavigateToSequencesCommand;

        private readonly IAutomationWrapperService m_AutomationWrapperService;

        private readonly IClockService m_ClockService;

        private readonly IDeviceWrapperService m_DeviceWrapperService;

        private readonly ISizeService m_SizeService;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of sequences view model.
        /// </summary>
        public NextSequenceOccurencesViewModel(IAutomationWrapperService automationWrapperService, IClockService clockService, IDeviceWrapperService deviceWrapperService, ISizeService sizeService)
        {
            ThrowHelper.TryIfNullThrowArgumentNullException(automationWrapperService, "automationWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
            ThrowHelper.TryIfNullThrowArgumentNullException(deviceWrapperService, "deviceWrapperService");
            ThrowHelper.TryIfNullThrowArgumentNullException(sizeService, "sizeService");

            m_AutomationWrapperService = automationWrapperService;
            m_ClockService = clockService;
            m_DeviceWrapperService = deviceWrapperService;
            m_SizeService = sizeService;
            m_NextTwoScheduledInstances = new ExtendedObservableCollection<ScheduledTaskInstanceViewModel>();

            // All subscriptions use the UI thread so that the handlers can read and change the
            // collection and the flags without extra marshalling.
            EventAggregator.GetEvent<AutomationScheduledInstancesChangedEvent>().Subscribe(OnAutomationScheduledInstancesChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Subscribe(OnHouseConfigurationLoadedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Subscribe(OnUserConnexionStateChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<AutomationSchedulationDefinitionsChangedEvent>().Subscribe(OnAutomationSchedulationDefinitionsChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<CultureInfoChangedEvent>().Subscribe(OnCultureInfoChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
            EventAggregator.GetEvent<CurrentTimeChangedEvent>().Subscribe(OnCurrentTimeChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
        }

        #endregion
        #region Properties

        public bool HasScheduledTaskInstances
        {
            get
            {
                // Reports false whenever a configuration is loaded with at least one program,
                // whatever the list holds; otherwise it reports whether any occurrence is listed.
                return (m_DeviceWrapperService.HouseConfiguration != null && m_DeviceWrapperService.HouseConfiguration.Programs.Count != 0)
                    ? false
                    : NextTwoScheduledInstances.Count > 0;
            }
        }

        /// <summary>
        /// Get the next occurrences
        /// </summary>
        public ExtendedObservableCollection<ScheduledTaskInstanceViewModel> NextTwoScheduledInstances
        {
            get { return m_NextTwoScheduledInstances; }
        }

        public ISizeService SizeService
        {
            get { return m_SizeService; }
        }

        public DelegateCommand NavigateToSequencesCommand
        {
            // Created lazily on first access, then the same instance is returned.
            get { return m_NavigateToSequencesCommand ?? (m_NavigateToSequencesCommand = new DelegateCommand(NavigateToSequences)); }
        }

        #endregion
        #region Methods

        /// <summary>
        /// Disposes and clears the shown items, and resets the loaded flag so the next event
        /// triggers a full reload.
        /// </summary>
        public void Cleanup(bool fullCleanup)
        {
            base.Cleanup();

            // Only a full cleanup drops the automation-instances, configuration-loaded and
            // connection subscriptions; a partial cleanup, as on disconnect, keeps them so
            // reconnecting can refill the list.
            if (fullCleanup)
            {
                EventAggregator.GetEvent<AutomationScheduledInstancesChangedEvent>().Unsubscribe(OnAutomationScheduledInstancesChangedEvent);
                EventAggregator.GetEvent<HouseConfigurationLoadedEvent>().Unsubscribe(OnHouseConfigurationLoadedEvent);
                EventAggregator.GetEvent<UserConnexionStateChangedEvent>().Unsubscribe(OnUserConnexionStateChangedEvent);
            }

            m_NextTwoScheduledInstances.ForEach(s => s.Cleanup());
            m_NextTwoScheduledInstances.Clear();
            m_IsNextOccurenceLoaded = false;
            IsBusy = false;
        }

        /// <summary>
        /// Forced calls reload unless a computation is running; unforced calls reload only when
        /// nothing is loaded yet.
        /// </summary>
        private void UpdateNextOccurences(bool forceUpdate)
        {
            // A forced request made while a computation is running leaves the flag alone, so that
            // running computation's result is kept rather than starting a parallel one straight
            // away.
            if (forceUpdate && !IsBusy)
            {
                m_IsNextOccurenceLoaded = false;
            }

            if (m_IsNextOccurenceLoaded)
            {
                return;
            }

            m_IsNextOccurenceLoaded = false;
            // IsBusy stays true until the UI-thread callback below runs, and it blocks a forced
            // reset of the loaded flag in the meantime.
            IsBusy = true;

            // The id gathering and the occurrence query run off the UI thread; only the collection
            // update is sent back to it.
            ThreadingHelper.ExecuteAsyncAction(
                () =>
                    {
                        // Sequences shown in the equipment map count only when their indicator has
                        // a known mode.
                        var masterIdsToExecute = (from sequence in EquipmentsViewModel.SequencesItemsMap.Values where sequence.Indicator != null && sequence.Indicator.Mode != Open.Common.CommunicationLayer.Clients.Enumerations.SequenceMode.Unknown select sequence.Infos.Id).ToList();
                        // Trigger-linked sequences are added only when they are not in the map, so
                        // a map entry with an Unknown mode is never brought back by this line.
                        masterIdsToExecute.AddRange(m_AutomationWrapperService.GetAllSequencesAssociatedWithTriggers().Where(item => !EquipmentsViewModel.SequencesItemsMap.ContainsKey(item)).ToList());

                        // Keeps only the trigger-associated house status ids that do not match a
                        // status in the loaded configuration; with no configuration loaded, none
                        // matches, so every id is kept.
                        var houseConfiguration = m_DeviceWrapperService.HouseConfiguration;
                        List<int> masterIdHStatusToExecute = (from id in m_AutomationWrapperService.GetAllHouseStatusesAssociatedWithTriggers()
                                           where
                                               houseConfiguration == null ||
                                               houseConfiguration.HouseStatuses.FirstOrDefault(hs => hs.Id == id)
                                               == null
                                           select id).ToList();

                        // Occurrences dated DateTime.MaxValue are dropped, so only occurrences
                        // with a real date reach the list.
                        List<ScheduledTaskInstance> nextInstances =
                        (from i in m_AutomationWrapperService.GetOccurrences(2, masterIdsToExecute, masterIdHStatusToExecute) where i.ScheduledDateTime < DateTime.MaxValue select i).ToList();
                        // The list is replaced in full: old items are cleaned up and new ones are
                        // wrapped with the clock and automation services.
                        ThreadingHelper.ExecuteOnUiThread(() =>
                                                              {
                                                                  m_NextTwoScheduledInstances.ForEach(s => s.Cleanup());
                                                                  m_NextTwoScheduledInstances.Clear();
                                                                  nextInstances.ForEach(occurrence =>
                                                                      m_NextTwoScheduledInstances.Add(new ScheduledTaskInstanceViewModel(m_ClockService,  m_AutomationWrapperService, occurrence)));
                                                                  // HasScheduledTaskInstances depends on the
                                                                  // collection count, so it is raised after the
                                                                  // rebuild; the flags are set last.
                                                                  RaisePropertyChanged(() => HasScheduledTaskInstances);
                                                                  m_IsNextOccurenceLoaded = true;
                                                                  IsBusy = false;
                                                              }, true);
                    }, null, AsyncTaskPriority.Medium);
        }

        private void NavigateToSequences()
        {
            // Opens the equipments view in the main region in sequence mode, with no period filter
            // and the first page (index 0).
            NavigationService.SendNavigationRequest("MainRegion", new Uri(string.Format("EquipmentsView?equipmentViewMode=Sequences&Categories=Sequence&sequencePeriodFilterMode={0}&pageIndex={1}", SequencePeriodFilterMode.None, 0), UriKind.Relative), false);
        }

        #endregion

        #region Events

        /// <summary>
        /// Event callback to catch up <c>UserConnexionStateChangedEvent</c> events.
        /// </summary>
        /// <param name="isConnected">True if user is connected otherwise False.</param>
        public void OnUserConnexionStateChangedEvent(bool isConnected)
        {
            // A disconnect clears the list but keeps the subscriptions; a reconnect does nothing
            // here.
            if (!isConnected)
            {
                Cleanup(false);
            }
        }

        /// <summary>
        /// Event callback to catch up CurrentTimeChangedEvent events.
        /// </summary>
        void OnCurrentTimeChangedEvent(DateTime newDateTime)
        {
            // Reloads when nothing is loaded yet, or when any shown occurrence is now earlier than
            // the clock service's current time, which means it has already passed.
            if (!m_IsNextOccurenceLoaded || m_NextTwoScheduledInstances.Any(instance => instance.InstanceInfos.ScheduledDateTime < m_ClockService.CurrentTime))
            {
                UpdateNextOccurences(true);
            }
        }

        /// <summary>
        /// Event callback to catch up <c>CultureInfoChangedEvent</c> events.
        /// </summary>
        /// <param name="culture">The new culture info.</param>
        public void OnCultureInfoChangedEvent(CultureInfo culture)
        {
            // Each existing item updates its own culture; the occurrences themselves are not
            // queried again.
            m_NextTwoScheduledInstances.ForEach(s => s.UpdateCulture(culture));
        }

        #endregion

        #region Autmation events

        public void OnAutomationScheduledInstancesChangedEvent(List<Instance> definitions)
        {
            // Any change to the scheduled instances forces a reload; the event payload is not
            // used.
            UpdateNextOccurences(true);
        }

        private void OnHouseConfigurationLoadedEvent(object obj)
        {
            UpdateNextOccurences(true);
        }

        void OnAutomationSchedulationDefinitionsChangedEvent(List<SchedulationDefinitionOperation> definitions)
        {
            UpdateNextOccurences(true);
        }

        #endregion
    }
}
