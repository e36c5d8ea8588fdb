/*
 * Drives one automation sequence, identified by a sequence id: it sends mode changes and play,
 * pause and stop requests through the automation wrapper service, and mirrors the sequence's mode
 * and state from properties pushed in through ApplyProperties. It also lists the sequence's
 * upcoming occurrences. These are fetched asynchronously on the first read of Instances, again
 * when the clock passes a listed occurrence, and again on two event-aggregator events. IsBusy and
 * the loaded flag together keep requests from piling up. The event subscriptions made in the
 * constructor stay until Cleanup releases them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows;
using System.Windows.Documents;
using Braroren.Domovea.Controls;
using Braroren.Domovea.Helpers;
using Braroren.Domovea.Helpers.Exceptions;
using Braroren.Domovea.Infrastructure.Common.Services;
using Braroren.Domovea.Infrastructure.Events.Automation;
using Braroren.Domovea.Infrastructure.Interfaces;
using Braroren.Evtarix.Infrastructure.Interfaces;
using Braroren.Domovea.Localization;
using Braroren.Domovea.Modules.Equipments.Models;
using Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Common;
using Braroren.Domovea.Modules.Equipments.ViewModels.Indicators.Base;
using Braroren.Open.Common.CommunicationLayer.ContractsV2;
using Braroren.Open.Common.CommunicationLayer.Clients.Enumerations;
using Braroren.Open.Common.Scheduling;
using Microsoft.Practices.Prism.Commands;
using Braroren.Open.Common.CommunicationLayer.Clients;

namespace Braroren.Domovea.Modules.Equipments.ViewModels.Actions.Automation
{
	public class AutomationActionViewModel
		: ActionViewModelBase
	{

		#region Fields

	    /// <summary>
	    /// Sent as the Id of every AutomationAction and used as the key of each occurrence request.
	    /// </summary>
	    private readonly int m_SequenceId;
	    /// <summary>
	    /// Handed to each AutomationInstanceViewModel created from a fetched occurrence.
	    /// </summary>
	    private readonly string m_SequenceName;
		private AutomationInstanceViewModel m_NextInstance;
		private SequenceState m_State;
		private SequenceMode m_Mode;

		/// <summary>
		/// Internal variable indicating if m_Instances has been correctly loaded.
		/// </summary>
		private bool m_IsInstancesLoaded;
		/// <summary>
		/// All fetched occurrences that pass the filter in the load callback. Both collections are
		/// readonly and are cleared and refilled in place, so bindings always see the same
		/// instances.
		/// </summary>
		private readonly ExtendedObservableCollection<AutomationInstanceViewModel> m_Instances;
		/// <summary>
		/// At most the first four entries of m_Instances, rebuilt on every load.
		/// </summary>
		private readonly ExtendedObservableCollection<AutomationInstanceViewModel> m_DisplayedInstances;

		private DelegateCommand m_PlayPauseCommand;
		private DelegateCommand m_StopCommand;

		private readonly IClockService m_ClockService;
	    private readonly IAutomationWrapperService m_AutomationWrapperService;

		#endregion


	    #region Constructors

		public AutomationActionViewModel(int sequenceId,string sequenceName,IClockService clockService, IAutomationWrapperService automationWrapperService)
            : base(ActionType.Automation)
		{                                                                                                                   
            m_SequenceId = sequenceId;
            m_SequenceName = sequenceName;
            // The sequence id and name are stored before these checks; a null service throws
            // ArgumentNullException before either service field is set.
            ThrowHelper.TryIfNullThrowArgumentNullException(clockService, "clockService");
			ThrowHelper.TryIfNullThrowArgumentNullException(automationWrapperService, "automationWrapperService");
            m_ClockService = clockService;
            m_AutomationWrapperService = automationWrapperService;
            
            m_Instances = new ExtendedObservableCollection<AutomationInstanceViewModel>();
            m_DisplayedInstances = new ExtendedObservableCollection<AutomationInstanceViewModel>();

			// Both handlers are delivered on the UI thread and each forces a reload; the
			// subscriptions last until Cleanup removes them.
			EventAggregator.GetEvent<AutomationSchedulationDefinitionsChangedEvent>().Subscribe(OnAutomationSchedulationDefinitionsChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
			EventAggregator.GetEvent<AutomationScheduledInstancesChangedEvent>().Subscribe(OnAutomationScheduledInstancesChangedEvent, Microsoft.Practices.Prism.Events.ThreadOption.UIThread);
		}

		#endregion

		#region Surcharges

		/// <summary>
		/// This method is used to update UI when the time changes.
		/// </summary>
		/// <param name="newDateTime">Represents the current dateTime.</param>
		public override void UpdateTime(DateTime newDateTime)
		{
			base.UpdateTime(newDateTime);
			// Skips the reload while the list is loaded and no listed occurrence is earlier than
			// the clock service's time (not newDateTime). With an occurrence at 10:00, a tick at
			// 09:59 returns here and a tick at 10:01 reloads. An unloaded list, for example after
			// a failed request, is requested again on every tick.
			if (m_IsInstancesLoaded && !m_Instances.Any(instance => { return instance.InstanceInfos.ScheduledDateTime < m_ClockService.CurrentTime; })) return;
			UpdateNextOccurences(true);
		}

		#endregion

		#region Properties

		public DelegateCommand PlayPauseCommand
		{
			// Built once on first read; CanPlay and CanStop always return true, so both commands
			// stay enabled.
			get { return m_PlayPauseCommand ?? (m_PlayPauseCommand = new DelegateCommand(Play, CanPlay)); }
		}

		public DelegateCommand StopCommand
		{
			get { return m_StopCommand ?? (m_StopCommand = new DelegateCommand(Stop, CanStop)); }
		}
		
		public AutomationInstanceViewModel NextInstance
		{
			get { return m_NextInstance; }
			private set
			{
				// Setting NextInstance also notifies NextInstanceVisible because that property is
				// computed from it.
				if (m_NextInstance == value) return;
				m_NextInstance = value;
				RaisePropertyChanged(() => NextInstance);
				RaisePropertyChanged(() => NextInstanceVisible);
			}
		}

		public SequenceMode Mode
		{
			get { return m_Mode; }
			set
			{
				if (m_Mode == value) return;
				// Every derived mode flag and NextInstanceVisible are notified together because
				// each is computed from Mode.
				m_Mode = value;
				RaisePropertyChanged(() => Mode);
				RaisePropertyChanged(() => IsAutoMode);
				RaisePropertyChanged(() => IsManualMode);
				RaisePropertyChanged(() => IsNoTriggerMode);
				RaisePropertyChanged(() => IsChangeModeAllowed);
				RaisePropertyChanged(() => NextInstanceVisible);
			}
		}

	    public bool NextInstanceVisible
	    {
	        get
	        {
                // Manual mode always hides the next occurrence; Auto and NoTrigger show it only
                // when one exists.
                if(Mode == SequenceMode.Manual) return false;
                if(NextInstance != null) return true;
                return false;
	        }
	    }

		public bool IsChangeModeAllowed
		{
			get { return Mode != SequenceMode.NoTrigger; }
		}

		public SequenceState State
		{
			get { return m_State; }
			set
			{
				if (m_State == value) return;
				m_State = value;
				RaisePropertyChanged(() => State);
				// PlayPauseLabel is computed from State, so it must be notified alongside it.
				RaisePropertyChanged(() => PlayPauseLabel);
			}
		}

		public bool IsAutoMode
		{
			get { return Mode == SequenceMode.Auto; }
            set 
            {
                // The setter leaves Mode untouched and only sends SetSequenceMode with the
                // serialized mode at parameter key 0: true sends Auto, false sends Manual. Mode
                // changes only once ApplyProperties later receives the new value.
                m_AutomationWrapperService.SendAction(new AutomationAction { Id = m_SequenceId, MethodName = "SetSequenceMode", Parameters = new Dictionary<int, string> { { 0, Serializer.Serialize(value ? SequenceMode.Auto : SequenceMode.Manual) } } }, null, false);
            }
		}

		public bool IsManualMode
		{
			get { return Mode == SequenceMode.Manual; }
            set
            {
                // Mirrors IsAutoMode: true sends Manual and false sends Auto.
                m_AutomationWrapperService.SendAction(new AutomationAction { Id = m_SequenceId, MethodName = "SetSequenceMode", Parameters = new Dictionary<int, string> { { 0, Serializer.Serialize(value ? SequenceMode.Manual : SequenceMode.Auto) } } }, null, false);
            }
		}

		public bool IsNoTriggerMode
		{
			get { return Mode == SequenceMode.NoTrigger; }
		}

		public string PlayPauseLabel
		{
			// Stopped shows the launch label; any other state shows the pause label.
			get { return State == SequenceState.Stopped ? SequencesResources.SequenceActionLaunch : SequencesResources.SequenceActionPause; }
		}

        public ExtendedObservableCollection<AutomationInstanceViewModel> DisplayedInstances
        {
            get { return m_DisplayedInstances; }
        }

        public ExtendedObservableCollection<AutomationInstanceViewModel> Instances
        {
            get
            {
                // The first read starts the load and returns the still-empty collection at once;
                // the callback fills it later. While a request is pending (IsBusy), reads start no
                // second one.
                if(!m_IsInstancesLoaded && !IsBusy)
                {
                    UpdateNextOccurences(false);
                }
                return m_Instances;
            }
        }

		#endregion

		#region Methods

        public override void Cleanup()
        {
            EventAggregator.GetEvent<AutomationSchedulationDefinitionsChangedEvent>().Unsubscribe(OnAutomationSchedulationDefinitionsChangedEvent);
			EventAggregator.GetEvent<AutomationScheduledInstancesChangedEvent>().Unsubscribe(OnAutomationScheduledInstancesChangedEvent);
            base.Cleanup();
        }

        private void UpdateNextOccurences(bool forceUpdate)
        {
            // A forced update clears the loaded flag only when no request is pending. While busy,
            // it issues a request only if the list had not loaded yet.
            if(forceUpdate && !IsBusy) m_IsInstancesLoaded = false;
            if(m_IsInstancesLoaded) return;
            IsBusy = true;
			// Asks for four occurrences of this sequence; the result arrives in
			// OnGetOccurrencesBySequenceIdAsyncCompletedCallback, which clears IsBusy.
			m_AutomationWrapperService.GetOccurrencesForListBySequenceIdAsync(m_SequenceId, 4, OnGetOccurrencesBySequenceIdAsyncCompletedCallback, true);
        }

		private void ExecuteSequenceAction(SequenceAction action)
        {
			// The SequenceAction travels serialized at parameter key 0 of an ExecuteSequenceAction
			// request for this sequence.
			m_AutomationWrapperService.SendAction(new AutomationAction { Id = m_SequenceId, MethodName = "ExecuteSequenceAction", Parameters = new Dictionary<int, string> { { 0, Serializer.Serialize(action) } } }, null, false);
        }

		private bool CanPlay()
		{
			return true;
		}

		private void Play()
		{
			// A stopped sequence is launched; any other state sends TogglePause, so the same
			// command pauses a running sequence and resumes a paused one.
			ExecuteSequenceAction(State == SequenceState.Stopped ? SequenceAction.Launch : SequenceAction.TogglePause);
		}

		private bool CanStop()
		{
			return true;
		}

		private void Stop()
		{
			ExecuteSequenceAction(SequenceAction.Stop);
		}

		/// <summary>
		/// A null argument is ignored. Each key is optional, and a missing or unparsable value
		/// leaves the current Mode or State unchanged.
		/// </summary>
		public virtual void ApplyProperties(AutomationProperties properties)
		{
			if(properties == null) return;

			int parsedValue;
			// The parsed integer is cast straight to SequenceMode without a range check.
			if (properties.Properties.ContainsKey("SequenceMode") && int.TryParse(properties.Properties["SequenceMode"], out parsedValue))
				Mode = (SequenceMode)parsedValue;

			// The server's Finished rests as Stopped, so Play launches a finished sequence again.
			if (properties.Properties.ContainsKey("SequenceStatus") && int.TryParse(properties.Properties["SequenceStatus"], out parsedValue))
				State = parsedValue == (int)Braroren.Open.Common.Enumerations.SequenceStatus.Finished ? SequenceState.Stopped : (SequenceState)parsedValue;
		}

		#endregion

		#region Events

        public void OnAutomationSchedulationDefinitionsChangedEvent(List<SchedulationDefinitionOperation> definitions)
        {
            // The definitions argument is not read; any change just forces a reload.
            UpdateNextOccurences(true);
        }

		public void OnAutomationScheduledInstancesChangedEvent(List<Instance> definitions)
		{
			// As above, the instance list in the event is ignored and only triggers a reload.
			UpdateNextOccurences(true);
		}

		private void OnGetOccurrencesBySequenceIdAsyncCompletedCallback(GenericAsyncServiceResult<List<ScheduledTaskInstance>> response)
		{
			// Both lists are emptied first, so a faulted response leaves them empty and the loaded
			// flag unset.
			m_Instances.Clear();
			m_DisplayedInstances.Clear();
			if (!response.IsFaulted)
			{
				// Every occurrence is wrapped in a view model, and those whose
				// CombineDateAndException returns DateTime.MaxValue are dropped.
				if (response.Result != null)
					m_Instances.AddRange(response.Result.Select((occurrence) => { return new AutomationInstanceViewModel(occurrence, m_SequenceName, this, m_ClockService); }).Where((occurenceVm) => { return occurenceVm.CombineDateAndException() < DateTime.MaxValue; }));

				// With six kept occurrences, the first four are displayed; with two, both are.
				m_DisplayedInstances.AddRange(m_Instances.Take(4));

                // Set only on success, so after a fault the next Instances read or clock tick
                // requests the list again.
                m_IsInstancesLoaded = true;
			}

			// This reads the Instances property while IsBusy is still true, so after a fault the
			// getter cannot start a new request here. NextInstance becomes the first kept
			// occurrence, or null when none remain.
			NextInstance = Instances.FirstOrDefault();

			// IsBusy is cleared last for that reason; clearing it before the Instances read would
			// let a failed load request again immediately.
			IsBusy = false;
		}

		#endregion
		
	}
}
